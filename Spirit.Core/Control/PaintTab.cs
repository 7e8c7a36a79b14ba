/*
 * A tab control of PaintPage tabs working in two modes. In Design mode, LoadPage(length, count,
 * files) builds count × length tabs, loads one image file per tab in tab order and registers each
 * tab's graphs in Paper.Pages under the tab name. The LoadPage overload taking a Paper rebuilds
 * that layout from a saved paper in other modes, while in Distinguish mode it makes one tab per
 * volume, runs Distinguish to fill Result and Msg and show processed images, then shows template A
 * or B graphs chosen from the first result. New pages get this control's event handlers as they
 * stand at creation, so subscribe before LoadPage.
 */
namespace Spirit.Core.Control
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using Emgu.CV;
    using Emgu.CV.Structure;

    /// <summary>
    /// 图像窗体选项卡，因为可是实现分卷录入参数设置，建议该对象尽量直接使用不支持继承
    /// </summary>
    public class PaintTab : TabControl
    {
        #region 成员定义

        /// <summary>
        /// 绘图选项卡工作模式
        /// </summary>
        private PaintTabMode mode;

        #endregion 成员定义

        #region 属性

        /// <summary>
        /// 当前选中的所有图像数据
        /// </summary>
        public Image<Gray, byte>[] OriginalImages
        {
            get
            {
                var images = new Image<Gray, byte>[this.TabPages.Count];
                for (var n = 0; n < images.Length; n++)
                {
                    // Builds a new array on each access in tab order; a tab that is not a
                    // PaintPage makes the cast yield null and the access throw.
                    images[n] = (this.TabPages[n] as PaintPage).PaintBox.OriginalImage;
                }

                return images;
            }
        }

        /// <summary>
        /// 试卷识别返回的消息
        /// </summary>
        private string msg;

        public string Msg
        {
            get
            {
                return this.msg;
            }
        }

        /// <summary>
        /// 当前试卷识别结果
        /// </summary>
        public Dictionary<string, Result> Result
        {
            get
            {
                // Returns the live dictionary, which Distinguish clears and refills, so a held
                // reference sees later runs.
                return this.result;
            }
        }

        #endregion 属性

        #region 事件

        /// <summary>
        /// 绘画结束后发生
        /// </summary>
        [Category("绘图事件"), Description("鼠标绘画结束后发生")]
        public event MouseEventHandler MouseDrawed;

        /// <summary>
        /// 鼠标在有效区域内双击时发生
        /// </summary>
        [Category("绘图事件"), Description("鼠标在有效区域内双击时发生")]
        public event MouseEventHandler MouseValidDoubleClick;

        /// <summary>
        /// 鼠标在有效区域内单击
        /// </summary>
        [Category("绘图事件"), Description("鼠标在有效区域内单击")]
        public event MouseEventHandler MouseValidClick;

        /// <summary>
        /// 当前选中页删除图形定义时发生
        /// </summary>
        [Category("绘图事件"), Description("当前选中页删除图形定义时候发生")]
        public event System.EventHandler GraphDeleted;

        #endregion 事件

        /// <summary>
        /// 绘图模式，Design：设计模式，Distinguish：试卷识别模式
        /// </summary>
        [Description("控件的工作模式，Design：模板设计模式，Distinguish：试卷识别模式")]
        public PaintTabMode Mode
        {
            get
            {
                return this.mode;
            }

            set
            {
                this.mode = value;
            }
        }

        /// <summary>
        /// 数据操作类
        /// </summary>
        private Paper paper = new Paper();

        /// <summary>
        /// 当前试卷识别结果, key为条形码
        /// </summary>
        private Dictionary<string, Result> result = new Dictionary<string, Result>();

        /// <summary>
        /// 试卷定义
        /// </summary>
        public Paper Paper
        {
            get
            {
                return this.paper;
            }

            set
            {
                this.paper = value;
                // Binds tab n to the nth entry of value.Pages by position, so Pages must enumerate
                // in tab order and hold at least as many entries as there are tabs, otherwise
                // ElementAt throws.
                for (var n = 0; n < this.TabPages.Count; n++)
                {
                    var page = this.TabPages[n] as PaintPage;
                    page.PaintBox.Graphs = value.Pages.ElementAt(n).Value.Graphs;
                    page.PaintBox.Invalidate();
                }
            }
        }

        /// <summary>
        /// 当前选中页
        /// </summary>
        public PaintPage SelectedTab
        {
            get
            {
                // Hides the base property; returns null when nothing is selected or the selected
                // tab is not a PaintPage.
                return base.SelectedTab as PaintPage;
            }
        }

        /// <summary>
        /// 当前已选中的绘图组件
        /// </summary>
        public PaintBox SelectedPaintBox
        {
            get
            {
                if (this.SelectedTab != null)
                {
                    return this.SelectedTab.PaintBox;
                }

                return null;
            }
        }

        #region 数据加载操作

        /// <summary>
        /// 设计模式下按卷数和页数加载页面
        /// </summary>
        /// <param name="length">卷张数，Length和count可以任意一个为0表示不处理</param>
        /// <param name="count">页面个数，Length和count可以任意一个为0表示不处理</param>
        /// <param name="files">图像文件列表，必须包含所有文件</param>
        public void LoadPage(int length, int count, string[] files)
        {
            if (this.mode != PaintTabMode.Design)
            {
                return;
            }

            var paper = this.paper;

            paper.PageCount = count;
            paper.Length = length;
            // Pages is emptied here and refilled below in tab order, the order the Paper setter
            // and SelectedPage rely on.
            paper.Pages.Clear();

            // Tabs are rebuilt only when the total differs; otherwise existing tabs keep their
            // names and event wiring and only get new images and registrations. If length or count
            // is 0 the control ends with no tabs and Pages stays empty.
            if (this.TabPages.Count != count * length)
            {
                this.TabPages.Clear();
                var pages = new PaintPage[count * length];
                for (var x = 0; x < count; x++)
                {
                    for (var y = 0; y < length; y++)
                    {
                        // Tab index is x * length + y: with length 2 and count 3 there are six
                        // tabs, and x = 1, y = 0 lands at index 2, so files must follow the same
                        // order.
                        pages[x * length + y] = new PaintPage(PageKey.Create(x, y), PaintTabMode.Design);
                        // Adds the delegate the event holds right now; handlers subscribed to the
                        // tab later never reach pages already built, and a null event adds
                        // nothing.
                        pages[x * length + y].PaintBox.MouseValidDoubleClick += this.MouseValidDoubleClick;
                        pages[x * length + y].PaintBox.MouseValidClick += this.MouseValidClick;
                        pages[x * length + y].PaintBox.MouseDrawed += this.MouseDrawed;
                        pages[x * length + y].GraphDeleted += this.GraphDeleted;
                    }
                }

                this.TabPages.AddRange(pages);
            }

            for (var n = 0; n < this.TabPages.Count; n++)
            {
                var page = this.TabPages[n] as PaintPage;
                // files[n] feeds tab n, so files needs at least one entry per tab or indexing
                // throws.
                page.PaintBox.LoadImage(new Image<Gray, byte>(files[n]));
                this.Paper.Pages.Add(page.Name, new Page { Name = page.Name, Graphs = page.PaintBox.Graphs });
            }
        }

        /// <summary>
        /// 从试卷定义加载数据，形成新的页面布局，切换到数据分析界面
        /// </summary>
        /// <param name="tmPaper">试卷定义</param>
        /// <param name="files">数据文件</param>
        /// <param name="set">密集编码的条形码数据</param>
        /// <param name="singleDiff">填涂浓度阈值</param>
        /// <param name="multiDiff">附属区域浓度阈值</param>
        public void LoadPage(Paper tmPaper, string[] files, string[] set, int singleDiff, int multiDiff)
        {
            // The paper is replaced in every mode, before the mode check.
            this.paper = tmPaper;
            if (this.mode == PaintTabMode.Distinguish)
            {
                this.paper.SingleObjectiveThreshold = singleDiff;
                this.paper.MultipleObjectiveThreshold = multiDiff;

                if (this.TabPages.Count != tmPaper.Length)
                {
                    this.TabPages.Clear();
                    var pages = new PaintPage[tmPaper.Length];
                    for (var n = 0; n < tmPaper.Length; n++)
                    {
                        pages[n] = new PaintPage(PageKey.Create(0, n), mode);
                        pages[n].PaintBox.MouseValidDoubleClick += this.MouseValidDoubleClick;
                        pages[n].PaintBox.MouseValidClick += this.MouseValidClick;
                        pages[n].PaintBox.MouseDrawed += this.MouseDrawed;
                        pages[n].GraphDeleted += this.GraphDeleted;
                    }

                    this.TabPages.AddRange(pages);
                }

                for (var n = 0; n < this.TabPages.Count; n++)
                {
                    var page = this.TabPages[n] as PaintPage;
                    page.PaintBox.LoadImage(new Image<Gray, byte>(files[n]));
                }

                this.result.Clear();
                // Distinguish fills result and msg and replaces each tab's displayed image with
                // its processed copy.
                this.Distinguish(set);
                foreach (var page in this.TabPages)
                {
                    (page as PaintPage).PaintBox.InitSize();
                }

                var templatePapers = tmPaper.TemplateA;
                if (this.result.Count > 0)
                {
                    // Template A is the default; when results exist, the first entry in
                    // enumeration order decides, and any Ab other than "A" selects TemplateB.
                    templatePapers = this.result.ElementAt(0).Value.Ab == "A" ? tmPaper.TemplateA : tmPaper.TemplateB;
                }

                // Tab n shows the nth template entry, so the chosen template must hold at least
                // tmPaper.Length entries.
                for (var n = 0; n < tmPaper.Length; n++)
                {
                    (this.TabPages[n] as PaintPage).PaintBox.Graphs = templatePapers.ElementAt(n).Graphs;
                }
            }
            else
            {
                // Any mode other than Distinguish rebuilds the PageCount × Length layout, indexed
                // as in the design LoadPage.
                if (this.TabPages.Count != tmPaper.PageCount * tmPaper.Length)
                {
                    this.TabPages.Clear();
                    var pages = new PaintPage[tmPaper.PageCount * tmPaper.Length];
                    for (var x = 0; x < tmPaper.PageCount; x++)
                    {
                        for (var y = 0; y < tmPaper.Length; y++)
                        {
                            pages[x * tmPaper.Length + y] = new PaintPage(PageKey.Create(x, y), PaintTabMode.Design);
                            pages[x * tmPaper.Length + y].PaintBox.MouseValidDoubleClick += this.MouseValidDoubleClick;
                            pages[x * tmPaper.Length + y].PaintBox.MouseValidClick += this.MouseValidClick;
                            pages[x * tmPaper.Length + y].PaintBox.MouseDrawed += this.MouseDrawed;
                            pages[x * tmPaper.Length + y].GraphDeleted += this.GraphDeleted;
                        }
                    }

                    this.TabPages.AddRange(pages);
                }

                for (var n = 0; n < this.TabPages.Count; n++)
                {
                    var page = this.TabPages[n] as PaintPage;
                    page.PaintBox.LoadImage(new Image<Gray, byte>(files[n]));
                    // Graphs are looked up by tab name rather than position, so the paper must
                    // hold a page under every tab name.
                    page.PaintBox.Graphs = tmPaper.Pages[page.Name].Graphs;
                }
            }
        }

        #endregion 数据加载操作

        /// <summary>
        /// 当前已选中的绘图组件
        /// </summary>
        public PaintBox CurrentPaintBox
        {
            get
            {
                // Takes Controls[0] as the PaintBox, which holds because the designer adds the
                // PaintBox as the page's only control.
                return this.SelectedIndex > -1 ? (PaintBox)this.TabPages[this.SelectedIndex].Controls[0] : null;
            }
        }

        /// <summary>
        /// 获取当前选中的页定义
        /// </summary>
        public Page SelectedPage
        {
            get
            {
                // Maps the selected tab to a page by its position in paper.Pages, not by name.
                return this.SelectedIndex > -1 ? this.paper.Pages.ElementAt(this.SelectedIndex).Value : null;
            }
        }

        /// <summary>
        /// 进行图像试卷识别
        /// </summary>
        /// <param name="setStrings">试卷的字符串序列</param>
        public void Distinguish(string[] setStrings)
        {
            if (this.mode != PaintTabMode.Distinguish)
            {
                return;
            }

            this.result.Clear();

            var images = this.OriginalImages;
            // images is passed by ref so Paper.Distinguish may replace the array; result is filled
            // in place and the return value becomes Msg.
            this.msg = paper.Distinguish(ref images, setStrings, ref this.result, paper.SingleObjectiveThreshold, paper.MultipleObjectiveThreshold);
            // The bound re-reads OriginalImages, building a new array each pass, but only its
            // length, the tab count, is used; each box then gets a clone so it owns its copy.
            for (var n = 0; n < this.OriginalImages.Length; n++)
            {
                (this.TabPages[n] as PaintPage).PaintBox.Image = images[n].Clone();
                (this.TabPages[n] as PaintPage).PaintBox.InitSize();
            }
        }
    }
}

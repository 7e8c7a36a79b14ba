/*
 * A tab page that hosts one PaintBox and a right-click menu acting on that box's selected graphs.
 * View copies the first selected graph's rectangle out of the box's original image at full
 * resolution and shows it in a Viewer dialog; Delete removes every selected graph from the box's
 * collection, repaints, then raises GraphDeleted.
 */
using System;
using System.Drawing;

namespace Spirit.Core.Control
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using Emgu.CV;
    using Emgu.CV.Structure;

    /// <summary>
    /// 绘图页控件
    /// </summary>
    public partial class PaintPage : TabPage
    {
        #region 事件

        /// <summary>
        /// 当前选中页删除图形定义时触发
        /// </summary>
        [Category("绘图事件"), Description("当前选中页删除图形定义时候发生")]
        public event EventHandler GraphDeleted;

        #endregion 事件

        /// <summary>
        /// 无参构造
        /// </summary>
        public PaintPage()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 默认构造
        /// <param name="name">页的名称，格式必须为大写的A或者B开头：A1,,A2,...,B1,B2...</param>
        /// </summary>
        public PaintPage(string name, PaintTabMode mode = PaintTabMode.Design)
        {
            this.InitializeComponent();

            this.Name = name;
            if (mode == PaintTabMode.Design)
            {
                // For the name "A1", design mode gives "A卷-第1页" and other modes give "第1页"; an
                // empty name makes Substring throw.
                this.Text = this.Name.Substring(0, 1) + "卷-第" + this.Name.Substring(1, name.Length - 1) + "页";
            }
            else
                this.Text = "第" + this.Name.Substring(1, name.Length - 1) + "页";
        }

        public override sealed string Text
        {
            get
            {
                return base.Text;
            }

            set
            {
                base.Text = value;
            }
        }

        private void tsBtnDel_Click(object sender, EventArgs e)
        {
            foreach (var t in this.PaintBox.Graphs.Selected)
            {
                this.PaintBox.Graphs.Remove(t);
            }

            this.PaintBox.Invalidate();

            // 图像定义删除
            if (this.GraphDeleted != null)
            {
                // The sender is Selected read again after removal, so it holds only selected
                // graphs still in the collection.
                this.GraphDeleted(this.PaintBox.Graphs.Selected, e);
            }
        }

        private void tsBtnView_Click(object sender, EventArgs e)
        {
            // Selected runs a fresh scan on each access, here and again just below.
            if (this.PaintBox.Graphs.Selected.Length <= 0)
            {
                return;
            }

            var graph = this.PaintBox.Graphs.Selected[0];
            // graph.Rectangle is taken as original-image pixels with no zoom applied; a zero width
            // or height makes the Bitmap constructor throw.
            var bt = new Bitmap(graph.Rectangle.Width, graph.Rectangle.Height);

            var graphics = System.Drawing.Graphics.FromImage(bt);
            graphics.DrawImage(this.PaintBox.OriginalImage.Bitmap, new Rectangle(0, 0, bt.Width, bt.Height), graph.Rectangle, GraphicsUnit.Pixel);
            graphics.Dispose();

            Viewer.Instance(new Image<Gray, byte>(bt)).ShowDialog();
        }
    }
}

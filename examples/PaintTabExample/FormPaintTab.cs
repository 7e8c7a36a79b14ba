using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Spirit.Core.Control;
using Spirit.Core.Recognition;

namespace Spirit.Examples
{
    /// <summary>
    /// PaintTab 设计模式示例：加载试卷图像，用鼠标绘制区域，查找定位点后把试卷定义写成 JSON
    /// </summary>
    public partial class FormPaintTab : Form
    {
        private readonly string[] files;

        public FormPaintTab(string[] files)
        {
            InitializeComponent();
            this.files = files;
            //每个图像一页，均为A卷
            paintTab.LoadPage(files.Length, 1, files);
            cbxType.DataSource = ((PaintPage)paintTab.TabPages[0]).PaintBox.GraphTypes.Keys.ToList();
        }

        //选择鼠标绘制的图形类型
        private void cbxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            foreach (PaintPage page in paintTab.TabPages)
                page.PaintBox.GraphType = cbxType.Text;
        }

        //查找定位点并保存试卷定义（与第一个图像同名的 .json 文件）
        private void btnSave_Click(object sender, EventArgs e)
        {
            foreach (PaintPage page in paintTab.TabPages)
            {
                if (!ImageProcess.FindCenter(page.PaintBox.OriginalImage, page.PaintBox.Graphs.GetGraphsByType("LocationPoint")))
                    return;
            }
            string path = Path.ChangeExtension(files[0], ".json");
            File.WriteAllText(path, JsonConvert.SerializeObject(paintTab.Paper));
            lblMessage.Text = "已保存：" + path;
        }
    }
}

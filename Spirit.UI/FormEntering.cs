/*
 * Runs answer-sheet entry: the grade, subject, card and exam-name selections key every load,
 * recognition, delete and clear call to EnteringDAL. Sheets come from a TWAIN scanner, one page
 * per TransferImage event, or from an image folder. Both paths first call LoadPaper to fetch the
 * card's Paper template, then group pages in sets of paper.Length and hand each set to AsyncEntry.
 * AsyncEntry runs recognition on a worker with the current thresholds and does not return until
 * the grid has been reloaded.
 */
using Emgu.CV;
using Emgu.CV.Structure;
using Newtonsoft.Json;
using Spirit.Core;
using Spirit.DAL;
using Spirit.UI.Code;
using System;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TwainDotNet;
using TwainDotNet.WinFroms;


namespace Spirit.UI
{
    public partial class FormEntering : Form
    {
        double percent = 0.4;//判断填涂率
        int singleDiff = 30;//单选判断填涂的灰度阈值
        int multiDiff = 60;//多选判断填涂的灰度阈值
        /// <summary>
        /// Read once when the form is built and passed as text to DefaultStartScanning on each
        /// scan.
        /// </summary>
        readonly string rotation = ConfigurationManager.AppSettings["rotation"];

        readonly TempDAL tempDal = new TempDAL();
        readonly SettingsDAL settingsDal = new SettingsDAL();
        private readonly EnteringDAL enterDal = new EnteringDAL();

        /// <summary>
        /// Page paths of the sheet being built, each followed by ';'.
        /// </summary>
        string paths;//试卷图片路径
        /// <summary>
        /// Index of the next free slot in imgs; LoadPaper resets it to 0, and so does each
        /// completed sheet.
        /// </summary>
        int startIndex;//扫描次数
        Paper paper;

        /// <summary>
        /// One slot per template page, sized paper.Length by LoadPaper and reused for every sheet
        /// in a scan.
        /// </summary>
        Bitmap[] imgs;

        public FormEntering()
        {
            InitializeComponent();
            General.BindSelectors(cbxCard, cbxGrade, cbxSubject, cbxName);

            // Keeps the grid to the seven designer columns plus the question columns LoadData
            // adds, instead of one generated column per table field.
            dgvData.AutoGenerateColumns = false;
            LoadData();
        }

        /// <summary>
        /// 加载识别结果，题目列按当前卡的题号添加
        /// </summary>
        private void LoadData()
        {
            // An empty selection falls back to "0", so the lookups below still get a value.
            string gid = (cbxGrade.SelectedValue ?? "0").ToString();
            string sid = (cbxSubject.SelectedValue ?? "0").ToString();
            string cid = (cbxCard.SelectedValue ?? "0").ToString();
            string nid = (cbxName.SelectedValue ?? "0").ToString();
            dgvData.DataSource = null;
            // The designer defines seven fixed columns (id through Score), so any column at index
            // 7 or beyond is a question column left by the previous load.
            while (dgvData.Columns.Count > 7)
                dgvData.Columns.RemoveAt(7);
            // With no question settings for this selection, the grid is left unbound with only its
            // fixed columns.
            if (!enterDal.IsExist(gid, sid, cid, nid))
                return;
            DataTable table = enterDal.GetInfoData(gid, sid, cid, "1=1", nid);
            foreach (DataColumn dc in table.Columns)
            {
                int x = 0;
                // Only number-named fields are question columns: "12" gets a 40-pixel column,
                // while "ExamCode" binds to its fixed column by DataPropertyName.
                if (int.TryParse(dc.ColumnName, out x))
                    dgvData.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = dc.ColumnName, HeaderText = dc.ColumnName, Width = 40 });
            }
            dgvData.DataSource = table;
        }

        /// <summary>
        /// 题目未设置时提示，否则取出当前卡的模板
        /// </summary>
        private bool LoadPaper()
        {
            string gid = (cbxGrade.SelectedValue ?? "0").ToString();
            string sid = (cbxSubject.SelectedValue ?? "0").ToString();
            string cid = (cbxCard.SelectedValue ?? "0").ToString();
            string nid = (cbxName.SelectedValue ?? "0").ToString();
            if (!enterDal.IsExist(gid, sid, cid, nid))
            {
                MessageBox.Show("请先在标答录入中进行题目设置", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            DataTable templateSettings = tempDal.TempInfo(cid);
            // Takes the Context of the card template's first row, passes it through
            // Des.DecryptString and deserializes the JSON into the Paper used for recognition.
            paper = JsonConvert.DeserializeObject<Paper>(Des.DecryptString(templateSettings.Rows[0]["Context"].ToString()));
            // Resetting imgs, startIndex and paths drops any partial sheet left from an earlier
            // scan or import.
            imgs = new Bitmap[paper.Length];
            startIndex = 0;
            paths = "";
            return true;
        }

        private void cbxGrade_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxGrade.SelectedIndex != -1)
            {
                cbxSubject.DataSource = new BindingSource(General.TeacherJions.content, null);
                // Setting DataSource and SelectedValue can raise cbxSubject_SelectedIndexChanged,
                // which in turn reloads the card list.
                cbxSubject.SelectedValue = settingsDal.GetTopSubject(cbxGrade.SelectedValue.ToString());
            }
            LoadData();
        }

        private void cbxSubject_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxSubject.SelectedIndex != -1)
            {
                cbxCard.DataSource = General.Temp;
            }
            LoadData();
        }

        private void cbxName_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadData();
        }

        private void cbxCard_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadData();
        }

        private void btnScan_Click(object sender, EventArgs e)
        {
            #region 扫描
            if (!LoadPaper())
                return;

            // Each click creates a new Twain session; pages arrive through TransferImage, and
            // ScanningComplete does nothing.
            Twain twain = new Twain(new WinFormsWindowMessageHook(this));
            twain.TransferImage += TransferImage;
            twain.ScanningComplete += ScanningComplete;
            twain.SelectSource();
            twain.DefaultStartScanning(rotation);
            #endregion
        }

        private void ScanningComplete(object sender, ScanningCompleteEventArgs args) { }

        private void TransferImage(object sender, TransferImageEventArgs args)
        {
            if (args.Image != null)
            {
                string pathImage = Path.Combine(Application.StartupPath, "Image");
                //检查图片文件夹是否存在
                if (!Directory.Exists(pathImage))
                    Directory.CreateDirectory(pathImage);

                // The millisecond timestamp name sorts in capture order.
                string path = Path.Combine(pathImage, DateTime.Now.ToString("yyMMddHHmmssfff") + ".png");
                args.Image.Save(path, System.Drawing.Imaging.ImageFormat.Png);
                imgs[startIndex] = args.Image.Clone() as Bitmap;
                paths += path + ";";
                startIndex++;
                // 一张试卷的页数扫齐后识别
                if (startIndex == imgs.Length)
                {
                    // paths ends with ';', so Substring removes it: "a.png;b.png;" becomes
                    // "a.png;b.png".
                    AsyncEntry(imgs, paths.Substring(0, paths.Length - 1));
                    paths = "";
                    startIndex = 0;
                }
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
                ImportImages(dialog.SelectedPath);
        }

        /// <summary>
        /// 导入文件夹中的图片，每Paper.Length张为一份试卷
        /// </summary>
        private void ImportImages(string folder)
        {
            if (!LoadPaper())
                return;
            string[] files = Common.GetImageFileStrings(folder);
            // 按文件名排序，保证同一份试卷的页按顺序分组
            Array.Sort(files);
            // Each group is one sheet. Its pages are loaded as Bitmaps and its paths are joined
            // with ';', the same format the scan path builds.
            foreach (string[] sheet in Common.FilterImageBag(files, paper.Length))
            {
                AsyncEntry(sheet.Select(x => new Bitmap(x)).ToArray(), string.Join(";", sheet));
            }
        }

        /// <summary>
        /// 异步执行大量操作
        /// </summary>
        private void AsyncEntry(Bitmap[] srcs, string path)
        {
            // tag stays true until the UI-thread callback has run; the loop at the end keeps this
            // method from returning before then.
            bool tag = true;
            // Selections, the subject text and the student table are read on the UI thread before
            // the worker starts, so the worker touches no controls.
            string gid = cbxGrade.SelectedValue.ToString();
            string sid = cbxSubject.SelectedValue.ToString();
            string sname = cbxSubject.Text;
            string cid = cbxCard.SelectedValue.ToString();
            string nid = cbxName.SelectedValue.ToString();
            DataTable students = General.List2DataTable(General.TeacherJions.content.student);
            Action entry = () =>
            {
                Image<Gray, byte>[] bitmaps = new Image<Gray, byte>[srcs.Length];
                for (int i = 0; i < bitmaps.Length; i++)
                {
                    // Each page is converted to an 8-bit grayscale Emgu image before recognition.
                    bitmaps[i] = new Image<Gray, byte>(srcs[i]);
                }

                // Uses the current thresholds, e.g. percent 0.4, singleDiff 30 and multiDiff 60
                // unless they were changed in the settings dialog.
                enterDal.ComputeResult(students, gid, sid, sname, cid, paper, percent, path, bitmaps, singleDiff, multiDiff, nid);
            };

            // BeginInvoke runs entry on a thread-pool thread. Its callback uses Invoke to return
            // to the UI thread, so EndInvoke, the message box and the grid reload all run there.
            entry.BeginInvoke
                 (
                     iar => Invoke(
                                   new Action(() =>
                                   {
                                       try
                                       {
                                           // EndInvoke rethrows any exception from the worker so
                                           // the catch can report it; the grid is reloaded whether
                                           // recognition succeeded or failed.
                                           entry.EndInvoke(iar);
                                       }
                                       catch (Exception ex)
                                       {
                                           MessageBox.Show("试卷识别失败：" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                       }
                                       LoadData();
                                       dgvData.LockedToLastRow();//定位在最后一行
                                       tag = false;
                                   })), null);
            // Messages keep being pumped while waiting, so the Invoke callback can run. Because
            // callers loop over sheets, each sheet finishes before the next one starts.
            while (tag)
            {
                Application.DoEvents();
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (dgvData.SelectedRows.Count == 0)
                return;
            if (MessageBox.Show("确定删除选中的记录吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // Cells[0] is the hidden id column, so ids becomes a comma list such as "3,7,12".
                string ids = string.Join(",", dgvData.SelectedRows.Cast<DataGridViewRow>().Select(x => x.Cells[0].Value.ToString()));
                enterDal.DeleteSelected(cbxGrade.SelectedValue.ToString(), cbxSubject.SelectedValue.ToString(), cbxCard.SelectedValue.ToString(), ids, cbxName.SelectedValue.ToString());
                LoadData();
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            if (dgvData.Rows.Count == 0)
                return;
            if (MessageBox.Show("确定清空全部识别结果吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                enterDal.ClearResult(cbxGrade.SelectedValue.ToString(), cbxSubject.SelectedValue.ToString(), cbxCard.SelectedValue.ToString(), cbxName.SelectedValue.ToString());
                LoadData();
            }
        }

        private void btnScanSettings_Click(object sender, EventArgs e)
        {
            // The dialog starts with the current values, and the fields change only if it closes
            // with OK.
            var frm = FormGraySettings.Instance(percent, singleDiff, multiDiff);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                this.percent = frm.Percent;
                this.singleDiff = frm.SingleMaxDiff;
                this.multiDiff = frm.MultiMaxDiff;
            }
        }
    }
}

/*
 * Lets a user pick grade, subject, answer card and exam, view and edit the answer settings stored
 * for that choice, and scan answer sheets to fill them in. Every selector change reloads the grid
 * from settingsDal.HistorySettingsInfo, and each edited row is checked and then saved with
 * AnswerSave. Scanning needs the card's template first: btnAnswer_Click decrypts it to learn the
 * page count and sizes imgs. TransferImage then buffers pages until that count is reached and
 * hands them to AsyncEntry. AsyncEntry runs ComputeAnswer on a worker thread with the fill-rate
 * and gray thresholds that btnScanSettings_Click can change, then reloads the grid.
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
using System.Windows.Forms;
using TwainDotNet;
using TwainDotNet.WinFroms;


namespace Spirit.UI
{
    public partial class FormAnswer : Form
    {
        /// <summary>
        /// These three thresholds start at these values for each new form, are passed to
        /// ComputeAnswer on every recognition, and are changed only through the scan-settings
        /// dialog.
        /// </summary>
        double percent = 0.4;//判断填涂率
        int singleDiff = 30;//单选判断填涂的灰度阈值
        int multiDiff = 60;//多选判断填涂的灰度阈值
        /// <summary>
        /// Read once from the application config and passed unchanged to DefaultStartScanning; a
        /// missing key gives null.
        /// </summary>
        readonly string rotation = ConfigurationManager.AppSettings["rotation"];

        readonly GradeDAL gradeDal = new GradeDAL();
        readonly SubjectDAL subjectDal = new SubjectDAL();
        readonly TempDAL tempDal = new TempDAL();
        readonly SettingsDAL settingsDal = new SettingsDAL();
        private readonly EnteringDAL enterDal = new EnteringDAL();

        /// <summary>
        /// During one scan batch, paths collects saved file paths joined by ';', and startIndex is
        /// the next free slot in imgs; both are reset when a batch completes or a new scan starts.
        /// </summary>
        string paths;//阅卷图片路径
        int startIndex;//扫描次数
        /// <summary>
        /// Filled by btnAnswer_Click from the selected card; AsyncEntry skips recognition while
        /// templateJson is empty.
        /// </summary>
        DataTable templateSettings;
        string templateJson;

        /// <summary>
        /// One slot per template page, so a batch is complete when every slot is filled.
        /// </summary>
        Bitmap[] imgs;

        public FormAnswer()
        {
            InitializeComponent();
            // The selectors are bound before LoadHistorySettings so that it reads their current
            // selections.
            General.BindSelectors(cbxCard, cbxGrade, cbxSubject, cbxName);

            dgvData.AutoGenerateColumns = false;
            LoadHistorySettings();
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            // Convert.ToInt32 turns a null SelectedValue into 0, so an unselected box fails the
            // checks below.
            int subjectId = Convert.ToInt32(cbxSubject.SelectedValue);
            int gradeId = Convert.ToInt32(cbxGrade.SelectedValue);
            int cardId = Convert.ToInt32(cbxCard.SelectedValue);
            int testId = Convert.ToInt32(cbxName.SelectedValue);
            if (gradeId == 0)
            {
                MessageBox.Show("请选择年级", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (subjectId == 0)
            {
                MessageBox.Show("请选择科目", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (cardId == 0)
            {
                MessageBox.Show("请选择模板", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (testId == 0)
            {
                MessageBox.Show("请选考场择", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Finds the template matching the chosen card; its missing lengths default to 0. After
            // the settings dialog closes, the grid reloads to show what it changed.
            foreach (var item in General.Temp)
            {
                if (item.id == cbxCard.SelectedValue.ToString())
                {
                    int maxNumLength = Convert.ToInt32(item.MaxNumLength ?? "0");
                    int maxObjectLength = Convert.ToInt32(item.MaxObjectLength ?? "0");
                    int scoreCount = Convert.ToInt32(item.ScoreCount ?? "0");
                    FormSettings frm = new FormSettings(cbxSubject.Text, gradeId, subjectId, cardId, maxNumLength, maxObjectLength, scoreCount, testId);
                    frm.ShowDialog();
                    LoadHistorySettings();
                }
            }
        }

        private void LoadHistorySettings()
        {
            // Missing selections become "0" so the query still runs; the grid then shows whatever
            // that query returns.
            string gradeid = (cbxGrade.SelectedValue ?? "0").ToString();
            string subjectid = (cbxSubject.SelectedValue ?? "0").ToString();
            string cardid = (cbxCard.SelectedValue ?? "0").ToString();
            var testId = (cbxName.SelectedValue ?? "0").ToString();
            dgvData.AutoGenerateColumns = false;
            DataTable table = settingsDal.HistorySettingsInfo(gradeid, subjectid, cardid, testId);
            dgvData.DataSource = table;
        }

        private void dgvData_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Indexes 3 and 4 are ColumnAnswer and ColumnAnswer2 in designer order. Answers are
            // upper-cased as typed, because IsValidate only accepts capital letters.
            if (dgvData.CurrentCell.ColumnIndex == 3 || dgvData.CurrentCell.ColumnIndex == 4)
            {
                var grid = (DataGridView)sender;
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    var tb = (DataGridViewTextBoxEditingControl)e.Control;
                    if (grid.CurrentCell.OwningColumn.Name == "ColumnAnswer" || grid.CurrentCell.OwningColumn.Name == "ColumnAnswer2")
                        tb.CharacterCasing = CharacterCasing.Upper;
                    else
                        tb.CharacterCasing = CharacterCasing.Normal;
                }
            }
        }

        private void dgvData_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Cell indexes follow designer column order: 0 id, 3 and 4 answers, 5 full score, 6
            // partial score, 8 ItemType, 9 ItemLength. Any edit revalidates the whole row and
            // saves both answers and both scores together.
            string id = dgvData.Rows[e.RowIndex].Cells[0].Value.ToString(); //主键id
            // A null option count becomes 0, and with 0 options IsValidate rejects any non-empty
            // answer.
            int subjectLength = Convert.ToInt32(dgvData.Rows[e.RowIndex].Cells[9].Value ?? 0); //选项个数
            string subjectType = dgvData.Rows[e.RowIndex].Cells[8].Value.ToString();  //单、多
            string subjectValue = dgvData.Rows[e.RowIndex].Cells[3].Value.ToString();  //A卷答案
            string subjectValue2 = dgvData.Rows[e.RowIndex].Cells[4].Value.ToString();  //B卷答案
            float fullScore = 0;
            bool IsMaxScore = float.TryParse(dgvData.Rows[e.RowIndex].Cells[5].Value.ToString(), out fullScore);  //满分
            float partScore = 0;
            bool IsPartScore = float.TryParse(dgvData.Rows[e.RowIndex].Cells[6].Value.ToString(), out partScore); //部分分
            // A bad score is reset to 0 in the grid but not saved. For example, a full score of 5
            // with a partial score of 6 resets the partial score and skips AnswerSave.
            if (!IsMaxScore)
            {
                dgvData.Rows[e.RowIndex].Cells[5].Value = 0;
                MessageBox.Show("请输入正确的满分数值", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (!IsPartScore)
            {
                dgvData.Rows[e.RowIndex].Cells[6].Value = 0;
                MessageBox.Show("请输入正确的部分数值", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (partScore > fullScore)
            {
                dgvData.Rows[e.RowIndex].Cells[6].Value = 0;
                MessageBox.Show("部分分数值需小于等于满分", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // An answer with a letter outside the options is refused before saving.
            bool isValid = true;
            // Both types use the same letter check; any other ItemType leaves isValid true, so the
            // row is saved without one.
            if (subjectType == "单选")
            {
                isValid = IsValidate(subjectValue, subjectLength) && IsValidate(subjectValue2, subjectLength);
            }
            if (subjectType == "多选")
            {
                isValid = IsValidate(subjectValue, subjectLength) && IsValidate(subjectValue2, subjectLength);
            }
            if (!isValid)
            {
                MessageBox.Show("请输入正确的答案", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            settingsDal.AnswerSave(id, subjectValue, subjectValue2, fullScore.ToString(), partScore.ToString());
        }

        /// <summary>
        /// An empty or null answer passes. Otherwise each character must be one of the first length
        /// capitals, since i + 65 is 'A' + i. With length 4, "AC" passes, but "AE" fails because
        /// 'E' (69) is past 'D' (68); lowercase letters also fail. With checkLength set, only a
        /// one-letter answer can pass.
        /// </summary>
        private bool IsValidate(string context, int length, bool checkLength = false)
        {
            if (string.IsNullOrEmpty(context))
                return true;

            if (checkLength && context.Length != 1)
                return false;

            bool flag = false;
            foreach (var c in context.ToCharArray())
            {
                for (int i = 0; i < length; i++)
                {
                    if (i + 65 == c)
                    {
                        flag = true;
                        break;
                    }
                    else
                        flag = false;
                }
                // 任一字母不在选项内即不合法
                if (!flag)
                    return false;
            }
            return flag;
        }

        /// <summary>
        /// A new grade rebinds the subject list and preselects the subject GetTopSubject returns
        /// before reloading the grid.
        /// </summary>
        private void cbxGrade_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxGrade.SelectedIndex != -1)
            {
                cbxSubject.DataSource = new BindingSource(General.TeacherJions.content, null);
                cbxSubject.SelectedValue = settingsDal.GetTopSubject(cbxGrade.SelectedValue.ToString());
            }
            LoadHistorySettings();
        }

        private void cbxSubject_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxSubject.SelectedIndex != -1)
            {
                cbxCard.DataSource = General.Temp;
            }
            LoadHistorySettings();
        }

        /// <summary>
        /// Only reloads once a subject is selected; otherwise the change is ignored.
        /// </summary>
        private void cbxName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxSubject.SelectedIndex != -1)
            {
                if (cbxName.SelectedIndex != -1)
                {
                    cbxCard.DataSource = General.Temp;
                }
                LoadHistorySettings();
            }
        }

        private void cbxCard_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadHistorySettings();
        }

        private void btnAnswer_Click(object sender, EventArgs e)
        {
            #region 扫描

            // The template's Context is encrypted JSON; once decrypted into a Paper, its Length
            // sets how many pages make one batch.
            templateSettings = tempDal.TempInfo(cbxCard.SelectedValue.ToString());
            if (templateSettings.Rows.Count > 0)
            {
                templateJson = templateSettings.Rows[0]["Context"].ToString();

                Paper paper = JsonConvert.DeserializeObject<Paper>(Des.DecryptString(templateJson));
                imgs = new Bitmap[paper.Length];
                // 重新扫描时丢弃上次未扫齐的页
                startIndex = 0;
                paths = "";
            }

            // The user picks the TWAIN source, and pages then arrive one by one through
            // TransferImage; ScanningComplete does nothing.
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
                // Each page is written under the start-up folder in Image/Answer, with a file name
                // taken from the time down to milliseconds.
                string pathImage = System.IO.Path.Combine(Application.StartupPath, "Image", "Answer") + System.IO.Path.DirectorySeparatorChar;
                //检查图片文件夹是否存在
                if (!System.IO.Directory.Exists(pathImage))
                    System.IO.Directory.CreateDirectory(pathImage);

                string path = pathImage + DateTime.Now.ToString("yyMMddHHmmssfff") + ".png";
                args.Image.Save(path, System.Drawing.Imaging.ImageFormat.Jpeg);
                imgs[startIndex] = args.Image.Clone() as Bitmap;
                paths += path + ";";
                startIndex++;
                // When the last slot fills, the trailing ';' is trimmed, for example
                // "a.png;b.png;" becomes "a.png;b.png", and the batch goes to recognition before
                // the counters reset for the next sheet.
                if (startIndex == imgs.Length)
                {
                    paths = paths.Substring(0, paths.Length - 1);
                    AsyncEntry(imgs, paths);
                    paths = "";
                    startIndex = 0;
                }
            }
        }


        /// <summary>
        /// 异步执行大量操作
        /// </summary>
        private void AsyncEntry(Bitmap[] srcs, string path,string id="")
        {
            bool tag = false;
            // Selected values are read here on the UI thread, because the worker lambda below must
            // not touch the controls.
            string gid = cbxGrade.SelectedValue.ToString();
            string sid = cbxSubject.SelectedValue.ToString();
            string cid = cbxCard.SelectedValue.ToString();
            string nid = cbxName.SelectedValue.ToString();
            if (!string.IsNullOrEmpty(templateJson))
            {
                tag = true;
                Action entry = () =>
                {
                    // Each page becomes an 8-bit grayscale image in the same order, so page
                    // indexes still match the template.
                    Image<Gray, byte>[] bitmaps = new Image<Gray, byte>[srcs.Length];
                    for (int i = 0; i < bitmaps.Length; i++)
                    {
                        bitmaps[i] = new Image<Gray, byte>(srcs[i]);
                    }

                    enterDal.ComputeAnswer(gid, sid, cid, templateJson, percent, bitmaps, singleDiff, multiDiff, nid);
                };


                // The delegate's BeginInvoke runs recognition on a pool thread; its callback uses
                // Invoke to get back to the UI thread before it touches the grid.
                entry.BeginInvoke
                     (
                         iar => Invoke(
                                       new Action(() =>
                                       {
                                           // EndInvoke rethrows a failure of the recognition, which is shown
                                           // instead of being taken for success.
                                           try
                                           {
                                               entry.EndInvoke(iar);
                                           }
                                           catch (Exception ex)
                                           {
                                               MessageBox.Show("标答识别失败：" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                           }
                                           LoadHistorySettings();
                                           // The current cell moves to the item-index cell of the
                                           // last row, but only when there are at least two rows;
                                           // with 5 rows it goes to row 4.
                                           int lastRow = dgvData.Rows.Count == 0 ? 0 : dgvData.Rows.Count - 1;
                                           if (lastRow > 0)
                                               dgvData.CurrentCell = dgvData.Rows[lastRow].Cells[2];//定位在最后一行
                                           tag = false;
                                       })), null);
            }
            // Pumping messages is what lets the Invoke callback run and clear tag. Without it, the
            // callback would wait forever on the blocked UI thread. TransferImage returns only
            // after recognition ends.
            while (tag)
            {
                Application.DoEvents();
            }

        }

        private void btnScanSettings_Click(object sender, EventArgs e)
        {
            // The dialog starts from the current thresholds; only OK replaces them, and the new
            // values apply to the next recognized batch.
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

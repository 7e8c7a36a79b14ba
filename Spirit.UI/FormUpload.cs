/*
 * Uploads data for the exam chosen by four combo boxes, which are grade, subject, card template
 * and exam name. Scores go to the score server as one JSON request, and paper images go one file
 * at a time through ServiceClient. Both actions first pass IsSelected. Each then tells the data
 * layer which exam codes failed, so those records keep flag=0 and are picked up by the next
 * upload. General.checkPath holds the server's reply to the last score upload.
 */
using Spirit.DAL;
using Spirit.UI.Code;
using System;
using System.Data;
using System.Windows.Forms;

namespace Spirit.UI
{
    public partial class FormUpload : Form
    {
        readonly SettingsDAL settingsDal = new SettingsDAL();
        private readonly EnteringDAL enterDal = new EnteringDAL();

        public FormUpload()
        {
            InitializeComponent();
            // General.BindSelectors fills all four selectors, and their SelectedValue is what
            // IsSelected and both upload methods read.
            General.BindSelectors(cbxCard, cbxGrade, cbxSubject, cbxName);
        }

        private bool IsSelected()
        {
            // Convert.ToInt32 turns a null SelectedValue into 0, so having no selection is treated
            // the same as a selected value of 0. The checks run in a fixed order, and only the
            // first one that fails is reported.
            if (Convert.ToInt32(cbxGrade.SelectedValue) == 0)
            {
                MessageBox.Show("请选择年级", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            if (Convert.ToInt32(cbxSubject.SelectedValue) == 0)
            {
                MessageBox.Show("请选择科目", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            if (Convert.ToInt32(cbxCard.SelectedValue) == 0)
            {
                MessageBox.Show("请选择模板", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            if (Convert.ToInt32(cbxName.SelectedValue) == 0)
            {
                MessageBox.Show("请选择考场", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        private void btnUpcj_Click(object sender, EventArgs e)
        {
            if (IsSelected())
                MessageBox.Show(UploadCj(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnUpimage_Click(object sender, EventArgs e)
        {
            if (IsSelected())
                MessageBox.Show(UploadImage(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 上传成绩，返回提示信息
        /// </summary>
        private string UploadCj()
        {
            string gid = cbxGrade.SelectedValue.ToString();
            string sid = cbxSubject.SelectedValue.ToString();
            string cid = cbxCard.SelectedValue.ToString();
            string nid = cbxName.SelectedValue.ToString();
            //识别正确且未上传的成绩
            DataTable dt = enterDal.GetInfoDatacj(gid, sid, cid, "flag=0", nid);
            int count = dt.Rows.Count;
            if (count == 0)
                return "没有需要上传的成绩";

            // The body is built by string concatenation: uid and test_id, followed by the fragment
            // that JSON.DataToJson produces from the rows.
            string json = "{\"uid\":\"" + General.TeacherJions.content.uid + "\",\"test_id\":\"" + nid + "\"," + JSON.DataToJson(dt, count) + "}";
            string result = General.WebResponseJson(General.ScoreServerUrl, json);
            // A reply that starts with the error prefix is passed to the user unchanged, and no
            // flags are updated.
            if (result.StartsWith("错误："))
                return result;
            General.checkPath = JSON.Parse<checkPath>(result);
            if (General.checkPath.errorCode != "0")
                return General.checkPath.msg;

            //服务器不认的考号保留未上传状态
            string strcode = "";
            foreach (checkPathInfo item in General.checkPath.content)
            {
                strcode += item.code + ",";
            }
            settingsDal.UpdateStuInfo(gid, sid, cid, nid, strcode.TrimEnd(','));
            // Example: 10 rows sent and 2 codes rejected reports 8 uploaded.
            return "成功上传" + (count - General.checkPath.content.Count) + "条成绩";
        }

        /// <summary>
        /// 上传试卷图片，返回提示信息
        /// </summary>
        private string UploadImage()
        {
            string gid = cbxGrade.SelectedValue.ToString();
            string sid = cbxSubject.SelectedValue.ToString();
            string cid = cbxCard.SelectedValue.ToString();
            string nid = cbxName.SelectedValue.ToString();
            DataTable dt = enterDal.GetInfoDataimage(gid, sid, cid, "flag=0", nid);
            if (dt.Rows.Count == 0)
                return "没有需要上传的图片";

            int count = 0;
            string strcode = "";
            foreach (DataRow row in dt.Rows)
            {
                bool ok = true;
                //一条记录的多页图片用;隔开
                foreach (string path in row["Path"].ToString().Split(';'))
                {
                    try
                    {
                        ok = ServiceClient.UploadFile(path);
                    }
                    catch (Exception)
                    {
                        // An exception from the upload is counted as a failed page, so one bad
                        // file does not stop the other records.
                        ok = false;
                    }
                    if (!ok)
                        break;
                }
                //上传失败的考号保留未上传状态
                if (ok)
                    count++;
                else
                    strcode += row["ExamCode"] + ",";
            }
            // This runs even when every upload succeeded, in which case an empty code list is
            // passed.
            settingsDal.UpdateStuImageInfo(gid, sid, cid, nid, strcode.TrimEnd(','));
            return "成功上传" + count + "份试卷图片";
        }
    }
}

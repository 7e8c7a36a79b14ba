using Spirit.DAL;
using Spirit.UI.Code;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Spirit.UI
{
    public partial class FormSettings : Form
    {
        readonly SettingsDAL settingsDal = new SettingsDAL();

        readonly string subjectName;
        readonly int gradeId;
        readonly int subjectId;
        readonly int cardId;
        readonly int maxNumLength;//考号最大长度
        readonly int maxObjectLength;//客观题最大题号
        readonly int scoreCount;//主观题分数组数
        readonly int testId;

        public FormSettings(string subjectName, int gradeId, int subjectId, int cardId, int maxNumLength, int maxObjectLength, int scoreCount, int testId)
        {
            InitializeComponent();
            this.subjectName = subjectName;
            this.gradeId = gradeId;
            this.subjectId = subjectId;
            this.cardId = cardId;
            this.maxNumLength = maxNumLength;
            this.maxObjectLength = maxObjectLength;
            this.scoreCount = scoreCount;
            this.testId = testId;

            this.Text = "题目设置 - " + subjectName;
            nudNumIndex.Maximum = maxNumLength;
            nudNumLength.Maximum = maxNumLength;
            nudNumLength.Value = maxNumLength;
            cbxType.SelectedIndex = 0;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            int start = Convert.ToInt32(nudStart.Value);
            int end = Convert.ToInt32(nudEnd.Value);
            if (start > end || end > maxObjectLength)
            {
                MessageBox.Show("题号范围需在1到" + maxObjectLength + "之间，且起始题号不大于结束题号", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // 每道题只能属于一个范围
            foreach (string item in lstRanges.Items)
            {
                string[] r = item.Split(',');
                if (start <= Convert.ToInt32(r[1]) && end >= Convert.ToInt32(r[0]))
                {
                    MessageBox.Show("题号范围与已添加的" + r[0] + "-" + r[1] + "重叠", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            if (nudPart.Value > nudFull.Value)
            {
                MessageBox.Show("部分分数值需小于等于满分", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            //起始题号,结束题号,单选或多选,子科目,满分,部分分
            lstRanges.Items.Add(string.Format("{0},{1},{2},{3},{4},{5}", start, end, cbxType.Text, txtChild.Text.Trim(), nudFull.Value, nudPart.Value));
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lstRanges.SelectedIndex != -1)
                lstRanges.Items.RemoveAt(lstRanges.SelectedIndex);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (lstRanges.Items.Count == 0)
            {
                MessageBox.Show("请添加题目", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            int numIndex = Convert.ToInt32(nudNumIndex.Value);
            int numLength = Convert.ToInt32(nudNumLength.Value);
            if (numIndex + numLength - 1 > maxNumLength)
            {
                MessageBox.Show("考号起始位和长度超出了考号的" + maxNumLength + "位", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // 选项个数和试卷类型取自考试卡
            string length = "";
            string pageTypes = "";
            foreach (var item in General.Temp)
            {
                if (item.id == cardId.ToString())
                {
                    length = item.ObjectiveItemLength;
                    pageTypes = item.pageType;
                }
            }
            string settings = string.Join(";", lstRanges.Items.Cast<string>());
            settingsDal.SettingsSave(subjectName, chkAB.Checked, chkScore.Checked, numIndex, numLength, gradeId.ToString(), subjectId.ToString(), cardId.ToString(), settings, Convert.ToDouble(nudMaxScore.Value), scoreCount, testId.ToString(), length, pageTypes);
            Close();
        }
    }
}

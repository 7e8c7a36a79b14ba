/*
 * Maintains the student list in a grid with add, edit, delete and clear-all actions, each of which
 * writes through StudentDAL and then calls LoadStudents to rebind the whole grid from the data
 * layer. The grade combo box is filled once, in the constructor, from
 * General.TeacherJions.content. Clicking a grid row copies its cells into the text boxes, so Edit
 * saves the current text box values under the key of the selected row. Add and Edit both go
 * through IsValidate first.
 */
using Spirit.DAL;
using Spirit.UI.Code;
using System;
using System.Windows.Forms;

namespace Spirit.UI
{
    public partial class FormStudent : Form
    {
        readonly StudentDAL studentDal = new StudentDAL();

        public FormStudent()
        {
            // InitializeComponent must run first, because it creates cbxGrade and dgvData, which
            // the following lines configure.
            InitializeComponent();
            //绑定年级
            cbxGrade.DataSource = new BindingSource(General.TeacherJions.content, null);
            cbxGrade.SelectedIndex = 0;
            cbxGrade.DisplayMember = "year";
            cbxGrade.ValueMember = "year_id";

            // With auto-generation off, the grid shows only the columns defined on it, and the
            // handlers read cells by those column names.
            dgvData.AutoGenerateColumns = false;
            LoadStudents();
        }

        /// <summary>
        /// 加载学生列表
        /// </summary>
        private void LoadStudents()
        {
            // Replaces the grid's data source on every call, so each edit is followed by a full
            // reload rather than a change to one row.
            dgvData.DataSource = studentDal.StudentInfo();
        }

        /// <summary>
        /// 检查考号和姓名
        /// </summary>
        private bool IsValidate()
        {
            // Trimming first means a value made only of spaces counts as missing. Only the first
            // missing field is reported, with exam code checked before name.
            if (string.IsNullOrEmpty(txtExamCode.Text.Trim()))
            {
                MessageBox.Show("请输入考号", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            if (string.IsNullOrEmpty(txtName.Text.Trim()))
            {
                MessageBox.Show("请输入姓名", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (!IsValidate())
                return;
            // The grade is passed as cbxGrade.Text, which is the displayed year and not the
            // year_id value. Class, index and student code may be empty.
            studentDal.StudentAdd(txtExamCode.Text.Trim(), txtName.Text.Trim(), txtClass.Text.Trim(), cbxGrade.Text, txtIndex.Text.Trim(), txtStuCode.Text.Trim());
            LoadStudents();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (dgvData.CurrentRow == null)
            {
                MessageBox.Show("请选择学生", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (!IsValidate())
                return;
            // The hidden Columnid cell of the selected row supplies the key. The grade combo is
            // not set from the row on click, so it must be chosen again before saving.
            string id = dgvData.CurrentRow.Cells["Columnid"].Value.ToString(); //主键id
            studentDal.StudentEdit(id, txtExamCode.Text.Trim(), txtName.Text.Trim(), txtClass.Text.Trim(), cbxGrade.Text, txtIndex.Text.Trim(), txtStuCode.Text.Trim());
            LoadStudents();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (dgvData.CurrentRow == null)
            {
                MessageBox.Show("请选择学生", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (MessageBox.Show("确定删除选中的学生吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;
            studentDal.StudentDel(dgvData.CurrentRow.Cells["Columnid"].Value.ToString());
            LoadStudents();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确定清空所有学生信息吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;
            // Clears every student record, not just the grid, and runs only after the user
            // confirms.
            studentDal.StudentClear();
            LoadStudents();
        }

        //选中学生时填入文本框
        private void dgvData_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 is a click on the column header row, which has no data to copy.
            if (e.RowIndex < 0)
                return;
            DataGridViewRow row = dgvData.Rows[e.RowIndex];
            // The ?? "" guard stops a null cell value from throwing on ToString and leaves that
            // text box empty instead.
            txtExamCode.Text = (row.Cells["ColumnExamCode"].Value ?? "").ToString();
            txtName.Text = (row.Cells["ColumnName"].Value ?? "").ToString();
            txtClass.Text = (row.Cells["ColumnClass"].Value ?? "").ToString();
            txtIndex.Text = (row.Cells["ColumnIndex"].Value ?? "").ToString();
            txtStuCode.Text = (row.Cells["ColumnStuCode"].Value ?? "").ToString();
        }
    }
}

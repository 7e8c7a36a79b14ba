using Spirit.UI;
using Spirit.UI.Code;
using System;
using System.Windows.Forms;

namespace Spirit
{
    /// <summary>
    /// 登录窗体
    /// </summary>
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtUserName.Text.Trim()))
            {
                MessageBox.Show("请输入用户名", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (string.IsNullOrEmpty(txtPassword.Text))
            {
                MessageBox.Show("请输入密码", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string msg = General.Login(txtUserName.Text.Trim(), txtPassword.Text);
            if (msg != "")
            {
                MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            General.InitialPersonList();

            // 登录窗体是主窗体：隐藏它，主界面关闭时再关闭它，程序随之退出
            Formain3 formain = new Formain3();
            formain.FormClosed += (s, args) => this.Close();
            this.Hide();
            formain.Show();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

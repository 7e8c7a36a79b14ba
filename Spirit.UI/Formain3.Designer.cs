using System.ComponentModel;
using System.Windows.Forms;

namespace Spirit.UI
{
	public partial class Formain3 : global::StyledForms.GoogleTalkForm
	{
		private IContainer components = null;

		private Panel panel1;

		private Button btnsj;

		private Button btnsc;

		private Button btnset;

		private Button btnstu;

		private Panel panel2;

		private Button btnExit;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(Formain3));
			this.panel1 = new Panel();
			this.btnExit = new Button();
			this.btnsj = new Button();
			this.btnsc = new Button();
			this.btnset = new Button();
			this.btnstu = new Button();
			this.panel2 = new Panel();
			this.panel1.SuspendLayout();
			base.SuspendLayout();
			this.panel1.BackgroundImage = (System.Drawing.Image)componentResourceManager.GetObject("panel1.BackgroundImage");
			this.panel1.Controls.Add(this.btnExit);
			this.panel1.Controls.Add(this.btnsj);
			this.panel1.Controls.Add(this.btnsc);
			this.panel1.Controls.Add(this.btnset);
			this.panel1.Controls.Add(this.btnstu);
			this.panel1.Location = new System.Drawing.Point(3, 44);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(151, 513);
			this.panel1.TabIndex = 1;
			this.btnExit.BackColor = System.Drawing.Color.Transparent;
			this.btnExit.BackgroundImage = Properties.Resources.tc_011;
			this.btnExit.FlatAppearance.BorderSize = 0;
			this.btnExit.FlatStyle = FlatStyle.Flat;
			this.btnExit.Location = new System.Drawing.Point(8, 190);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(103, 23);
			this.btnExit.TabIndex = 5;
			this.btnExit.UseVisualStyleBackColor = false;
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			this.btnsj.BackColor = System.Drawing.Color.Transparent;
			this.btnsj.BackgroundImage = Properties.Resources.scsj01;
			this.btnsj.FlatAppearance.BorderSize = 0;
			this.btnsj.FlatStyle = FlatStyle.Flat;
			this.btnsj.Location = new System.Drawing.Point(8, 103);
			this.btnsj.Name = "btnsj";
			this.btnsj.Size = new System.Drawing.Size(103, 23);
			this.btnsj.TabIndex = 4;
			this.btnsj.UseVisualStyleBackColor = false;
			this.btnsj.Click += new System.EventHandler(this.btnsj_Click);
			this.btnsc.BackColor = System.Drawing.Color.Transparent;
			this.btnsc.BackgroundImage = Properties.Resources.sjlr03;
			this.btnsc.FlatAppearance.BorderSize = 0;
			this.btnsc.FlatStyle = FlatStyle.Flat;
			this.btnsc.Location = new System.Drawing.Point(9, 60);
			this.btnsc.Name = "btnsc";
			this.btnsc.Size = new System.Drawing.Size(103, 23);
			this.btnsc.TabIndex = 3;
			this.btnsc.UseVisualStyleBackColor = false;
			this.btnsc.Click += new System.EventHandler(this.btnsc_Click);
			this.btnset.BackColor = System.Drawing.Color.Transparent;
			this.btnset.BackgroundImage = Properties.Resources.sjlr01;
			this.btnset.FlatAppearance.BorderSize = 0;
			this.btnset.FlatStyle = FlatStyle.Flat;
			this.btnset.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnset.Location = new System.Drawing.Point(10, 14);
			this.btnset.Name = "btnset";
			this.btnset.Size = new System.Drawing.Size(103, 23);
			this.btnset.TabIndex = 2;
			this.btnset.UseVisualStyleBackColor = false;
			this.btnset.Click += new System.EventHandler(this.btnset_Click);
			this.btnstu.BackColor = System.Drawing.Color.Transparent;
			this.btnstu.BackgroundImage = Properties.Resources.xsxx01;
			this.btnstu.FlatAppearance.BorderSize = 0;
			this.btnstu.FlatStyle = FlatStyle.Flat;
			this.btnstu.Location = new System.Drawing.Point(7, 148);
			this.btnstu.Name = "btnstu";
			this.btnstu.Size = new System.Drawing.Size(103, 23);
			this.btnstu.TabIndex = 1;
			this.btnstu.UseVisualStyleBackColor = false;
			this.btnstu.Click += new System.EventHandler(this.btnstu_Click);
			this.panel2.AutoScroll = true;
			this.panel2.AutoSize = true;
			this.panel2.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.panel2.BackgroundImage = Properties.Resources.left01;
			this.panel2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.panel2.Location = new System.Drawing.Point(160, 44);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(927, 590);
			this.panel2.TabIndex = 2;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = Properties.Resources.logox;
			base.ClientSize = new System.Drawing.Size(1090, 680);
			base.Controls.Add(this.panel2);
			base.Controls.Add(this.panel1);
			this.ForeColor = System.Drawing.Color.Transparent;
			base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
			base.Name = "Formain3";
			base.OutlineSize = 0;
			base.ResizableColor = System.Drawing.Color.Silver;
			this.Text = "阅卷助手";
			base.TitleBackColor = System.Drawing.Color.FromArgb(103, 118, 137);
			base.TitleColor = System.Drawing.Color.White;
			base.TitleFont = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.Load += new System.EventHandler(this.Formain3_Load);
			this.panel1.ResumeLayout(false);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}

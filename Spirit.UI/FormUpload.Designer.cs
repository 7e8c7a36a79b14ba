namespace Spirit.UI
{
    partial class FormUpload
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.panelTop = new System.Windows.Forms.Panel();
            this.cbxName = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnUpimage = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.btnUpcj = new System.Windows.Forms.Button();
            this.cbxGrade = new System.Windows.Forms.ComboBox();
            this.cbxCard = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbxSubject = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.cbxName);
            this.panelTop.Controls.Add(this.label6);
            this.panelTop.Controls.Add(this.btnUpimage);
            this.panelTop.Controls.Add(this.label4);
            this.panelTop.Controls.Add(this.btnUpcj);
            this.panelTop.Controls.Add(this.cbxGrade);
            this.panelTop.Controls.Add(this.cbxCard);
            this.panelTop.Controls.Add(this.label3);
            this.panelTop.Controls.Add(this.cbxSubject);
            this.panelTop.Controls.Add(this.label2);
            this.panelTop.Controls.Add(this.label1);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(3, 3);
            this.panelTop.Name = "panelTop";
            this.panelTop.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.panelTop.Size = new System.Drawing.Size(903, 55);
            this.panelTop.TabIndex = 0;
            // 
            // cbxName
            // 
            this.cbxName.DisplayMember = "name";
            this.cbxName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxName.FormattingEnabled = true;
            this.cbxName.Location = new System.Drawing.Point(396, 15);
            this.cbxName.Name = "cbxName";
            this.cbxName.Size = new System.Drawing.Size(150, 20);
            this.cbxName.TabIndex = 17;
            this.cbxName.ValueMember = "id";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(318, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 12);
            this.label6.TabIndex = 16;
            this.label6.Text = "选择考试名称";
            // 
            // btnUpimage
            // 
            this.btnUpimage.Location = new System.Drawing.Point(807, 12);
            this.btnUpimage.Name = "btnUpimage";
            this.btnUpimage.Size = new System.Drawing.Size(85, 25);
            this.btnUpimage.TabIndex = 12;
            this.btnUpimage.Text = "上传图片";
            this.btnUpimage.UseVisualStyleBackColor = true;
            this.btnUpimage.Click += new System.EventHandler(this.btnUpimage_Click);
            // 
            // label4
            // 
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label4.Location = new System.Drawing.Point(0, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(903, 2);
            this.label4.TabIndex = 11;
            this.label4.Text = "label4";
            // 
            // btnUpcj
            // 
            this.btnUpcj.Location = new System.Drawing.Point(717, 12);
            this.btnUpcj.Name = "btnUpcj";
            this.btnUpcj.Size = new System.Drawing.Size(85, 25);
            this.btnUpcj.TabIndex = 8;
            this.btnUpcj.Text = "上传成绩";
            this.btnUpcj.UseVisualStyleBackColor = true;
            this.btnUpcj.Click += new System.EventHandler(this.btnUpcj_Click);
            // 
            // cbxGrade
            // 
            this.cbxGrade.DisplayMember = "codeName";
            this.cbxGrade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxGrade.FormattingEnabled = true;
            this.cbxGrade.ItemHeight = 12;
            this.cbxGrade.Location = new System.Drawing.Point(65, 14);
            this.cbxGrade.Name = "cbxGrade";
            this.cbxGrade.Size = new System.Drawing.Size(90, 20);
            this.cbxGrade.TabIndex = 1;
            this.cbxGrade.ValueMember = "id";
            // 
            // cbxCard
            // 
            this.cbxCard.DisplayMember = "name";
            this.cbxCard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCard.FormattingEnabled = true;
            this.cbxCard.ItemHeight = 12;
            this.cbxCard.Location = new System.Drawing.Point(617, 15);
            this.cbxCard.Name = "cbxCard";
            this.cbxCard.Size = new System.Drawing.Size(90, 20);
            this.cbxCard.TabIndex = 5;
            this.cbxCard.ValueMember = "id";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(550, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "选择考试卡";
            // 
            // cbxSubject
            // 
            this.cbxSubject.DisplayMember = "name";
            this.cbxSubject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSubject.FormattingEnabled = true;
            this.cbxSubject.Location = new System.Drawing.Point(217, 14);
            this.cbxSubject.Name = "cbxSubject";
            this.cbxSubject.Size = new System.Drawing.Size(90, 20);
            this.cbxSubject.TabIndex = 3;
            this.cbxSubject.ValueMember = "id";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(164, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "选择科目";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "选择年级";
            // 
            // FormUpload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(909, 421);
            this.Controls.Add(this.panelTop);
            this.Name = "FormUpload";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.ShowIcon = false;
            this.Text = "上传数据";
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbxCard;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbxSubject;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbxGrade;
        private System.Windows.Forms.Button btnUpcj;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnUpimage;
        private System.Windows.Forms.ComboBox cbxName;
        private System.Windows.Forms.Label label6;
    }
}

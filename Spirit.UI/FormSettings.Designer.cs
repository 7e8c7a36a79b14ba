namespace Spirit.UI
{
    partial class FormSettings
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
            this.chkAB = new System.Windows.Forms.CheckBox();
            this.chkScore = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.nudMaxScore = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.nudNumIndex = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.nudNumLength = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.nudStart = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.nudEnd = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.cbxType = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtChild = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.nudFull = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.nudPart = new System.Windows.Forms.NumericUpDown();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.lstRanges = new System.Windows.Forms.ListBox();
            this.btnSave = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxScore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFull)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPart)).BeginInit();
            this.SuspendLayout();
            // 
            // chkAB
            // 
            this.chkAB.AutoSize = true;
            this.chkAB.Location = new System.Drawing.Point(20, 18);
            this.chkAB.Name = "chkAB";
            this.chkAB.Size = new System.Drawing.Size(54, 16);
            this.chkAB.TabIndex = 0;
            this.chkAB.Text = "A/B卷";
            this.chkAB.UseVisualStyleBackColor = true;
            // 
            // chkScore
            // 
            this.chkScore.AutoSize = true;
            this.chkScore.Location = new System.Drawing.Point(100, 18);
            this.chkScore.Name = "chkScore";
            this.chkScore.Size = new System.Drawing.Size(84, 16);
            this.chkScore.TabIndex = 1;
            this.chkScore.Text = "主观题打分";
            this.chkScore.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(210, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "主观题最高分";
            // 
            // nudMaxScore
            // 
            this.nudMaxScore.DecimalPlaces = 1;
            this.nudMaxScore.Location = new System.Drawing.Point(290, 16);
            this.nudMaxScore.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudMaxScore.Name = "nudMaxScore";
            this.nudMaxScore.Size = new System.Drawing.Size(70, 21);
            this.nudMaxScore.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "考号起始位";
            // 
            // nudNumIndex
            // 
            this.nudNumIndex.Location = new System.Drawing.Point(90, 48);
            this.nudNumIndex.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudNumIndex.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudNumIndex.Name = "nudNumIndex";
            this.nudNumIndex.Size = new System.Drawing.Size(50, 21);
            this.nudNumIndex.TabIndex = 5;
            this.nudNumIndex.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(160, 52);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "考号长度";
            // 
            // nudNumLength
            // 
            this.nudNumLength.Location = new System.Drawing.Point(215, 48);
            this.nudNumLength.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudNumLength.Name = "nudNumLength";
            this.nudNumLength.Size = new System.Drawing.Size(50, 21);
            this.nudNumLength.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label4.Location = new System.Drawing.Point(20, 82);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(390, 2);
            this.label4.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 99);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 9;
            this.label5.Text = "题号";
            // 
            // nudStart
            // 
            this.nudStart.Location = new System.Drawing.Point(52, 95);
            this.nudStart.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudStart.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudStart.Name = "nudStart";
            this.nudStart.Size = new System.Drawing.Size(50, 21);
            this.nudStart.TabIndex = 10;
            this.nudStart.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(108, 99);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(17, 12);
            this.label6.TabIndex = 11;
            this.label6.Text = "至";
            // 
            // nudEnd
            // 
            this.nudEnd.Location = new System.Drawing.Point(128, 95);
            this.nudEnd.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudEnd.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudEnd.Name = "nudEnd";
            this.nudEnd.Size = new System.Drawing.Size(50, 21);
            this.nudEnd.TabIndex = 12;
            this.nudEnd.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(190, 99);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 13;
            this.label7.Text = "题型";
            // 
            // cbxType
            // 
            this.cbxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxType.FormattingEnabled = true;
            this.cbxType.Items.AddRange(new object[] {
            "单选",
            "多选"});
            this.cbxType.Location = new System.Drawing.Point(222, 95);
            this.cbxType.Name = "cbxType";
            this.cbxType.Size = new System.Drawing.Size(60, 20);
            this.cbxType.TabIndex = 14;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(292, 99);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 15;
            this.label8.Text = "子科目";
            // 
            // txtChild
            // 
            this.txtChild.Location = new System.Drawing.Point(336, 95);
            this.txtChild.Name = "txtChild";
            this.txtChild.Size = new System.Drawing.Size(74, 21);
            this.txtChild.TabIndex = 16;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(20, 129);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 12);
            this.label9.TabIndex = 17;
            this.label9.Text = "满分";
            // 
            // nudFull
            // 
            this.nudFull.DecimalPlaces = 1;
            this.nudFull.Location = new System.Drawing.Point(52, 125);
            this.nudFull.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudFull.Name = "nudFull";
            this.nudFull.Size = new System.Drawing.Size(60, 21);
            this.nudFull.TabIndex = 18;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(120, 129);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 12);
            this.label10.TabIndex = 19;
            this.label10.Text = "部分分";
            // 
            // nudPart
            // 
            this.nudPart.DecimalPlaces = 1;
            this.nudPart.Location = new System.Drawing.Point(164, 125);
            this.nudPart.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudPart.Name = "nudPart";
            this.nudPart.Size = new System.Drawing.Size(60, 21);
            this.nudPart.TabIndex = 20;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(250, 123);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 25);
            this.btnAdd.TabIndex = 21;
            this.btnAdd.Text = "添加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(335, 123);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 25);
            this.btnDelete.TabIndex = 22;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(20, 160);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(245, 12);
            this.label11.TabIndex = 23;
            this.label11.Text = "起始题号,结束题号,题型,子科目,满分,部分分";
            // 
            // lstRanges
            // 
            this.lstRanges.FormattingEnabled = true;
            this.lstRanges.ItemHeight = 12;
            this.lstRanges.Location = new System.Drawing.Point(20, 178);
            this.lstRanges.Name = "lstRanges";
            this.lstRanges.Size = new System.Drawing.Size(390, 112);
            this.lstRanges.TabIndex = 24;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(335, 302);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 25);
            this.btnSave.TabIndex = 25;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // FormSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(430, 340);
            this.Controls.Add(this.chkAB);
            this.Controls.Add(this.chkScore);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nudMaxScore);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.nudNumIndex);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.nudNumLength);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.nudStart);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.nudEnd);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cbxType);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtChild);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.nudFull);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.nudPart);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.lstRanges);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSettings";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "题目设置";
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxScore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFull)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPart)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chkAB;
        private System.Windows.Forms.CheckBox chkScore;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nudMaxScore;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown nudNumIndex;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown nudNumLength;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown nudStart;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown nudEnd;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cbxType;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtChild;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown nudFull;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown nudPart;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ListBox lstRanges;
        private System.Windows.Forms.Button btnSave;
    }
}

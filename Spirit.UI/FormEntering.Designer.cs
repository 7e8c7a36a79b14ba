namespace Spirit.UI
{
    partial class FormEntering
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelTop = new System.Windows.Forms.Panel();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnScan = new System.Windows.Forms.Button();
            this.cbxName = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnScanSettings = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.cbxGrade = new System.Windows.Forms.ComboBox();
            this.cbxCard = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbxSubject = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dgvData = new Spirit.Core.Control.DataGridViewEx();
            this.Columnid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnExamCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnClass = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFlag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnErrorMsg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnScore = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.btnClear);
            this.panelTop.Controls.Add(this.btnDelete);
            this.panelTop.Controls.Add(this.btnImport);
            this.panelTop.Controls.Add(this.btnScan);
            this.panelTop.Controls.Add(this.cbxName);
            this.panelTop.Controls.Add(this.label6);
            this.panelTop.Controls.Add(this.btnScanSettings);
            this.panelTop.Controls.Add(this.label4);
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
            this.panelTop.Size = new System.Drawing.Size(903, 85);
            this.panelTop.TabIndex = 0;
            // 
            // btnClear
            // 
            this.btnClear.Image = global::Spirit.UI.Properties.Resources.process_accept;
            this.btnClear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClear.Location = new System.Drawing.Point(283, 46);
            this.btnClear.Name = "btnClear";
            this.btnClear.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnClear.Size = new System.Drawing.Size(85, 25);
            this.btnClear.TabIndex = 21;
            this.btnClear.Text = "清空";
            this.btnClear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Image = global::Spirit.UI.Properties.Resources.process_accept;
            this.btnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDelete.Location = new System.Drawing.Point(193, 46);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnDelete.Size = new System.Drawing.Size(85, 25);
            this.btnDelete.TabIndex = 20;
            this.btnDelete.Text = "删除";
            this.btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnImport
            // 
            this.btnImport.Image = global::Spirit.UI.Properties.Resources.process_accept;
            this.btnImport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImport.Location = new System.Drawing.Point(103, 46);
            this.btnImport.Name = "btnImport";
            this.btnImport.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnImport.Size = new System.Drawing.Size(85, 25);
            this.btnImport.TabIndex = 19;
            this.btnImport.Text = "导入";
            this.btnImport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnScan
            // 
            this.btnScan.Image = global::Spirit.UI.Properties.Resources.process_accept;
            this.btnScan.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnScan.Location = new System.Drawing.Point(13, 46);
            this.btnScan.Name = "btnScan";
            this.btnScan.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnScan.Size = new System.Drawing.Size(85, 25);
            this.btnScan.TabIndex = 18;
            this.btnScan.Text = "扫描";
            this.btnScan.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnScan.UseVisualStyleBackColor = true;
            this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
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
            this.cbxName.ValueMember = "test_id";
            this.cbxName.SelectedIndexChanged += new System.EventHandler(this.cbxName_SelectedIndexChanged);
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
            // btnScanSettings
            // 
            this.btnScanSettings.Image = global::Spirit.UI.Properties.Resources.process_accept;
            this.btnScanSettings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnScanSettings.Location = new System.Drawing.Point(717, 12);
            this.btnScanSettings.Name = "btnScanSettings";
            this.btnScanSettings.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnScanSettings.Size = new System.Drawing.Size(85, 25);
            this.btnScanSettings.TabIndex = 12;
            this.btnScanSettings.Text = "识别参数";
            this.btnScanSettings.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnScanSettings.UseVisualStyleBackColor = true;
            this.btnScanSettings.Click += new System.EventHandler(this.btnScanSettings_Click);
            // 
            // label4
            // 
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label4.Location = new System.Drawing.Point(0, 78);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(903, 2);
            this.label4.TabIndex = 11;
            this.label4.Text = "label4";
            // 
            // cbxGrade
            // 
            this.cbxGrade.DisplayMember = "year";
            this.cbxGrade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxGrade.FormattingEnabled = true;
            this.cbxGrade.ItemHeight = 12;
            this.cbxGrade.Location = new System.Drawing.Point(65, 14);
            this.cbxGrade.Name = "cbxGrade";
            this.cbxGrade.Size = new System.Drawing.Size(90, 20);
            this.cbxGrade.TabIndex = 1;
            this.cbxGrade.ValueMember = "year_id";
            this.cbxGrade.SelectedIndexChanged += new System.EventHandler(this.cbxGrade_SelectedIndexChanged);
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
            this.cbxCard.SelectedIndexChanged += new System.EventHandler(this.cbxCard_SelectedIndexChanged);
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
            this.cbxSubject.DisplayMember = "subject";
            this.cbxSubject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSubject.FormattingEnabled = true;
            this.cbxSubject.Location = new System.Drawing.Point(217, 14);
            this.cbxSubject.Name = "cbxSubject";
            this.cbxSubject.Size = new System.Drawing.Size(90, 20);
            this.cbxSubject.TabIndex = 3;
            this.cbxSubject.ValueMember = "subject_id";
            this.cbxSubject.SelectedIndexChanged += new System.EventHandler(this.cbxSubject_SelectedIndexChanged);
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
            // dgvData
            // 
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dgvData.ColumnHeadersHeight = 28;
            this.dgvData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Columnid,
            this.ColumnExamCode,
            this.ColumnName,
            this.ColumnClass,
            this.ColumnFlag,
            this.ColumnErrorMsg,
            this.ColumnScore});
            this.dgvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvData.Location = new System.Drawing.Point(3, 88);
            this.dgvData.Name = "dgvData";
            this.dgvData.ReadOnly = true;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvData.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvData.RowTemplate.Height = 23;
            this.dgvData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvData.Size = new System.Drawing.Size(903, 330);
            this.dgvData.TabIndex = 7;
            // 
            // Columnid
            // 
            this.Columnid.DataPropertyName = "id";
            this.Columnid.HeaderText = "id";
            this.Columnid.Name = "Columnid";
            this.Columnid.Visible = false;
            // 
            // ColumnExamCode
            // 
            this.ColumnExamCode.DataPropertyName = "ExamCode";
            this.ColumnExamCode.HeaderText = "考号";
            this.ColumnExamCode.Name = "ColumnExamCode";
            this.ColumnExamCode.Width = 90;
            // 
            // ColumnName
            // 
            this.ColumnName.DataPropertyName = "Name";
            this.ColumnName.HeaderText = "姓名";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.Width = 80;
            // 
            // ColumnClass
            // 
            this.ColumnClass.DataPropertyName = "Class";
            this.ColumnClass.HeaderText = "班级";
            this.ColumnClass.Name = "ColumnClass";
            this.ColumnClass.Width = 80;
            // 
            // ColumnFlag
            // 
            this.ColumnFlag.DataPropertyName = "Flag";
            this.ColumnFlag.HeaderText = "标志";
            this.ColumnFlag.Name = "ColumnFlag";
            this.ColumnFlag.Width = 50;
            // 
            // ColumnErrorMsg
            // 
            this.ColumnErrorMsg.DataPropertyName = "ErrorMsg";
            this.ColumnErrorMsg.HeaderText = "错误信息";
            this.ColumnErrorMsg.Name = "ColumnErrorMsg";
            this.ColumnErrorMsg.Width = 100;
            // 
            // ColumnScore
            // 
            this.ColumnScore.DataPropertyName = "Score";
            this.ColumnScore.HeaderText = "主观分";
            this.ColumnScore.Name = "ColumnScore";
            this.ColumnScore.Width = 60;
            // 
            // FormEntering
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(909, 421);
            this.Controls.Add(this.dgvData);
            this.Controls.Add(this.panelTop);
            this.Name = "FormEntering";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.ShowIcon = false;
            this.Text = "试卷录入";
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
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
        private System.Windows.Forms.Label label4;
        private Spirit.Core.Control.DataGridViewEx dgvData;
        private System.Windows.Forms.Button btnScanSettings;
        private System.Windows.Forms.ComboBox cbxName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnScan;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.DataGridViewTextBoxColumn Columnid;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnExamCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnClass;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFlag;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnErrorMsg;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnScore;
    }
}

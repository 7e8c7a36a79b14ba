namespace Spirit.UI
{
    partial class FormAnswer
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
            this.cbxName = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnAnswer = new System.Windows.Forms.Button();
            this.btnScanSettings = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.btnSettings = new System.Windows.Forms.Button();
            this.cbxGrade = new System.Windows.Forms.ComboBox();
            this.cbxCard = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbxSubject = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dgvData = new System.Windows.Forms.DataGridView();
            this.Columnid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPaperType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnItemIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAnswer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAnswer2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnMaxScore = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPartScore = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPoint = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSD = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnChildSubject = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.cbxName);
            this.panelTop.Controls.Add(this.label6);
            this.panelTop.Controls.Add(this.btnAnswer);
            this.panelTop.Controls.Add(this.btnScanSettings);
            this.panelTop.Controls.Add(this.label4);
            this.panelTop.Controls.Add(this.btnSettings);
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
            // btnAnswer
            // 
            this.btnAnswer.Image = global::Spirit.UI.Properties.Resources.process_accept;
            this.btnAnswer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAnswer.Location = new System.Drawing.Point(717, 45);
            this.btnAnswer.Name = "btnAnswer";
            this.btnAnswer.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnAnswer.Size = new System.Drawing.Size(85, 25);
            this.btnAnswer.TabIndex = 18;
            this.btnAnswer.Text = "扫描标答";
            this.btnAnswer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAnswer.UseVisualStyleBackColor = true;
            this.btnAnswer.Click += new System.EventHandler(this.btnAnswer_Click);
            // 
            // btnScanSettings
            // 
            this.btnScanSettings.Image = global::Spirit.UI.Properties.Resources.process_accept;
            this.btnScanSettings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnScanSettings.Location = new System.Drawing.Point(807, 12);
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
            // btnSettings
            // 
            this.btnSettings.Image = global::Spirit.UI.Properties.Resources.process_accept;
            this.btnSettings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSettings.Location = new System.Drawing.Point(717, 12);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnSettings.Size = new System.Drawing.Size(85, 25);
            this.btnSettings.TabIndex = 8;
            this.btnSettings.Text = "题目设置";
            this.btnSettings.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSettings.UseVisualStyleBackColor = true;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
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
            this.cbxSubject.DisplayMember = "name";
            this.cbxSubject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSubject.FormattingEnabled = true;
            this.cbxSubject.Location = new System.Drawing.Point(217, 14);
            this.cbxSubject.Name = "cbxSubject";
            this.cbxSubject.Size = new System.Drawing.Size(90, 20);
            this.cbxSubject.TabIndex = 3;
            this.cbxSubject.ValueMember = "id";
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
            this.ColumnPaperType,
            this.ColumnItemIndex,
            this.ColumnAnswer,
            this.ColumnAnswer2,
            this.ColumnMaxScore,
            this.ColumnPartScore,
            this.ColumnPoint,
            this.ColumnSD,
            this.ColumnCount,
            this.ColumnChildSubject});
            this.dgvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvData.Location = new System.Drawing.Point(3, 88);
            this.dgvData.Name = "dgvData";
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
            this.dgvData.Size = new System.Drawing.Size(903, 360);
            this.dgvData.TabIndex = 7;
            this.dgvData.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvData_CellEndEdit);
            this.dgvData.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvData_EditingControlShowing);
            // 
            // Columnid
            // 
            this.Columnid.DataPropertyName = "id";
            this.Columnid.HeaderText = "id";
            this.Columnid.Name = "Columnid";
            this.Columnid.Visible = false;
            // 
            // ColumnPaperType
            // 
            this.ColumnPaperType.DataPropertyName = "PageType";
            this.ColumnPaperType.FillWeight = 80F;
            this.ColumnPaperType.HeaderText = "试卷类型";
            this.ColumnPaperType.Name = "ColumnPaperType";
            this.ColumnPaperType.ReadOnly = true;
            this.ColumnPaperType.Width = 80;
            // 
            // ColumnItemIndex
            // 
            this.ColumnItemIndex.DataPropertyName = "ItemIndex";
            this.ColumnItemIndex.FillWeight = 80.17767F;
            this.ColumnItemIndex.HeaderText = "小题号";
            this.ColumnItemIndex.Name = "ColumnItemIndex";
            this.ColumnItemIndex.ReadOnly = true;
            this.ColumnItemIndex.Width = 80;
            // 
            // ColumnAnswer
            // 
            this.ColumnAnswer.DataPropertyName = "ItemAnswer";
            this.ColumnAnswer.FillWeight = 80.17767F;
            this.ColumnAnswer.HeaderText = "标答(A卷)";
            this.ColumnAnswer.Name = "ColumnAnswer";
            this.ColumnAnswer.Width = 80;
            // 
            // ColumnAnswer2
            // 
            this.ColumnAnswer2.DataPropertyName = "ItemAnswer2";
            this.ColumnAnswer2.HeaderText = "标答(B卷)";
            this.ColumnAnswer2.Name = "ColumnAnswer2";
            this.ColumnAnswer2.Width = 80;
            // 
            // ColumnMaxScore
            // 
            this.ColumnMaxScore.DataPropertyName = "ItemMaxScore";
            this.ColumnMaxScore.HeaderText = "满分";
            this.ColumnMaxScore.Name = "ColumnMaxScore";
            this.ColumnMaxScore.Width = 80;
            // 
            // ColumnPartScore
            // 
            this.ColumnPartScore.DataPropertyName = "ItemPartScore";
            this.ColumnPartScore.FillWeight = 80.17767F;
            this.ColumnPartScore.HeaderText = "部分分";
            this.ColumnPartScore.Name = "ColumnPartScore";
            this.ColumnPartScore.Width = 80;
            // 
            // ColumnPoint
            // 
            this.ColumnPoint.FillWeight = 80.17767F;
            this.ColumnPoint.HeaderText = "分点列表";
            this.ColumnPoint.Name = "ColumnPoint";
            this.ColumnPoint.Visible = false;
            this.ColumnPoint.Width = 80;
            // 
            // ColumnSD
            // 
            this.ColumnSD.DataPropertyName = "ItemType";
            this.ColumnSD.FillWeight = 80.17767F;
            this.ColumnSD.HeaderText = "单多选";
            this.ColumnSD.Name = "ColumnSD";
            this.ColumnSD.ReadOnly = true;
            this.ColumnSD.Width = 102;
            // 
            // ColumnCount
            // 
            this.ColumnCount.DataPropertyName = "ItemLength";
            this.ColumnCount.FillWeight = 80.17767F;
            this.ColumnCount.HeaderText = "选项数";
            this.ColumnCount.Name = "ColumnCount";
            this.ColumnCount.ReadOnly = true;
            this.ColumnCount.Width = 101;
            // 
            // ColumnChildSubject
            // 
            this.ColumnChildSubject.DataPropertyName = "ItemChlidSubject";
            this.ColumnChildSubject.FillWeight = 80.17767F;
            this.ColumnChildSubject.HeaderText = "子科目";
            this.ColumnChildSubject.Name = "ColumnChildSubject";
            this.ColumnChildSubject.ReadOnly = true;
            this.ColumnChildSubject.Width = 102;
            // 
            // FormAnswer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(909, 451);
            this.Controls.Add(this.dgvData);
            this.Controls.Add(this.panelTop);
            this.Name = "FormAnswer";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.ShowIcon = false;
            this.Text = "标答录入";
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
        private System.Windows.Forms.Button btnSettings;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DataGridView dgvData;
        private System.Windows.Forms.Button btnScanSettings;
        private System.Windows.Forms.Button btnAnswer;
        private System.Windows.Forms.ComboBox cbxName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Columnid;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPaperType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnItemIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAnswer;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAnswer2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMaxScore;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPartScore;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPoint;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSD;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnChildSubject;
    }
}

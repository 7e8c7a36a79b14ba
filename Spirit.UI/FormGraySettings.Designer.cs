namespace Spirit.UI
{
    partial class FormGraySettings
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
            this.label1 = new System.Windows.Forms.Label();
            this.nudPercent = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.nudSingle = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.nudMulti = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudPercent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSingle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMulti)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "判断填涂率";
            // 
            // nudPercent
            // 
            this.nudPercent.DecimalPlaces = 2;
            this.nudPercent.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.nudPercent.Location = new System.Drawing.Point(140, 18);
            this.nudPercent.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPercent.Name = "nudPercent";
            this.nudPercent.Size = new System.Drawing.Size(80, 21);
            this.nudPercent.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(113, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "单选填涂的灰度阈值";
            // 
            // nudSingle
            // 
            this.nudSingle.Location = new System.Drawing.Point(140, 48);
            this.nudSingle.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudSingle.Name = "nudSingle";
            this.nudSingle.Size = new System.Drawing.Size(80, 21);
            this.nudSingle.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 82);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(113, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "多选填涂的灰度阈值";
            // 
            // nudMulti
            // 
            this.nudMulti.Location = new System.Drawing.Point(140, 78);
            this.nudMulti.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudMulti.Name = "nudMulti";
            this.nudMulti.Size = new System.Drawing.Size(80, 21);
            this.nudMulti.TabIndex = 5;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(54, 116);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(145, 116);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FormGraySettings
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(244, 156);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nudPercent);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.nudSingle);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.nudMulti);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGraySettings";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "识别参数";
            ((System.ComponentModel.ISupportInitialize)(this.nudPercent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSingle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMulti)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nudPercent;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown nudSingle;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown nudMulti;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}

namespace Spirit.Core.Control
{
    partial class PaintPage
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.RightMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsBtnView = new System.Windows.Forms.ToolStripMenuItem();
            this.tssLine1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtnDel = new System.Windows.Forms.ToolStripMenuItem();
            this.PaintBox = new global::Spirit.Core.Control.PaintBox();
            this.RightMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PaintBox)).BeginInit();
            this.SuspendLayout();
            // 
            // RightMenu
            // 
            this.RightMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnView,
            this.tssLine1,
            this.tsBtnDel});
            this.RightMenu.Name = "RightMenu";
            this.RightMenu.Size = new System.Drawing.Size(142, 54);
            // 
            // tsBtnView
            // 
            this.tsBtnView.Name = "tsBtnView";
            this.tsBtnView.Size = new System.Drawing.Size(141, 22);
            this.tsBtnView.Text = "查看图形(&V)";
            this.tsBtnView.Click += new System.EventHandler(this.tsBtnView_Click);
            // 
            // tssLine1
            // 
            this.tssLine1.Name = "tssLine1";
            this.tssLine1.Size = new System.Drawing.Size(138, 6);
            // 
            // tsBtnDel
            // 
            this.tsBtnDel.Name = "tsBtnDel";
            this.tsBtnDel.Size = new System.Drawing.Size(141, 22);
            this.tsBtnDel.Text = "删除图形(&D)";
            this.tsBtnDel.Click += new System.EventHandler(this.tsBtnDel_Click);
            // 
            // PaintBox
            // 
            this.PaintBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PaintBox.GraphType = null;
            this.PaintBox.Location = new System.Drawing.Point(0, 0);
            this.PaintBox.Name = "PaintBox";
            this.PaintBox.Size = new System.Drawing.Size(0, 0);
            this.PaintBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PaintBox.TabIndex = 0;
            this.PaintBox.TabStop = false;
            this.PaintBox.ZoomScale = 1F;
            // 
            // PaintPage
            // 
            this.AutoScroll = true;
            this.ContextMenuStrip = this.RightMenu;
            this.Controls.Add(this.PaintBox);
            this.RightMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PaintBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public PaintBox PaintBox;
        private System.Windows.Forms.ContextMenuStrip RightMenu;
        private System.Windows.Forms.ToolStripMenuItem tsBtnView;
        private System.Windows.Forms.ToolStripMenuItem tsBtnDel;
        private System.Windows.Forms.ToolStripSeparator tssLine1;
    }
}

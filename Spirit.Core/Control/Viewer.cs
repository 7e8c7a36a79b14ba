/*
 * A maximized, scrollable form holding one auto-sized PaintBox, kept as a single shared instance.
 * Instance reuses the open window or makes a new one once the old one is disposed. It loads the
 * given grayscale image into the box on every call and returns the form without showing it.
 */
using Emgu.CV;
using Emgu.CV.Structure;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Spirit.Core.Control
{
    public class Viewer : Form
    {
        private static Viewer viewer;
        private IContainer components;
        private PaintBox painterBox1;

        /// <summary>
        /// 返回 OpencvViewer 单实例
        /// </summary>
        /// <returns></returns>
        public static Viewer Instance(Image<Gray, byte> img)
        {
            if (viewer == null || viewer.IsDisposed)
            {
                viewer = new Viewer();
            }
            viewer.painterBox1.LoadImage(img);
            return viewer;
        }

        /// <summary>
        /// The constructor is private, so Instance is the only way to get a Viewer.
        /// </summary>
        private Viewer()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.painterBox1 = new PaintBox();
            ((ISupportInitialize)(this.painterBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // painterBox1
            // 
            this.painterBox1.BorderStyle = BorderStyle.FixedSingle;
            this.painterBox1.GraphType = null;
            this.painterBox1.Image = null;
            this.painterBox1.Location = new Point(0, 0);
            this.painterBox1.Name = "painterBox1";
            this.painterBox1.OriginalImage = null;
            this.painterBox1.Size = new Size(100, 50);
            this.painterBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.painterBox1.TabIndex = 0;
            this.painterBox1.TabStop = false;
            this.painterBox1.ZoomScale = 1F;
            // 
            // Viewer
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new Size(284, 262);
            this.Controls.Add(this.painterBox1);
            this.Name = "OpencvViewer";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "EmguCvViewer";
            this.WindowState = FormWindowState.Maximized;
            ((ISupportInitialize)(this.painterBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

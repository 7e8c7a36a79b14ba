// Stand-in for the outside library StyledForms, which no registry serves: only the members that
// Formain3 sets. A borderless form that paints its own title bar (TitleBackColor, TitleColor,
// TitleFont, the form's Text) and an outline of OutlineSize pixels in ResizableColor; dragging the
// title bar moves the form.
using System.Drawing;
using System.Windows.Forms;

namespace StyledForms
{
    public class GoogleTalkForm : Form
    {
        private const int TitleHeight = 40;
        private Point dragStart;

        public GoogleTalkForm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public int OutlineSize { get; set; }

        public Color ResizableColor { get; set; }

        public Color TitleBackColor { get; set; }

        public Color TitleColor { get; set; }

        public Font TitleFont { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle title = new Rectangle(0, 0, this.ClientSize.Width, TitleHeight);
            using (SolidBrush back = new SolidBrush(this.TitleBackColor))
                e.Graphics.FillRectangle(back, title);
            TextRenderer.DrawText(e.Graphics, this.Text, this.TitleFont ?? this.Font, new Rectangle(8, 0, title.Width - 8, TitleHeight),
                this.TitleColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            if (this.OutlineSize > 0)
                using (Pen pen = new Pen(this.ResizableColor, this.OutlineSize))
                    e.Graphics.DrawRectangle(pen, this.OutlineSize / 2, this.OutlineSize / 2,
                        this.ClientSize.Width - this.OutlineSize, this.ClientSize.Height - this.OutlineSize);
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            this.Invalidate(new Rectangle(0, 0, this.ClientSize.Width, TitleHeight));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            this.dragStart = e.Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left && this.dragStart.Y < TitleHeight)
                this.Location = new Point(this.Left + e.X - this.dragStart.X, this.Top + e.Y - this.dragStart.Y);
        }
    }
}

/*
 * A DataGridView that paints itself with double buffering and draws each row's one-based number
 * right-aligned in its row header. It can also move the current cell to the first visible cell of
 * the last row or of a given row.
 */
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Spirit.Core.Control
{
    public class DataGridViewEx : DataGridView
    {
        private IContainer components;

        public DataGridViewEx()
        {
            // Turning these styles on only takes effect once UpdateStyles runs next.
            // OptimizedDoubleBuffer with AllPaintingInWmPaint lets each repaint go to an
            // off-screen buffer first.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();
            InitializeComponent();
        }

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);
            // The text box spans the row header less 4 pixels, so right-aligned numbers stop short
            // of the header's right edge.
            Rectangle rectangle = new Rectangle(e.RowBounds.Location.X,
                        e.RowBounds.Location.Y,
                        this.RowHeadersWidth - 4,
                        e.RowBounds.Height);

            // Row index 0 shows "1", so the numbers count from one.
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(),
                RowHeadersDefaultCellStyle.Font,
                rectangle,
                RowHeadersDefaultCellStyle.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }

        /// <summary>
        /// 自动添加行添加之后的自动定位操作
        /// </summary>
        public void LockedToLastRow()
        {
            // An empty grid returns early, since Rows[Rows.Count - 1] would otherwise index -1.
            if (this.Rows.Count == 0)
            {
                return;
            }
            var row = Rows[Rows.Count - 1];
            // First throws InvalidOperationException if no cell in the row is visible.
            this.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(cell => cell.Visible);
        }

        /// <summary>
        /// 指定行进行定位
        /// </summary>
        /// <param name="row"></param>
        public void LockTo(DataGridViewRow row)
        {
            if (this.Rows.Count == 0)
            {
                return;
            }
            // As in LockedToLastRow, First throws if no cell in the given row is visible.
            this.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(cell => cell.Visible);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所必需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
        }
    }
}

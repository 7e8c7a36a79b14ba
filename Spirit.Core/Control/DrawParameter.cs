namespace Spirit.Core.Control
{
    using System.Drawing;

    /// <summary>
    /// 快速绘图参数类
    /// </summary>
    public class DrawParameter
    {
        /// <summary>
        /// 画笔颜色
        /// </summary>
        public Color Color { get; set; }

        /// <summary>
        /// 图形填充样式
        /// </summary>
        public SolidBrush Brush { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 是否填充颜色
        /// </summary>
        public bool Fill { get; set; }

        /// <summary>
        /// 是否可以调整边界
        /// </summary>
        public bool AutoResizeable { get; set; }

        /// <summary>
        /// 画笔线宽
        /// </summary>
        public float Width { get; set; }

        /// <summary>
        /// 是否可以双击
        /// </summary>
        public bool CanDoubleClick { get; set; }

        /// <summary>
        /// 是否需要绘制到图像上
        /// </summary>
        public bool IsDrawOnImage { get; set; }

        /// <summary>
        /// 是否是答案区
        /// </summary>
        public bool IsRead { get; set; }
    }
}

using System.Windows.Forms;

namespace Spirit.Core.Control
{
    /// <summary>
    /// 鼠标移动状态
    /// </summary>
    public enum MouseMoveStatus
    {
        /// <summary>
        /// No mouse action is in progress.
        /// </summary>
        None,
        /// <summary>
        /// 绘制框体
        /// </summary>
        Drawing,
        /// <summary>
        /// 拖拽框体
        /// </summary>
        Dragging,
        /// <summary>
        /// 调整框体
        /// </summary>
        Adjusting,
    }

    /// <summary>
    /// 框体调整方向
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// Not on a resize handle.
        /// </summary>
        None,
        /// <summary>
        /// 北
        /// </summary>
        N,
        /// <summary>
        /// 南
        /// </summary>
        S,
        /// <summary>
        /// The remaining values follow the same pattern as N and S, naming the edge or corner that
        /// is dragged.
        /// </summary>
        W,
        E,
        NW,
        NE,
        SW,
        SE,
    }

    public enum PaintTabMode
    {
        Design,
        Distinguish
    }
}

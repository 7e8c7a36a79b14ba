/*
 * Holds drawable graphs keyed by each graph's Name and answers queries over them: filtering by
 * type, by the draw-on-image flag and by selection, and classifying a mouse position for the
 * editor. Every query scans Values afresh and returns a new array in dictionary enumeration order,
 * so results reflect the collection at the moment of the call.
 */
namespace Spirit.Core.Control
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// 可绘图对象集合
    /// </summary>
    public class GraphCollection : Dictionary<string, Graph>
    {
        /// <summary>
        /// 获取或者设置可绘图对象集合尺寸
        /// </summary>
        public Size Size { get; set; }

        /// <summary>
        /// 添加一个Graph对象
        /// </summary>
        /// <param name="graph">可绘图对象</param>
        public void Add(Graph graph)
        {
            // Name is the key, so adding a second graph with an existing name throws
            // ArgumentException from Dictionary.Add.
            this.Add(graph.Name, graph);
        }

        /// <summary>
        /// 移除一个Graph对象
        /// </summary>
        /// <param name="graph">可绘图对象</param>
        /// <returns>一个System.Boolean指示移除成功与否</returns>
        public bool Remove(Graph graph)
        {
            // Removes by name only, so whichever entry holds that name is removed, even if it is a
            // different object.
            return base.Remove(graph.Name);
        }

        /// <summary>
        /// 查询当前集合的指定类型成员并返回查询结果，不返回子集合的结果
        /// </summary>
        /// <param name="type">指定图形类型</param>
        /// <returns>返回指定类型的图形集合</returns>
        public Graph[] GetGraphsByType(string type)
        {
            return (from x in this.Values where x.Type == type select x).ToArray();
        }

        /// <summary>
        /// 查询当前集合中需要绘制到图像上的成员并返回查询结果
        /// </summary>
        /// <returns>返回需要绘制到图像上的图形集合</returns>
        public Graph[] GetIsDrawOnImage()
        {
            return (from x in this.Values where x.IsDrawOnImage select x).ToArray();
        }

        /// <summary>
        /// 查询当前集合被选中的项
        /// </summary>
        public Graph[] Selected
        {
            get
            {
                // Recomputed on every access, so code that reads Selected twice runs two scans and
                // can see different results if selection or membership changed in between.
                return (from x in this.Values where x.Selected select x).ToArray();
            }
        }

        /// <summary>
        /// 获取鼠标的当前状态
        /// </summary>
        /// <param name="e">鼠标事件参数</param>
        /// <param name="scale">缩放系数</param>
        /// <param name="status">输出时具体的状态</param>
        /// <returns>选中或者处于选择区域内的图形</returns>
        public Graph[] GetStatus(MouseEventArgs e, float scale, out MouseMoveStatus status)
        {
            // 查询已经被选中Graph是否有可以调整的状态
            var graphs = ((from x in this.Values where x.Selected && x.BlockContains(e.Location, scale) && x.Enable select x).ToArray());
            // Checks run in priority order: a selected, enabled graph whose adjustment block is
            // hit wins as Adjusting, even if the point also lies inside another graph's rectangle.
            if (graphs.Length > 0)
            {
                status = MouseMoveStatus.Adjusting;
                return graphs;
            }

            // 查询当前Graph是否处理移动状态
            graphs = (from x in this.Values
                      where x.ZoomRectangleF(scale).Contains(e.Location) && x.Enable
                      select x).ToArray();

            if (graphs.Length > 0)
            {
                status = MouseMoveStatus.Dragging;
                return graphs;
            }

            // 查询Graph处于绘画状态
            status = MouseMoveStatus.Drawing;
            // The Drawing case returns null rather than an empty array, so callers must check
            // before using the result.
            return null;
        }
    }
}

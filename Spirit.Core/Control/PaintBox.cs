/*
 * A WinForms picture box that shows a grayscale image at a zoom factor and lets the user draw,
 * select, drag, resize and nudge rectangular graphs over it. Mouse down asks the graph collection
 * which graphs are under the cursor and which mode applies (drawing, dragging or adjusting). Mouse
 * move then acts in that mode, and mouse up finishes it and clears the gesture state. Graph
 * rectangles are kept in unzoomed image units, and every hit test and screen drawing converts them
 * with ZoomScale. A scaled copy is displayed while OriginalImage keeps full size, so zooming,
 * correcting, saving and rotating rebuild the display from the original.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Emgu.CV;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;
using Spirit.Core.Recognition;

namespace Spirit.Core.Control
{
	/// <summary>
	/// 可绘图的画布控件
	/// </summary>
	public class PaintBox : PictureBox
	{
		//鼠标按下事件参数
		private MouseEventArgs mouseDownEventArgs;

		//鼠标实时状态
		private MouseMoveStatus mouseMoveStatus;

		//当前图形组
		private Graph[] currentGraphs;

		//当前方向
		private Direction currentDirection;

		/// <summary>
		/// The displayed image, already resized by ZoomScale; its Bitmap is what the base
		/// PictureBox paints.
		/// </summary>
		private Image<Gray, byte> image;

		/// <summary>
		/// The unscaled image that every zoom, correction and save resizes from, so repeated
		/// zooming never resamples an already resampled copy.
		/// </summary>
		private Image<Gray, byte> originalImage;

		private IContainer components;

		//初始化方块
		private RectangleF drawingGraph = RectangleF.Empty;

		//默认画笔
		private Pen defaultPen = new Pen(Color.Red, 1.5f) { DashStyle = DashStyle.Custom, DashPattern = new[] { 5f, 2f } };

		/// <summary>
		/// The bottom-right corner of the first hit graph, in unzoomed units, captured before a
		/// resize; together with startPoint it supplies the edge that stays fixed in
		/// OnMouseAdjusting.
		/// </summary>
		private PointF endPoint = PointF.Empty;

		/// <summary>
		/// The top-left corner of the first hit graph, in unzoomed units; InitMouseEvent resets it
		/// to Empty after each gesture.
		/// </summary>
		private PointF startPoint = PointF.Empty;

		//图形共享类,用于存储绘画的图形区域
		private GraphCollection graphs = new GraphCollection();

		//自定义图形集存储类
		private DrawParameterCollection graphTypes = new DrawParameterCollection();

		//构造函数
		public PaintBox()
		{
			// OnPaint redraws the image, the rubber band and every graph on each Invalidate during
			// a drag, so double buffering keeps these repeated repaints from flickering.
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			// Set explicitly because the DefaultValue attribute only informs the designer and does
			// not initialize the property.
			ZoomScale = 1;
			BorderStyle = BorderStyle.FixedSingle;
			// AutoSize makes the control take the size of the scaled bitmap, so mouse coordinates
			// are pixels of the zoomed image and are divided by ZoomScale to reach graph units.
			SizeMode = PictureBoxSizeMode.AutoSize;
			//初始化一些图形类型
			GraphTypes.Add("Line", Color.Magenta, 2f, new SolidBrush(Color.Magenta));
			// Each Add registers a type name that GraphType can select and CreateGraphByType can
			// instantiate; the registrations differ in pen, brush and the trailing boolean
			// arguments, whose meaning is set by DrawParameterCollection.Add.
			GraphTypes.Add("LocationImage", Color.Red, 2f, new SolidBrush(Color.Red));
			GraphTypes.Add("LocationPoint", Color.Red, 2f, new SolidBrush(Color.Red));
			GraphTypes.Add("A", Color.Red, 1f, new SolidBrush(Color.White), false, true);
			GraphTypes.Add("B", Color.Red, 1f, new SolidBrush(Color.White), false, true);
			GraphTypes.Add("NumberIn", Color.Red, 1f, new SolidBrush(Color.Red), false, true);
			GraphTypes.Add("NumberOut", Color.Red, 1f, new SolidBrush(Color.Red), false, true, true);
			GraphTypes.Add("ObjectIn", Color.Blue, 1f, new SolidBrush(Color.Blue), false, true);
			GraphTypes.Add("ObjectOut", Color.Blue, 1f, new SolidBrush(Color.Blue), false, true, true);
			GraphTypes.Add("ScoreIn", Color.Red, 1f, new SolidBrush(Color.Red), false, true);
			GraphTypes.Add("ScoreOut", Color.Red, 1f, new SolidBrush(Color.Red), false, true, true);
			GraphTypes.Add("Check", Color.Red, 1f, new SolidBrush(Color.Red), false, true);
			GraphTypes.Add("Black", Color.Black, 2f, new SolidBrush(Color.Black), true, false, false, true);
			GraphTypes.Add("White", Color.White, 2f, new SolidBrush(Color.White), true, false, false, true);
			GraphTypes.Add("Number", Color.Red, 1f, new SolidBrush(Color.Red), false, false, false, false, true);
			GraphTypes.Add("Object", Color.Blue, 1f, new SolidBrush(Color.Blue), false, false, true, false, true);
			GraphTypes.Add("Subject", Color.Blue, 1f, new SolidBrush(Color.Blue), false, false, true, false, true);
			GraphTypes.Add("Score", Color.Red, 1f, new SolidBrush(Color.Red), false, false, false, false, true);
			InitializeComponent();
		}

		/// <summary>
		/// 当前缩放值
		/// </summary>
		[DefaultValue(1)]
		public float ZoomScale { get; set; }

		/// <summary>
		/// 设置绘画类型
		/// </summary>
		public string GraphType { get; set; }

		/// <summary>
		/// 图形类集合
		/// </summary>
		[Browsable(false)]
		[TypeConverter(typeof(CollectionConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GraphCollection Graphs
		{
			// OnPaint, the mouse handlers and the public methods all read the field, so a
			// collection assigned here is used by all of them from the next event on.
			get { return graphs; }
			set { graphs = value; }
		}

		/// <summary>
		/// 图形类型集合
		/// </summary>
		[Browsable(false)]
		[TypeConverter(typeof(CollectionConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public DrawParameterCollection GraphTypes
		{
			// There is no setter, so the types registered in the constructor stay in this one
			// collection; callers can only add to it.
			get { return graphTypes; }
		}

		/// <summary>
		/// 图像
		/// </summary>
		[Localizable(false)]
		[Browsable(false)]
		public new Image<Gray, byte> Image
		{
			get { return image; }
			set
			{
				// Skips the assignment while the control is being torn down, so the base image is
				// not touched after disposal.
				if (!Disposing && !IsDisposed)
				{
					// The field is replaced first, then the old display bitmap is disposed; a new
					// bitmap is shown only when the value is not null.
					image = value;
					//如果原图不为空则释放
					if (base.Image != null)
						base.Image.Dispose();
					//如果传入图片不为空则将当前图片赋值为传入图片
					if (image != null)
						base.Image = image.Bitmap;
				}
			}
		}

		/// <summary>
		/// 原始图像
		/// </summary>
		[Localizable(false)]
		[Browsable(false)]
		public Image<Gray, byte> OriginalImage
		{
			// Callers that replace this image directly also change what ZoomIn, ZoomOut, InitSize,
			// Correct and Save resize from.
			get { return originalImage; }
			set { originalImage = value; }
		}

		#region 绘制事件

		/// <summary>
		/// 鼠标正在绘画时发生
		/// </summary>
		[Category("绘图事件"), Description("鼠标正在绘画时发生")]
		public event MouseEventHandler MouseDrawing;

		/// <summary>
		/// 鼠标正在拖拽时发生
		/// </summary>
		[Category("绘图事件"), Description("鼠标正在拖拽时发生")]
		public event MouseEventHandler MouseDragging;

		/// <summary>
		/// 鼠标绘画结束后发生
		/// </summary>
		[Category("绘图事件"), Description("鼠标绘画结束后发生")]
		public event MouseEventHandler MouseDrawed;

		/// <summary>
		/// 鼠标拖拽结束后发生
		/// </summary>
		[Category("绘图事件"), Description("鼠标拖拽结束后发生")]
		public event MouseEventHandler MouseDragged;

		/// <summary>
		/// 鼠标在无效区域内单击
		/// </summary>
		[Category("绘图事件"), Description("鼠标在无效区域内单击")]
		public event MouseEventHandler MouseInvalidClick;

		/// <summary>
		/// 鼠标在有效区域内单击
		/// </summary>
		[Category("绘图事件"), Description("鼠标在有效区域内单击")]
		public event MouseEventHandler MouseValidClick;

		/// <summary>
		/// 鼠标正在调整大小时发生
		/// </summary>
		[Category("绘图事件"), Description("鼠标正在调整大小时发生")]
		public event MouseEventHandler MouseAdjusting;

		/// <summary>
		/// 鼠标在调整大小结束后发生
		/// </summary>
		[Category("绘图事件"), Description("鼠标在调整大小结束后发生")]
		public event MouseEventHandler MouseAdjusted;

		/// <summary>
		/// 鼠标在无效区域内移动时发生
		/// </summary>
		[Category("绘图事件"), Description("鼠标在无效区域内移动时发生")]
		public event MouseEventHandler MouseInvalidMove;

		/// <summary>
		/// 鼠标在有效区域内移动时发生
		/// </summary>
		[Category("绘图事件"), Description("鼠标在有效区域内移动时发生")]
		public event MouseEventHandler MouseValidMove;

		/// <summary>
		/// 鼠标在有效区域内双击时发生
		/// </summary>
		[Category("绘图事件"), Description("鼠标在有效区域内双击时发生")]
		public event MouseEventHandler MouseValidDoubleClick;

		#endregion

		#region 重载控件绘制事件

		/// <summary>
		/// 在绘制控件时发生
		/// </summary>
		/// <param name="pe"></param>
		protected override void OnPaint(PaintEventArgs pe)
		{
			// Order matters: the base paints the bitmap first, then the dashed rubber band and the
			// graphs are drawn on top of it; an Empty drawingGraph gives a zero-size rectangle.
			base.OnPaint(pe);
			pe.Graphics.DrawRectangle(defaultPen, drawingGraph.X, drawingGraph.Y, drawingGraph.Width, drawingGraph.Height);
			foreach (IDraw graph in Graphs.Values)
			{
				// Each graph scales itself by ZoomScale, because its stored rectangle is in
				// unzoomed image units.
				graph.Draw(pe.Graphics, ZoomScale);
			}
		}

		/// <summary>
		/// 在鼠标按下时发生
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			//执行基类的方法
			base.OnMouseDown(e);
			//获取单击的图形
			mouseDownEventArgs = e;
			// The hit test sets both the graphs under the cursor and the gesture mode; that mode
			// decides what every following MouseMove and the MouseUp will do.
			currentGraphs = graphs.GetStatus(e, ZoomScale, out mouseMoveStatus);
			//边框状态为调整时执行
			if (mouseMoveStatus == MouseMoveStatus.Adjusting)
			{
				// Captures the fixed corners and the handle direction before the first move,
				// because OnMouseAdjusting depends on them.
				InitCursorStyleAndPoint(e);
			}
			//边框状态为拖拽时执行
			if (mouseMoveStatus == MouseMoveStatus.Dragging)
			{
				//设置鼠标显示样式为移动
				Cursor.Current = Cursors.SizeAll;

				//循环获取当前选中图形来设置偏移量
				foreach (Graph graph in currentGraphs)
				{
					// The grab offset is stored in unzoomed units. Example: cursor X 150 and
					// zoomed graph X 100 at scale 2 give OffsetX 25, so OnMouseDragging later puts
					// the graph at 160/2 − 25 = 55 when the cursor reaches 160, and the grabbed
					// point stays under the cursor.
					graph.OffsetX = (e.Location.X - graph.ZoomRectangleF(ZoomScale).X)/ZoomScale;
					graph.OffsetY = (e.Location.Y - graph.ZoomRectangleF(ZoomScale).Y)/ZoomScale;
				}

				//循环获取选中图形来设置偏移量
				foreach (Graph graph in graphs.Selected)
				{
					// Selected graphs get offsets from the same press point, so the whole
					// selection moves together with the graph under the cursor.
					graph.OffsetX = (e.Location.X - graph.ZoomRectangleF(ZoomScale).X)/ZoomScale;
					graph.OffsetY = (e.Location.Y - graph.ZoomRectangleF(ZoomScale).Y)/ZoomScale;
				}
			}
		}

		/// <summary>
		/// 在鼠标移动时发生
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			//执行基类方法
			base.OnMouseMove(e);
			//鼠标为单击左键
			if (e.Button == MouseButtons.Left)
			{
				//按照鼠标边框状态进行分类
				switch (mouseMoveStatus)
				{
					//当状态为绘制时执行绘制
					case MouseMoveStatus.Drawing:
						// With the left button held, the mode fixed at mouse down is used; the hit
						// test is not repeated during the drag.
						OnMouseDrawing(e);
						break;
					//当状态为拖拽时执行拖拽
					case MouseMoveStatus.Dragging:
						OnMouseDragging(e);
						break;
					//当状态为调整时执行调整
					case MouseMoveStatus.Adjusting:
						OnMouseAdjusting(e);
						// Without a button, the hover hit test below writes into a local status,
						// so mouseMoveStatus keeps its reset value, but currentGraphs is
						// overwritten on every move.
						break;
				}
			}
				//鼠标没有按下左键时
			else
			{
				//设置当前状态
				MouseMoveStatus status;
				//将获取出来的图像列表赋值给当前图像列表
				currentGraphs = graphs.GetStatus(e, ZoomScale, out status);
				//当前图像列表不为空
				if (currentGraphs != null)
					//执行有效移动
					OnMouseValidMove(e);
				else
					//执行无效移动
					OnMouseInvalidMove(e);
			}
		}

		/// <summary>
		/// 在鼠标左键释放时发生
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			// The gesture state is cleared after any button is released, not only the left one, so
			// the next press always starts from a clean state.
			base.OnMouseUp(e);
			if (e.Button == MouseButtons.Left)
			{
				//判断鼠标边框的状态
				switch (mouseMoveStatus)
				{
					//当鼠标边框状态为None时的执行
					case MouseMoveStatus.None:
						break;

					//当鼠标边框状态为绘画时执行
					case MouseMoveStatus.Drawing:
						OnMouseDrawed(e);
						break;

					//当鼠标边框状态为拖拽时执行
					case MouseMoveStatus.Dragging:
						OnMouseDragged(e);
						break;

					//当鼠标边框状态为调整时执行
					case MouseMoveStatus.Adjusting:
						OnMouseAdjusted(e);
						break;

					//当鼠标边框状态不合法时执行
					default:
						// Reached only by a value outside the four handled states.
						throw new ArgumentOutOfRangeException();
				}
			}

			//初始化鼠标事件
			InitMouseEvent();
		}

		/// <summary>
		/// 在鼠标单击时发生
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseClick(MouseEventArgs e)
		{
			// The click counts only if it lands close to the press. The box is 4×4 from press − 2,
			// and Contains includes the left edge and excludes the right, so a press at (10,10)
			// accepts X 8 to 11; releasing at X 12 ignores the click.
			base.OnMouseClick(e);
			//保证当前点与鼠标按下的点距离很近
			if (!new Rectangle(mouseDownEventArgs.X - 2, mouseDownEventArgs.Y - 2, 4, 4).Contains(e.Location))
				return;
			//将获取出来的图像列表赋值给当前图像列表
			currentGraphs = graphs.GetStatus(e, ZoomScale, out mouseMoveStatus);

			//当前图像列表不为空执行单击有效区域内
			if (currentGraphs != null)
				OnMouseValidClick(e);

			//当前图像列表为空时执行单击无效区域内
			else
				OnMouseInvalidClick(e);
			//初始化鼠标事件
			InitMouseEvent();
		}

		/// <summary>
		/// 重写鼠标双击
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			// A double click is tested directly against graphs that allow it, using their zoomed
			// rectangles, instead of going through GetStatus.
			base.OnMouseDoubleClick(e);
			//获取可以在当前鼠标双击位置的图元
			currentGraphs =
				graphs.Values.Where(x => x.CanDoubleClick && x.ZoomRectangleF(ZoomScale).Contains(e.Location)).ToArray();
			// ToArray never returns null, so an empty result is detected by its length.
			if (currentGraphs.Length > 0)
				OnMouseValidDoubleClick(e);
		}

		#endregion

		#region 重载事件触发器

		/// <summary>
		/// 鼠标绘画事件触发器
		/// </summary>
		/// <param name="e"></param>
		protected void OnMouseDrawing(MouseEventArgs e)
		{
			//设置绘画框的大小
			drawingGraph = new RectangleF(mouseDownEventArgs.X, mouseDownEventArgs.Y, e.X - mouseDownEventArgs.X,
				e.Y - mouseDownEventArgs.Y);
			//当绘画框为空或为负时不保留绘画框，不做任何操作
			if (drawingGraph.IsEmpty || drawingGraph.X < 0 || drawingGraph.Y < 0 || drawingGraph.Width < 0 ||
			    drawingGraph.Height < 0)
			{
				// The band runs from the press point to the cursor, so dragging up or left gives a
				// negative size and clears it. Example: press (50,50) and move to (40,60) gives
				// width −10, so no band is drawn or kept.
				drawingGraph = RectangleF.Empty;
				Invalidate();
				return;
			}
			//当MouseDrawing不为空时执行事件
			if (MouseDrawing != null)
				MouseDrawing(this, e);
			//重绘绘画框
			Invalidate();
		}

		/// <summary>
		/// 鼠标拖动事件触发器
		/// </summary>
		/// <param name="e"></param>
		protected void OnMouseDragging(MouseEventArgs e)
		{
			//设置鼠标显示样式为移动
			Cursor.Current = Cursors.SizeAll;
			//获取当前状态对象本身的绘制区域
			foreach (Graph graph in currentGraphs)
			{
				// Width and height are kept; only the location follows the cursor minus the offset
				// stored at mouse down, converted to unzoomed units.
				float width = graph.Width;
				float height = graph.Height;
				float x = e.Location.X/ZoomScale - graph.OffsetX;
				float y = e.Location.Y/ZoomScale - graph.OffsetY;
				// Graphs that are both under the cursor and selected are moved twice to the same
				// place, which gives the same result.
				graph.RectangleF = new RectangleF(x, y, width, height);
			}
			//获取当前状态选中对象的绘制区域
			foreach (Graph graph in graphs.Selected)
			{
				float width = graph.Width;
				float height = graph.Height;
				float x = e.Location.X/ZoomScale - graph.OffsetX;
				float y = e.Location.Y/ZoomScale - graph.OffsetY;
				graph.RectangleF = new RectangleF(x, y, width, height);
			}

			//当MouseDragging不为空是执行该事件
			if (MouseDragging != null)
				MouseDragging(currentGraphs, e);

			//重绘绘画框
			Invalidate();
		}

		/// <summary>
		/// 鼠标绘画后事件触发器
		/// </summary>
		/// <param name="e"></param>
		protected void OnMouseDrawed(MouseEventArgs e)
		{
			//如图形类型不为空时执行图形绘制
			if (!string.IsNullOrEmpty(GraphType))
			{
				//绘画框为空时不添加图形
				if (drawingGraph.IsEmpty)
					return;
				// The new graph comes from the registered type named by GraphType; the band is in
				// screen pixels and is divided by ZoomScale. Example: a 200×100 band at scale 2 is
				// stored as 100×50.
				Graph graph = graphTypes.CreateGraphByType(GraphType);
				graph.RectangleF = new RectangleF(drawingGraph.X/ZoomScale, drawingGraph.Y/ZoomScale,
					drawingGraph.Width/ZoomScale, drawingGraph.Height/ZoomScale);
				// Only after the graph is added to the collection is MouseDrawed raised, with the
				// graph as the sender.
				graphs.Add(graph);
				//当MouseDrawed不为空时执行该事件
				if (MouseDrawed != null)
					MouseDrawed(graph, e);
			}
			//如图像类型为空时执行判断是否图像在选中区域内
			else
			{
				// With no GraphType, the drag works as a selection band: only graphs whose zoomed
				// rectangle lies wholly inside it are selected, and earlier selections remain
				// selected.
				foreach (Graph graph in graphs.Values.Where(x => drawingGraph.Contains(x.ZoomRectangleF(ZoomScale)))
					.ToArray())
					graph.Selected = true;
			}
			//设置预绘制区域
			drawingGraph = RectangleF.Empty;
			//重绘绘画框
			Invalidate();
		}

		/// <summary>
		/// 鼠标拖拽后事件触发器
		/// </summary>
		/// <param name="e"></param>
		protected void OnMouseDragged(MouseEventArgs e)
		{
			//当MouseDragged不为空时触发
			if (MouseDragged != null)
				MouseDragged(currentGraphs, e);
		}

		/// <summary>
		/// 鼠标无效点击事件触发器
		/// </summary>
		/// <param name="e"></param>
		protected void OnMouseInvalidClick(MouseEventArgs e)
		{
			//取消所有选中图形
			foreach (Graph graph in graphs.Selected)
				graph.Selected = false;

			//当MouseInvalidClick不为空时触发
			if (MouseInvalidClick != null)
				MouseInvalidClick(this, e);
			//重绘绘画框
			Invalidate();
		}

		/// <summary>
		/// 鼠标有效点击事件触发器
		/// </summary>
		/// <param name="e"></param>
		protected void OnMouseValidClick(MouseEventArgs e)
		{
			//设置鼠标样式为移动样式
			Cursor.Current = Cursors.SizeAll;
			//循环获取当前状态选中图形对象
			foreach (Graph graph in currentGraphs)
				graph.Selected = true;
			//当MouseValidClick不为空时执行该事件
			if (MouseValidClick != null)
				MouseValidClick(currentGraphs, e);
			//重绘绘画区域
			Invalidate();
		}

		/// <summary>
		/// 鼠标调整大小事件触发器
		/// </summary>
		/// <param name="e"></param>
		protected void OnMouseAdjusting(MouseEventArgs e)
		{
			//如果当前数组不为空时，并且数量大于0
			if (currentGraphs != null && currentGraphs.Length > 0)
			{
				//获取第一个图形对象
				Graph graph = currentGraphs[0];
				// Only the first hit graph is resized, and the corner or edge opposite the dragged
				// handle stays fixed. Example: a graph at (10,10) sized 20×20 has endPoint
				// (30,30); NW with the cursor at (16,12) at scale 2 gives (8,6), so the result is
				// (8,6,22,24). A cursor past the opposite corner gives a flipped but still
				// positive rectangle, because of the Min/Max in GetNewRectangleF.
				if (currentDirection == Direction.NW)
					graph.RectangleF = GetNewRectangleF(new PointF(e.X/ZoomScale, e.Y/ZoomScale), endPoint);
				// Passing the graph width picks the branch that keeps X and width and only
				// recomputes the vertical span.
				if (currentDirection == Direction.N)
					graph.RectangleF = GetNewRectangleF(new PointF(startPoint.X, e.Y/ZoomScale), endPoint, graph.Width);
				if (currentDirection == Direction.NE)
					graph.RectangleF = GetNewRectangleF(new PointF(startPoint.X, e.Y/ZoomScale),
						new PointF(e.X/ZoomScale, endPoint.Y));
				// Passing the graph height picks the branch that keeps Y and height, so only the X
				// value of the cursor point is used.
				if (currentDirection == Direction.E)
					graph.RectangleF = GetNewRectangleF(startPoint, new PointF(e.X/ZoomScale, e.Y), height: graph.Height);
				if (currentDirection == Direction.SE)
					graph.RectangleF = GetNewRectangleF(startPoint, new PointF(e.X/ZoomScale, e.Y/ZoomScale));
				if (currentDirection == Direction.S)
					graph.RectangleF = GetNewRectangleF(startPoint, new PointF(endPoint.X, e.Y/ZoomScale), graph.Width);
				if (currentDirection == Direction.SW)
					graph.RectangleF = GetNewRectangleF(new PointF(e.X/ZoomScale, startPoint.Y),
						new PointF(endPoint.X, e.Y/ZoomScale));
				// The fixed side is the right edge through endPoint; the top comes from graph.Y,
				// so dragging the west edge changes only X and width.
				if (currentDirection == Direction.W)
					graph.RectangleF = GetNewRectangleF(new PointF(e.X/ZoomScale, graph.Y), endPoint);
			}
			//当MouseAdjusting不为空时执行事件
			if (MouseAdjusting != null)
				MouseAdjusting(currentGraphs, e);
			//重绘绘画区域
			Invalidate();
		}

		/// <summary>
		/// 鼠标调整大小后事件触发器
		/// </summary>
		/// <param name="e"></param>
		protected void OnMouseAdjusted(MouseEventArgs e)
		{
			//当MouseAdjusted不为空时执行事件
			if (MouseAdjusted != null)
				MouseAdjusted(currentGraphs, e);
		}

		/// <summary>
		/// 鼠标在无效区域内移动触发器
		/// </summary>
		/// <param name="e"></param>
		protected void OnMouseInvalidMove(MouseEventArgs e)
		{
			//当MouseInvalidMove不为空时执行事件
			if (MouseInvalidMove != null)
				MouseInvalidMove(this, e);
		}

		/// <summary>
		/// 鼠标在有效区域内移动触发器
		/// </summary>
		/// <param name="e"></param>
		protected void OnMouseValidMove(MouseEventArgs e)
		{
			//设置鼠标样式为拖动样式
			Cursor.Current = Cursors.SizeAll;
			//初始化当前样式和点
			InitCursorStyleAndPoint(e);
			//当MouseValidMove不为空时执行事件
			if (MouseValidMove != null)
				MouseValidMove(currentGraphs, e);
		}

		/// <summary>
		/// 鼠标有效区域内双击触发器
		/// </summary>
		/// <param name="e"></param>
		protected void OnMouseValidDoubleClick(MouseEventArgs e)
		{
			//当MouseValidDoubleClick不为空时执行方法
			if (MouseValidDoubleClick != null)
				MouseValidDoubleClick(currentGraphs, e);
			//初始化鼠标事件
			InitMouseEvent();
		}

		#endregion

		#region 私有方法

		/// <summary>
		/// 初始化鼠标事件状态
		/// </summary>
		private void InitMouseEvent()
		{
			//将鼠标单击的事件参数设置为空
			mouseDownEventArgs = null;
			//将当前的图形列表设置为空
			currentGraphs = null;
			//将移动状态设置成None
			mouseMoveStatus = MouseMoveStatus.None;
			//将当前方向设置成None
			currentDirection = Direction.None;
			//将结束点设置成空
			endPoint = PointF.Empty;
			//将开始点设置空
			startPoint = PointF.Empty;
		}

		/// <summary>
		/// 初始化当前样式和点
		/// </summary>
		/// <param name="e"></param>
		private void InitCursorStyleAndPoint(MouseEventArgs e)
		{
			//当前图形列表不为空
			if (currentGraphs != null)
			{
				//获取图形列表的第一个图元
				Graph graph = currentGraphs[0];
				//将结束点赋值为当前图形的X坐标+宽 ，当前图形的Y坐标+高
				endPoint = new PointF(graph.X + graph.Width, graph.Y + graph.Height);
				//将开始点赋值为当前图形的X坐标 ，当前图形的Y坐标
				startPoint = new PointF(graph.X, graph.Y);
				//当前图元被选中
				if (graph.Selected)
				{
					// The resize direction is computed only for a graph that is already selected,
					// so an unselected graph can be dragged but not resized.
					currentDirection = graph.GetBlockDirection(e.Location, ZoomScale);
					//当前方向为西北或者东南时
					if (currentDirection == Direction.NW || currentDirection == Direction.SE)
						Cursor.Current = Cursors.SizeNWSE;
					//当前方向为北或者南方向时
					if (currentDirection == Direction.N || currentDirection == Direction.S)
						Cursor.Current = Cursors.SizeNS;
					//当前方向为西或者东时
					if (currentDirection == Direction.W || currentDirection == Direction.E)
						Cursor.Current = Cursors.SizeWE;
					//当前方向为东北或者西南时
					if (currentDirection == Direction.NE || currentDirection == Direction.SW)
						Cursor.Current = Cursors.SizeNESW;
				}
			}
		}

		/// <summary>
		/// 获取新矩形的方法
		/// </summary>
		/// <param name="startPoint">开始坐标</param>
		/// <param name="endPoint">结束坐标</param>
		/// <param name="width">宽度</param>
		/// <param name="height">高度</param>
		/// <returns></returns>
		private RectangleF GetNewRectangleF(PointF startPoint, PointF endPoint, float width = 0, float height = 0)
		{
			//如果宽度和高度都为0
			if (width == 0 && height == 0)
			{
				//左上角
				var locationPoint = new PointF(Math.Min(startPoint.X, endPoint.X), Math.Min(startPoint.Y, endPoint.Y));
				//右下角
				var bottomRightPoint = new PointF(Math.Max(startPoint.X, endPoint.X), Math.Max(startPoint.Y, endPoint.Y));
				//长宽尺寸
				var sizeF = new SizeF(bottomRightPoint.X - locationPoint.X, bottomRightPoint.Y - locationPoint.Y);
				// With no fixed size, the two points are sorted with Min and Max into a top-left
				// corner and a size, so any pair of opposite corners gives a non-negative
				// rectangle. Example: (30,30) and (8,6) give (8,6,22,24).
				return new RectangleF(locationPoint, sizeF);
			}
			//如果宽度不是0
			if (width != 0)
			{
				//左上角
				var locationPoint = new PointF(startPoint.X, Math.Min(startPoint.Y, endPoint.Y));
				//右下角
				var bottomRightPoint = new PointF(startPoint.X, Math.Max(startPoint.Y, endPoint.Y));
				//长宽尺寸
				var sizeF = new SizeF(width, bottomRightPoint.Y - locationPoint.Y);
				// The width is fixed, the left edge comes from startPoint.X, and the vertical span
				// is sorted with Min and Max.
				return new RectangleF(locationPoint, sizeF);
			}
			//如果高度不是0
			if (height != 0)
			{
				//左上角
				var locationPoint = new PointF(Math.Min(startPoint.X, endPoint.X), startPoint.Y);
				//右下角
				var bottomRightPoint = new PointF(Math.Max(startPoint.X, endPoint.X), startPoint.Y);
				//长宽尺寸
				var sizeF = new SizeF(bottomRightPoint.X - locationPoint.X, height);
				// The height is fixed, the top edge comes from startPoint.Y, and the horizontal
				// span is sorted.
				return new RectangleF(locationPoint, sizeF);
			}
			return new RectangleF(0, 0, 0, 0);
		}

		private void InitializeComponent()
		{
			((ISupportInitialize)this).BeginInit();
			SuspendLayout();
			((ISupportInitialize)this).EndInit();
			ResumeLayout(false);
		}

		#endregion

		#region 公开方法

		/// <summary>
		/// 矫正图片
		/// </summary>
		/// <param name="graph"></param>
		public void Correct(Graph graph = null)
		{
			// With no argument, the first graph of type "Line" is used; if there is none, the
			// image is not corrected but is still resized for display below.
			if (graph == null)
			{
				var graphs = this.graphs.GetGraphsByType("Line");
				if (graphs.Length > 0)
				{
					graph = this.graphs.GetGraphsByType("Line")[0];
				}
			}
			// Correction is applied to originalImage, and the display is rebuilt from it at the
			// current zoom.
			if (graph != null)
				ImageProcess.CorrectImage(originalImage, graph, 150, 20);
			//矫正后，生成新图像
			Image = originalImage.Resize(ZoomScale, Inter.Cubic);
		}

		/// <summary>
		/// 加载图片
		/// </summary>
		/// <param name="image"></param>
		public void LoadImage(Image<Gray, byte> image)
		{
			// The graphs are cleared and the scale is reset before the image changes, so no old
			// graph or zoom factor applies to the new picture.
			Graphs.Clear();
			ZoomScale = 1;
			Image = image;
			// The original is a clone, so later drawing on it in Save does not alter the instance
			// shown on screen.
			OriginalImage = image.Clone();
			// The graph collection is given the unscaled image size.
			Graphs.Size = image.Size;
		}

		/// <summary>
		/// 放大图片
		/// </summary>
		public void ZoomIn()
		{
			//当缩放量小于2并且当前图片不为空时执行缩放
			if (ZoomScale < 2 && Image != null)
			{
				// The limit is checked before the step, so the last step can reach about 2 or
				// slightly beyond; each step resizes from the original.
				ZoomScale += 0.1f;
				Image = originalImage.Resize(ZoomScale, Inter.Cubic);
			}
		}

		/// <summary>
		/// 缩小图片
		/// </summary>
		public void ZoomOut()
		{
			//当缩放量大于0.2并且当前图片不为空时进行缩放
			if ((ZoomScale > 0.2) && Image != null)
			{
				// The check comes before the decrement, so starting just above 0.2 the scale ends
				// near 0.1.
				ZoomScale -= 0.1f;
				Image = originalImage.Resize(ZoomScale, Inter.Cubic);
			}
		}

		/// <summary>
		/// 重置图片大小
		/// </summary>
		public void InitSize()
		{
			//当图片不为空时进行初始化操作
			if (Image != null)
			{
				// Resets to the original size; this does nothing when no image is shown.
				ZoomScale = 1;
				Image = originalImage.Resize(ZoomScale, Inter.Cubic);
			}
		}

		/// <summary>
		/// 利用方向键键盘调整图像大小
		/// </summary>
		/// <param name="e"></param>
		public void KeyAdjusting(KeyEventArgs e)
		{
			//当前按键为上方向键，选择图像集 按1个单位上移
			if (e.KeyCode == Keys.Up)
			{
				// Moves happen in unzoomed units, so one key press shifts a graph by ZoomScale
				// screen pixels. Several keys are tested independently, but a KeyEventArgs carries
				// one KeyCode.
				foreach (Graph graph in Graphs.Selected)
				{
					graph.RectangleF = new RectangleF(graph.X, graph.Y - 1, graph.Width, graph.Height);
				}
				//重绘绘画区域
				Invalidate();
			}
			//当前按键为下方向键，选择图像集 按1个单位下移
			if (e.KeyCode == Keys.Down)
			{
				foreach (Graph graph in Graphs.Selected)
				{
					graph.RectangleF = new RectangleF(graph.X, graph.Y + 1, graph.Width, graph.Height);
				}
				//重绘绘画区域
				Invalidate();
			}
			//当前按键为左方向键，选择图像集 按1个单位左移
			if (e.KeyCode == Keys.Left)
			{
				foreach (Graph graph in Graphs.Selected)
				{
					graph.RectangleF = new RectangleF(graph.X - 1, graph.Y, graph.Width, graph.Height);
				}
				//重绘绘画区域
				Invalidate();
			}
			//当前按键为右方向键，选择图像集 按1个单位右移
			if (e.KeyCode == Keys.Right)
			{
				foreach (Graph graph in Graphs.Selected)
				{
					graph.RectangleF = new RectangleF(graph.X + 1, graph.Y, graph.Width, graph.Height);
				}
				//重绘绘画区域
				Invalidate();
			}
			//当前按键为加号，选择图像集 宽度和高度增加1个单位
			if (e.KeyCode == Keys.Add || e.KeyCode == Keys.Oemplus)
			{
				foreach (Graph graph in Graphs.Selected)
				{
					// The origin moves back by half a unit while the size grows by one, so the
					// rectangle grows about its centre. Example: (10,10,20,20) becomes
					// (9.5,9.5,21,21).
					graph.RectangleF = new RectangleF(graph.X - 0.5f, graph.Y - 0.5f, graph.Width + 1, graph.Height + 1);
				}
				//重绘绘画区域
				Invalidate();
			}
			//当前按键为减号，选择图像集 宽度和高度减少1个单位
			if (e.KeyCode == Keys.Subtract || e.KeyCode == Keys.OemMinus)
			{
				foreach (Graph graph in Graphs.Selected)
				{
					// The reverse of the plus key: it shrinks about the centre by moving the
					// origin forward half a unit.
					graph.RectangleF = new RectangleF(graph.X + 0.5f, graph.Y + 0.5f, graph.Width - 1, graph.Height - 1);
				}
				//重绘绘画区域
				Invalidate();
			}
		}

		/// <summary>
		/// 保存图像
		/// </summary>
		public void Save()
		{
			// Only the graphs the collection reports for drawing onto the image are considered; of
			// those, only the filled ones are burned in.
			var graphs = this.graphs.GetIsDrawOnImage();
			if (graphs.Length > 0)
			{
				foreach (
					var graph in graphs.Where(x => x.Fill))
				{
					// Thickness −1 fills the rectangle; black graphs paint 0 and all others 255.
					// The graph is removed because its shape is now part of the original image.
					originalImage.Draw(graph.Rectangle, new Gray(graph.Color == Color.Black ? 0 : 255), -1);
					this.graphs.Remove(graph);
				}
				// The display is rebuilt from the original image at the current ZoomScale.
				Image = originalImage.Resize(ZoomScale, Inter.Cubic);
				// Repaints so the removed overlays disappear and the updated image is shown.
				Invalidate();
			}
		}

		/// <summary>
		/// 图像翻转
		/// </summary>
		public void RotateFlip180()
		{
			// The displayed bitmap is rotated in place and wrapped in a new image, which is
			// assigned through the Image setter.
			var bitmap = Image.Bitmap;
			//当前图像矩阵倒置
			bitmap.RotateFlip(RotateFlipType.Rotate180FlipNone);
			Image = new Image<Gray, byte>(bitmap);
			// The original is rotated as well, so later zooms keep the new orientation; the graph
			// rectangles are not rotated.
			var originalBitmap = OriginalImage.Bitmap;
			//原始图像矩阵倒置
			originalBitmap.RotateFlip(RotateFlipType.Rotate180FlipNone);
			originalImage = new Image<Gray, byte>(originalBitmap);
		}

		#endregion
	}
}

/*
 * A rectangle mark kept in unscaled coordinates that draws itself at a zoom factor. It is either
 * filled with its brush or outlined with a pen, with an optional red dot at Flag and eight black
 * resize handles when selected and enabled. ZoomRectangleF scales the stored RectangleF. ZoomBlock
 * builds the handle squares from that scaled rectangle, and BlockContains and GetBlockDirection
 * test a point against those same squares, so the point must be in scaled space. Properties marked
 * JsonIgnore, such as the derived bounds, selection and offsets, stay out of JSON output.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace Spirit.Core.Control
{
    public class Graph : IDraw
    {
        /// <summary>
        /// An unscaled point marked by a small red square in Draw. The default PointF.Empty means
        /// no flag, so a flag at the origin is never drawn.
        /// </summary>
        [JsonIgnore]
        public PointF Flag
        {
            get => flag;
            set => flag = value;
        }
        /// <summary>
        /// 测量对象RectangleF
        /// </summary>
        public RectangleF RectangleF { get; set; }
        /// <summary>
        /// 测量对象Rectangle
        /// </summary>
        [JsonIgnore]
        public Rectangle Rectangle { get => Rectangle.Round(RectangleF); }

        /// <summary>
        /// 测量对象 X坐标
        /// </summary>
        [JsonIgnore]
        public float X { get => RectangleF.X; }

        /// <summary>
        /// 测量对象 Y坐标
        /// </summary>
        [JsonIgnore]
        public float Y { get => RectangleF.Y; }

        /// <summary>
        /// 测量对象 Width
        /// </summary>
        [JsonIgnore]
        public float Width { get => RectangleF.Width; }

        /// <summary>
        /// 测量对象 Height
        /// </summary>
        [JsonIgnore]
        public float Height { get => RectangleF.Height; }

        /// <summary>
        /// 面积
        /// </summary>
        public float Square { get; set; }


        /// <summary>
        /// 标记名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 是否可见
        /// </summary>
        [DefaultValue(true)]
        public bool Enable
        {
            get => enable;
            set => enable = value;
        }

        /// <summary>
        /// 标记是否是选中状态
        /// </summary>
        [DefaultValue(false)]
        [JsonIgnore]
        public bool Selected { get; set; }

        /// <summary>
        /// 标记是否是实心
        /// </summary>
        [DefaultValue(typeof(Color), "Red")]
        public bool Fill { get; set; }

        /// <summary>
        /// 标记是否是直接在图片上绘制
        /// </summary>
        public bool IsDrawOnImage { get; set; }

        /// <summary>
        /// 标记是否能调整大小
        /// </summary>
        [DefaultValue(false)]
        public bool AutoResizeable { get; set; }

        /// <summary>
        /// 标记类型
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// RectangleF锚点，用于调节RectangleF位置
        /// </summary>
        public PointF Anchor { get; set; }

        /// <summary>
        /// 标记说明
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// 标记是否能进行双击弹出窗体操作
        /// </summary>
        [DefaultValue(false)]
        public bool CanDoubleClick { get; set; }

        /// <summary>
        /// IsRead is left out of JSON, so a graph read back from JSON has it false.
        /// </summary>
        [JsonIgnore]
        public bool IsRead { get; set; }


        /// <summary>
        /// 设置区域的X移动偏移
        /// </summary>
        [JsonIgnore]
        public float OffsetX { get; set; }

        /// <summary>
        /// 设置区域的Y移动偏移
        /// </summary>
        [JsonIgnore]
        public float OffsetY { get; set; }

        [JsonIgnore]
        public string ImageBase64 { get; set; }

        /// <summary>
        /// Info has no JsonIgnore, so any object put here is written into the graph's JSON.
        /// </summary>
        public object Info { get; set; }

        private StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
        private Font font = new Font("Helvetica", 10F, FontStyle.Regular);

        /// <summary>
        /// 标记颜色
        /// </summary>
        public Color Color { get; set; }

        /// <summary>
        /// 标记画刷宽度
        /// </summary>
        public float BorderWidth { get; set; }

        /// <summary>
        /// 标记画刷
        /// </summary>
        public SolidBrush Brush { get; set; }

        private PointF flag = PointF.Empty;
        /// <summary>
        /// The field starts true, matching the DefaultValue(true) on Enable, so new graphs count as
        /// visible.
        /// </summary>
        private bool enable = true;

        /// <summary>
        /// 绘画采用进行绘画
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="scale"></param>
        public void Draw(Graphics graphics, float scale)
        {
            // The pen is created on every draw and disposed at its end.
            Pen pen = new Pen(Color, BorderWidth);
            // Everything below is drawn in scaled coordinates; only Flag is scaled separately.
            RectangleF rect = ZoomRectangleF(scale);
            // A filled graph uses Brush and never the pen, so Brush must be set for Fill to draw.
            if (Fill)
            {
                graphics.FillRectangle(Brush, rect);
            }
            else
            {
                graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            }
            if (Flag != PointF.Empty)
            {
                // The dot's position is scaled but its size is not. With Flag (10,20) and scale 2,
                // the square is 4 by 4 at (18,38), centred on (20,40).
                graphics.FillRectangle(Brushes.Red, new RectangleF(Flag.X * scale - 2, Flag.Y * scale - 2, 4, 4));
            }
            // Handles need both Selected and Enable, so a selected graph with Enable false shows
            // no handles.
            if (Selected && Enable)
            {
                graphics.FillRectangles(Brushes.Black, ZoomBlock(scale));
            }
            pen.Dispose();
        }
        /// <summary>
        /// Each handle is an 8 by 8 square centred on a corner or edge midpoint, listed clockwise
        /// from NW. GetBlockDirection maps array positions to directions, so this order must not
        /// change. For rect (10,10,20,40) at scale 1, the E handle sits at (26,26), centred on
        /// (30,30).
        /// </summary>
        private RectangleF[] ZoomBlock(float scale = 1)
        {
            /**
             *  NW  N  NE
             *  W      E
             *  SW  S  SE
             */
            RectangleF rect = ZoomRectangleF(scale);
            return new RectangleF[]{
                new RectangleF(rect.X-4, rect.Y-4, 8, 8),//NW
                new RectangleF(rect.X-4+rect.Width/2, rect.Y-4, 8, 8),//N
                new RectangleF(rect.X-4+rect.Width, rect.Y-4, 8, 8),//NE
            
                new RectangleF(rect.X-4+rect.Width, rect.Y-4+rect.Height/2, 8, 8),//E
                new RectangleF(rect.X-4+rect.Width, rect.Y-4+rect.Height, 8, 8),//SE
                    
                new RectangleF(rect.X-4+rect.Width/2, rect.Y-4+rect.Height, 8, 8),//S
                new RectangleF(rect.X-4, rect.Y-4+rect.Height, 8, 8),//SW
                new RectangleF(rect.X-4, rect.Y-4+rect.Height/2, 8, 8),//W
            };
        }
        /// <summary>
        /// Scales position and size alike; with X 5, Width 10 and scale 1.5, the result has X 7.5
        /// and Width 15.
        /// </summary>
        public RectangleF ZoomRectangleF(float scale = 1)
        {
            return new RectangleF()
            {
                X = X * scale,
                Y = Y * scale,
                Width = Width * scale,
                Height = Height * scale,
            };
        }
        /// <summary>
        /// True when the point lies in any of the eight handle squares at this scale.
        /// </summary>
        public bool BlockContains(PointF point, float scale)
        {
            return ZoomBlock(scale).Where(x => x.Contains(point)).Count() > 0;
        }
        /// <summary>
        /// 获取点位于调整块的哪个方向
        /// </summary>
        /// <param name="point"></param>
        /// <param name="scale"></param>
        /// <returns></returns>
        public Direction GetBlockDirection(PointF point, float scale)
        {
            var blocks = ZoomBlock(scale);
            // The first match in array order wins. In a rectangle narrower than 8, NW and N
            // overlap, and a point in both gives NW.
            for (int i = 0; i < blocks.Length; i++)
            {
                if (blocks[i].Contains(point))
                {
                    switch (i)
                    {
                        case 0:
                            return Direction.NW;
                        case 1:
                            return Direction.N;
                        case 2:
                            return Direction.NE;
                        case 3:
                            return Direction.E;
                        case 4:
                            return Direction.SE;
                        case 5:
                            return Direction.S;
                        case 6:
                            return Direction.SW;
                        case 7:
                            return Direction.W;

                    }
                }
            }
            // None is returned when the point is in no handle.
            return Direction.None;
        }
    }
}

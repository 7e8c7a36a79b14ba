using System;
using System.Collections.Generic;
using System.Drawing;

namespace Spirit.Core.Control
{
    /// <summary>
    /// Preset marker styles keyed by type name; each type may be added only once.
    /// </summary>
    public class DrawParameterCollection : Dictionary<string, DrawParameter>
    {


        public void Add(string type, Color color, float width, SolidBrush brush, bool fill = false, bool autoResizeable = false, bool canDoubleClick = false, bool isDrawOnImage = false, bool isRead = false)
        {
            DrawParameter temp = new DrawParameter();
            temp.Type = type;
            temp.Color = color;
            temp.Brush = brush;
            temp.Width = width;
            temp.Fill = fill;
            temp.AutoResizeable = autoResizeable;
            temp.CanDoubleClick = canDoubleClick;
            temp.IsDrawOnImage = isDrawOnImage;
            temp.IsRead = isRead;
            // Dictionary.Add throws on a duplicate type name.
            this.Add(temp.Type, temp);
        }
        /// <summary>
        /// 通过类型创建对应的GraghType(默认参数)
        /// </summary>
        /// <returns></returns>
        public Graph CreateGraphByType(string name)
        {
            // An unknown name throws KeyNotFoundException.
            var temp = this[name];
            Graph graph = new Graph()
            {
                Color = temp.Color,
                Brush = temp.Brush,
                BorderWidth = temp.Width,
                Fill = temp.Fill,
                AutoResizeable = temp.AutoResizeable,
                CanDoubleClick = temp.CanDoubleClick,
                Type = temp.Type,
                IsDrawOnImage = temp.IsDrawOnImage,
                IsRead = temp.IsRead,
                Name = Guid.NewGuid().ToString()
            };
            return graph;
        }

    }
}

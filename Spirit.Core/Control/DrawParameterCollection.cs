/*
 * Holds drawing presets keyed by type name. Add builds each preset from loose values, and
 * CreateGraphByType turns a preset into a new Graph by copying every setting, with a fresh GUID as
 * the Graph's Name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Spirit.Core.Control
{
    public class DrawParameterCollection : Dictionary<string, DrawParameter>
    {


        /// <summary>
        /// The optional flags all default to false, so a bare call gives an outlined, fixed-size
        /// graph that cannot be double-clicked.
        /// </summary>
        public void Add(string type, Color color, float width, SolidBrush brush, bool fill = false, bool autoResizeable = false, bool canDoubleClick = false, bool isDrawOnImage = false, bool isRead = false)
        {
            DrawParameter parameter = new DrawParameter();
            parameter.Type = type;
            parameter.Color = color;
            // The SolidBrush reference is stored as given, so every preset and Graph built from it
            // shares one brush object.
            parameter.Brush = brush;
            parameter.Width = width;
            parameter.Fill = fill;
            parameter.AutoResizeable = autoResizeable;
            parameter.CanDoubleClick = canDoubleClick;
            parameter.IsDrawOnImage = isDrawOnImage;
            parameter.IsRead = isRead;
            // The key is the preset's Type. A second Add with the same type throws
            // ArgumentException from Dictionary.Add.
            this.Add(parameter.Type, parameter);
        }
        /// <summary>
        /// 通过类型创建对应的GraghType(默认参数)
        /// </summary>
        /// <returns></returns>
        public Graph CreateGraphByType(string name)
        {
            // An unknown name throws KeyNotFoundException.
            var parameter = this[name];
            // Every call returns a new Graph with a new GUID name, so repeated calls on one preset
            // give distinct names but share its Brush.
            Graph graph = new Graph()
            {
                Color = parameter.Color,
                Brush = parameter.Brush,
                BorderWidth = parameter.Width,
                Fill = parameter.Fill,
                AutoResizeable = parameter.AutoResizeable,
                CanDoubleClick = parameter.CanDoubleClick,
                Type = parameter.Type,
                IsDrawOnImage = parameter.IsDrawOnImage,
                IsRead = parameter.IsRead,
                Name = Guid.NewGuid().ToString()
            };
            return graph;
        }

    }
}

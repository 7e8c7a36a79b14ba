using System.Linq;
using System.Drawing;
using Emgu.CV;
using Emgu.CV.Structure;
using Spirit.Core;
using Spirit.Core.Control;
using Spirit.Core.Recognition;

namespace Spirit.Tests
{
    /// <summary>
    /// Draws answer sheets for tests: three dark anchor squares (top left, top right, bottom
    /// left), a column of ten bubbles (0-9) per exam-number digit and a row of bubbles A-D per
    /// question; and builds the template Paper (one page "A1") that reads them.
    /// </summary>
    public static class SheetDrawing
    {
        public static readonly Size Size = new Size(620, 820);

        public static readonly Rectangle[] Anchors =
        {
            new Rectangle(40, 40, 24, 24), new Rectangle(556, 40, 24, 24), new Rectangle(40, 756, 24, 24)
        };

        public static Rectangle NumberBox(int digit, int value)
        {
            return new Rectangle(120 + digit * 40, 110 + value * 26, 28, 16);
        }

        public static Rectangle OptionBox(int question, int option)
        {
            return new Rectangle(120 + option * 50, 420 + question * 30, 30, 16);
        }

        /// <summary>
        /// The sheet with the digits of <paramref name="number"/> and the letters of each answer
        /// filled, moved by (dx, dy) and turned by <paramref name="angle"/> degrees about its centre.
        /// </summary>
        public static Bitmap Draw(string number, string[] answers, float dx = 0, float dy = 0, float angle = 0)
        {
            var bitmap = new Bitmap(Size.Width, Size.Height);
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                g.TranslateTransform(Size.Width / 2f + dx, Size.Height / 2f + dy);
                g.RotateTransform(angle);
                g.TranslateTransform(-Size.Width / 2f, -Size.Height / 2f);
                foreach (var anchor in Anchors)
                    g.FillRectangle(Brushes.Black, anchor);
                for (var d = 0; d < number.Length; d++)
                    for (var v = 0; v < 10; v++)
                        Bubble(g, NumberBox(d, v), number[d] == (char)('0' + v));
                for (var q = 0; q < answers.Length; q++)
                    for (var o = 0; o < 4; o++)
                        Bubble(g, OptionBox(q, o), answers[q].Contains(((char)('A' + o)).ToString()));
            }
            return bitmap;
        }

        /// <summary>
        /// The template for sheets of <paramref name="digits"/> exam-number digits and
        /// <paramref name="questions"/> questions; its anchors are found with FindCenter on a blank sheet.
        /// </summary>
        public static Paper Template(int digits, int questions)
        {
            var graphs = new GraphCollection { Size = Size };
            var locations = new Graph[3];
            for (var i = 0; i < 3; i++)
            {
                locations[i] = Add(graphs, "LocationPoint", "L" + i, Rectangle.Inflate(Anchors[i], 28, 28), null);
            }
            for (var d = 0; d < digits; d++)
                for (var v = 0; v < 10; v++)
                    Add(graphs, "Number", "N" + d + v, NumberBox(d, v), d + "-" + v);
            for (var q = 0; q < questions; q++)
                for (var o = 0; o < 4; o++)
                    Add(graphs, "Object", "O" + q + o, OptionBox(q, o), (q + 1) + "-" + (char)('A' + o));
            using (var blank = Draw("", new string[0]))
            {
                ImageProcess.FindCenter(new Image<Gray, byte>(blank), locations);
            }
            var paper = new Paper { Length = 1, PageCount = 1 };
            paper.Pages.Add("A1", new Page { Name = "A1", Graphs = graphs, Size = Size, TestLength = digits, OptionLength = string.Concat(Enumerable.Range(1, questions).Select(i => i + "-4|")) });
            return paper;
        }

        private static Graph Add(GraphCollection graphs, string type, string name, Rectangle rect, string info)
        {
            var graph = new Graph { Type = type, Name = name, RectangleF = rect, Info = info };
            graphs.Add(graph);
            return graph;
        }

        private static void Bubble(Graphics g, Rectangle box, bool filled)
        {
            if (filled)
                g.FillEllipse(Brushes.Black, box);
            else
                g.DrawEllipse(Pens.Gray, box);
        }
    }
}

// Stand-in for the Emgu CV point vectors (Emgu.CV.Util) that hold contours; a managed,
// pure C# replacement written from the project's calls.
using System.Collections.Generic;
using System.Drawing;

namespace Emgu.CV.Util
{
    public class VectorOfPoint
    {
        internal readonly List<Point> Points;

        public VectorOfPoint()
        {
            Points = new List<Point>();
        }

        public VectorOfPoint(Point[] values)
        {
            Points = new List<Point>(values);
        }

        public int Size
        {
            get { return Points.Count; }
        }

        public Point[] ToArray()
        {
            return Points.ToArray();
        }
    }

    public class VectorOfVectorOfPoint
    {
        internal readonly List<VectorOfPoint> Items = new List<VectorOfPoint>();

        public int Size
        {
            get { return Items.Count; }
        }

        public VectorOfPoint this[int index]
        {
            get { return Items[index]; }
        }
    }
}

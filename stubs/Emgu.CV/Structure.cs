// Stand-in for the Emgu CV structures (Emgu.CV.Structure) that the project uses: Gray,
// MCvScalar and RotatedRect; a managed, pure C# replacement written from the project's calls.
using System.Drawing;

namespace Emgu.CV.Structure
{
    /// <summary>A colour that can be given as a scalar.</summary>
    public interface IColor
    {
        MCvScalar MCvScalar { get; }
    }

    /// <summary>One grey channel.</summary>
    public struct Gray : IColor
    {
        public Gray(double intensity)
        {
            Intensity = intensity;
        }

        public double Intensity { get; set; }

        public MCvScalar MCvScalar
        {
            get { return new MCvScalar(Intensity); }
        }
    }

    /// <summary>Up to four channel values.</summary>
    public struct MCvScalar
    {
        public double V0;
        public double V1;
        public double V2;
        public double V3;

        public MCvScalar(double v0, double v1 = 0, double v2 = 0, double v3 = 0)
        {
            V0 = v0;
            V1 = v1;
            V2 = v2;
            V3 = v3;
        }
    }

    /// <summary>A rectangle turned by Angle degrees about its Center.</summary>
    public struct RotatedRect
    {
        public PointF Center;
        public SizeF Size;
        public float Angle;

        public RotatedRect(PointF center, SizeF size, float angle)
        {
            Center = center;
            Size = size;
            Angle = angle;
        }
    }
}

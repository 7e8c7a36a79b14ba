// Stand-in for the Emgu CV enums (Emgu.CV.CvEnum) that the project names; a managed,
// pure C# replacement written from the project's calls. Values follow OpenCV's numbering.
namespace Emgu.CV.CvEnum
{
    public enum ThresholdType { Binary = 0 }

    public enum ElementShape { Cross = 1 }

    public enum BorderType { Constant = 0, Wrap = 3, Reflect101 = 4 }

    public enum RetrType { External = 0 }

    public enum ChainApproxMethod { ChainApproxSimple = 2 }

    public enum Inter { Linear = 1, Cubic = 2 }

    /// <summary>FillOutliers is accepted and, as in OpenCV's warpAffine, has no effect.</summary>
    public enum Warp { FillOutliers = 8, InverseMap = 16 }

    public enum TemplateMatchingType { SqdiffNormed = 1 }

    public enum DepthType { Cv8U = 0 }
}

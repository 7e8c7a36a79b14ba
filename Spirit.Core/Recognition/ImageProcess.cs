/*
 * Aligns a scanned greyscale page with a template and reads marks from it. CorrectImage removes
 * skew by fitting a least-squares line through the dark pixels of a region and rotating the whole
 * page. Location maps three template anchors onto positions found in the scan and warps the page
 * in place. Those positions come either from filled marker shapes (FindLocationCenter) or from
 * stored image snippets (FindImageStartPoint, whose data GetImageBase64 produces). FindCenter
 * records on each graph the anchor and contour area that Location later compares against, and
 * FindOutline tightens a graph's rectangle to its visible edges. Compute scores a region by its
 * average darkness.
 */
using Emgu.CV;
using Emgu.CV.Structure;
using Spirit.Core.Control;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Spirit.Core.Recognition
{
    public static class ImageProcess
    {
        public static void CorrectImage(Image<Gray, byte> src, Graph shape, int rho = 1, int threshold = 20)
        {
            // The sub-matrix shares pixels with src and must lie inside the image, so only the
            // graph's rectangle is examined.
            Mat region = new Mat(src.Mat, shape.Rectangle);

            Mat thresholdMat = new Mat();
            // Pixels at or below 102 become 0 and brighter ones 255, so only clearly dark pixels
            // feed the fit.
            CvInvoke.Threshold(region, thresholdMat, 102, 255, Emgu.CV.CvEnum.ThresholdType.Binary);

            List<PointF> ptsLine = new List<PointF>();
            for (int y = 0; y < thresholdMat.Height; y++)
            {
                for (int x = 0; x < thresholdMat.Width; x++)
                {
                    byte pixel = thresholdMat.ToImage<Gray, byte>().Data[y, x, 0];
                    // Each black pixel is one sample in region coordinates, so a thick dark stroke
                    // outweighs isolated specks.
                    if (pixel == 0)
                    {
                        ptsLine.Add(new PointF(x, y));
                    }
                }
            }


            // Angle in degrees of the least-squares line through the dark pixels; region
            // coordinates are enough because only the slope matters. An empty or perfectly
            // vertical point set divides by zero and yields NaN; the page is then left as it is.
            double rotate = MinSquare(ptsLine.ToArray());
            if (double.IsNaN(rotate))
            {
                return;
            }
            Mat warp = new Mat();
            // Rotates about the page centre by the fitted angle with scale 1, writing back into
            // src so callers see the straightened page; the uncovered corners become white.
            CvInvoke.GetRotationMatrix2D(new PointF(src.Width / 2, src.Height / 2), rotate, 1, warp);
            CvInvoke.WarpAffine(src, src, warp, src.Size, Emgu.CV.CvEnum.Inter.Cubic, Emgu.CV.CvEnum.Warp.FillOutliers, Emgu.CV.CvEnum.BorderType.Constant, new MCvScalar(255, 255, 255));
        }

        /// <summary>
        /// Handles shapes in order and stops at the first one without a suitable mark, so shapes
        /// before it are already updated when false is returned.
        /// </summary>
        public static bool FindCenter(Image<Gray, byte> src, Graph[] shapes, float square = 100)
        {
            for (int i = 0; i < shapes.Length; i++)

            {
                PointF anchor = PointF.Empty;
                Rectangle location = shapes[i].Rectangle;
                // Clipping keeps the sub-matrix valid when a shape extends past the image edge,
                // and the center found below is offset by the clipped origin.
                location.Intersect(new Rectangle(new Point(0, 0), src.Size));
                Mat region = new Mat(src.Mat, location);
                //转黑白二色
                Mat tMat = region.Clone();
                Emgu.CV.Util.VectorOfVectorOfPoint contours = new Emgu.CV.Util.VectorOfVectorOfPoint();
                // The threshold works on a clone, which leaves src untouched because region shares
                // its pixels. Pixels at or below 150 turn black, and the 3x3 cross dilation then
                // grows white areas by one pixel, thinning dark marks and erasing tiny specks.
                CvInvoke.Threshold(tMat, tMat, 150, 255, Emgu.CV.CvEnum.ThresholdType.Binary);
                CvInvoke.Dilate(tMat, tMat, CvInvoke.GetStructuringElement(Emgu.CV.CvEnum.ElementShape.Cross, new Size(3, 3), new Point(-1, -1)), new Point(-1, -1), 1, Emgu.CV.CvEnum.BorderType.Reflect101, new MCvScalar(0, 0, 0));
                CvInvoke.FindContours(tMat, contours, null, Emgu.CV.CvEnum.RetrType.External, Emgu.CV.CvEnum.ChainApproxMethod.ChainApproxSimple);
                int[,] hierarchy = CvInvoke.FindContourTree(tMat, contours, Emgu.CV.CvEnum.ChainApproxMethod.ChainApproxSimple);
                for (int j = 0; j < contours.Size; j++)
                {
                    // In OpenCV's contour tree, column 3 is the parent index. A dark mark
                    // therefore shows up as a hole nested inside the surrounding white area, and
                    // only contours with a parent are candidates.
                    int c = hierarchy[j, 3];
                    if (c >= 0)
                    {
                        RotatedRect rect = CvInvoke.MinAreaRect(contours[j]);
                        float rectSquare = rect.Size.Height * rect.Size.Width;
                        // The first candidate whose rotated box area strictly exceeds square is
                        // taken, so with the default 100 a 10x10 box fails and an 11x10 one
                        // passes. Anchor and Flag get its center in page coordinates, and Square
                        // gets its true contour area, which Location passes on to
                        // FindLocationCenter as the expected size.
                        if (rectSquare > square)
                        {
                            anchor = new PointF(location.X + rect.Center.X, location.Y + rect.Center.Y);
                            shapes[i].Anchor = anchor;
                            shapes[i].Flag = anchor;
                            shapes[i].Square = Convert.ToSingle(CvInvoke.ContourArea(contours[j]));
                            break;
                        }
                    }
                }
                if (anchor == PointF.Empty)
                {
                    MessageBox.Show(string.Format("特征元素{0}未找到定位特征！", i + 1), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            return true;

        }

        /// <summary>
        /// Canny edges (thresholds 120 and 180) are found inside the shape's rectangle, and one
        /// bounding box is taken over every external contour point. That box is shifted to page
        /// coordinates, shrunk by one pixel on each side and stored in RectangleF. Example: edges
        /// spanning x 5..44 in a region at x=100 give X 106 and width 38.
        /// </summary>
        public static void FindOutline(Image<Gray, byte> src, Graph shape)
        {
            Rectangle location = shape.Rectangle;
            Mat region = new Mat(src.Mat, location);
            Image<Gray, byte> collageImage = region.ToImage<Gray, byte>(false);
            Emgu.CV.Util.VectorOfVectorOfPoint contours = new Emgu.CV.Util.VectorOfVectorOfPoint();
            // collageImage only serves as the output buffer for the edge map, which FindContours
            // then reads.
            CvInvoke.Canny(region, collageImage, 120, 180, 3, false);
            CvInvoke.FindContours(collageImage, contours, null, Emgu.CV.CvEnum.RetrType.External, Emgu.CV.CvEnum.ChainApproxMethod.ChainApproxSimple);
            List<Point> ptsAll = new List<Point>();
            for (int i = 0; i < contours.Size; i++)
            {
                ptsAll.AddRange(contours[i].ToArray());
            }
            Rectangle rect = CvInvoke.BoundingRectangle(new Emgu.CV.Util.VectorOfPoint(ptsAll.ToArray()));
            shape.RectangleF = new Rectangle(location.X + rect.X + 1, location.Y + rect.Y + 1, rect.Width - 2, rect.Height - 2);



        }

        /// <summary>
        /// 最小二乘法计算直线倾角
        /// </summary>
        /// <param name="points"></param>
        /// <returns></returns>
        private static double MinSquare(PointF[] points)
        {
            /**使用最小二乘法，设直线的稀疏方程为：y=a+bx;
              * 则有　　　　　a=(Exx*Ey-Ex*Exy)/(n*Exx-Ex*Ex);
              * 　　　　　    b=(n*Exy-Ex*Ey)/(n*Exx-Ex*Ex);
              * 其中Ex=Σxi, Ey=Σyi, Exy=Σxi*yi, Exx=Σxi*xi
              */
            //定义使用的变量
            double Xi2 = 0;
            double Xi = 0;
            double Yi = 0;
            double XiYi = 0;
            double b = 0;
            double n = points.Length;

            //计算Xi2, Xi, Yi, XiYi的值
            foreach (PointF pt in points)
            {
                Xi += pt.X;
                Yi += pt.Y;
                XiYi += pt.X * pt.Y;
                Xi2 += Math.Pow(pt.X, 2);
            }
            //计算b的值
            b = (n * XiYi - Xi * Yi) / (n * Xi2 - Xi * Xi);
            // Converts the slope to degrees. For example, points (0,0), (1,1) and (2,2) give n=3,
            // Σx=Σy=3 and Σxy=Σx²=5, so b=(15-9)/(15-9)=1, which is 45°. Only the slope is needed,
            // so the intercept a is never computed.
            return Math.Atan(b) * 180 / Math.PI;
        }

        /// <summary>
        /// Encodes the pixels under the graph's rectangle as JPEG and returns them as Base64, the
        /// form FindImageStartPoint decodes back into a search image; JPEG is lossy, so the decoded
        /// snippet only approximates these pixels.
        /// </summary>
        public static string GetImageBase64(Image<Gray, byte> src, Graph graph)
        {
            using (Mat mat = new Mat(src.Mat, graph.Rectangle))
            using (MemoryStream stream = new MemoryStream())
            {
                mat.Bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
                byte[] bytes = new byte[stream.Length];
                stream.Position = 0;
                stream.Read(bytes, 0, (int)stream.Length);
                stream.Close();
                return Convert.ToBase64String(bytes);
            }
        }

        /// <summary>
        /// Returns a "code:message" string: 0 on success, or -1 to -4 for the first failing check,
        /// in which case src is not warped. ratio is both the allowed aspect-ratio difference and,
        /// for image anchors, the minimum match score.
        /// </summary>
        public static string Location(ref Image<Gray, byte> src, Graph[] locations, Size size, float ratio, float minRatio, float maxRatio)
        {
            // Example: a 2100x2970 template has ratio 0.707 and a 1050x1500 scan has 0.700, so a
            // tolerance of 0.01 accepts it.
            float ratioS = (float)size.Width / size.Height;
            float ratioT = (float)src.Width / src.Height;
            // A target narrower or wider than the template by more than the tolerance is rejected.
            if (Math.Abs(ratioS - ratioT) > ratio)
            {
                return "-1:目标图像长宽比异常";
            }

            if (locations.Length < 3)
            {
                return "-2:请输入至少三个定位信息";
            }

            PointF[] anchors = new PointF[3];
            // Only the first three locations are used, because an affine transform is fixed by
            // exactly three point pairs.
            for (int i = 0; i < 3; i++)
            {
                Rectangle recSrc = new Rectangle(0, 0, src.Width, src.Height);
                // The whole rectangle must lie inside the image, because both searches cut
                // sub-matrices from it.
                if (!recSrc.Contains(locations[i].Rectangle))
                {
                    return "-3:扫描识别区域超出目标图像范围在定位点" + (i + 1);
                }

                // Any type other than "LocationPoint" is treated as an image snippet matched
                // through its stored Base64 data.
                if (locations[i].Type == "LocationPoint")
                {
                    anchors[i] = FindLocationCenter(src, locations[i], locations[i].Square, minRatio, maxRatio);
                }
                else
                {
                    anchors[i] = FindImageStartPoint(src, locations[i].Rectangle, locations[i].ImageBase64, ratio);
                }

                // FindLocationCenter signals failure with an empty point, FindImageStartPoint with (-1,-1).
                if (anchors[i].IsEmpty || anchors[i] == new PointF(-1, -1))
                {
                    return "-4:未在目标图像内找到定位点" + (i + 1);
                }
            }

            // Maps the anchors stored in the template onto the found positions; each anchor must
            // have been set beforehand, for example by FindCenter.
            PointF[] pts = new PointF[] { locations[0].Anchor, locations[1].Anchor, locations[2].Anchor };
            Mat mat = CvInvoke.GetAffineTransform(pts, anchors);
            // With InverseMap the matrix is read from destination to source. The output pixel at
            // template point p is sampled from the scan at M·p, so the page ends up in template
            // coordinates. new Size() keeps the input size, and uncovered areas become white.
            CvInvoke.WarpAffine(src, src, mat, new Size(), Emgu.CV.CvEnum.Inter.Linear, Emgu.CV.CvEnum.Warp.InverseMap, Emgu.CV.CvEnum.BorderType.Constant, new MCvScalar(255));
            return "0:完成";
        }


        /// <summary>
        /// Returns the page-coordinate center of the first nested dark contour whose rotated box
        /// area, divided by square, lies strictly between the two ratios. For example, square 400
        /// with ratios 0.5 and 1.5 accepts areas between 200 and 600. On success Flag is copied
        /// from Anchor; on failure it is set to PointF.Empty.
        /// </summary>
        private static PointF FindLocationCenter(Image<Gray, byte> src, Graph graph, float square, float minSquareRatio, float maxSquareRatio)
        {
            Rectangle location = graph.Rectangle;
            // Cloned because the in-place threshold and dilation would otherwise overwrite the
            // scan itself.
            Mat region = new Mat(src.Mat, location).Clone();
            Emgu.CV.Util.VectorOfVectorOfPoint contours = new Emgu.CV.Util.VectorOfVectorOfPoint();
            CvInvoke.Threshold(region, region, 150, 255, Emgu.CV.CvEnum.ThresholdType.Binary);
            CvInvoke.Dilate(region, region, CvInvoke.GetStructuringElement(Emgu.CV.CvEnum.ElementShape.Cross, new Size(3, 3), new Point(-1, -1)), new Point(-1, -1), 1, Emgu.CV.CvEnum.BorderType.Reflect101, new MCvScalar(0, 0, 0));
            // Uses the same preprocessing and parent-index test as FindCenter, so both see marks
            // the same way.
            int[,] hierarchy = CvInvoke.FindContourTree(region, contours, Emgu.CV.CvEnum.ChainApproxMethod.ChainApproxSimple);
            for (int j = 0; j < contours.Size; j++)
            {
                int c = hierarchy[j, 3];
                if (c >= 0)
                {
                    RotatedRect rect = CvInvoke.MinAreaRect(contours[j]);
                    float rectSquare = rect.Size.Height * rect.Size.Width;
                    // A square of 0 makes every ratio infinite or NaN, so nothing matches and the
                    // empty point is returned.
                    float ratio = rectSquare / square;
                    if (ratio > minSquareRatio && ratio < maxSquareRatio)
                    {
                        float cX = location.X + rect.Center.X;
                        float cY = location.Y + rect.Center.Y;
                        graph.Flag = graph.Anchor;
                        return new PointF(cX, cY);
                    }
                }
            }
            graph.Flag = PointF.Empty;
            return PointF.Empty;
        }

        /// <summary>
        /// Decodes the Base64 snippet to a greyscale image and slides it over the whole scan using
        /// normalized squared difference, where 0 is a perfect match. The best (minimum) location
        /// is accepted only when 1 - minV exceeds matchRatio; for example, minV 0.04 gives 0.96 and
        /// passes a matchRatio of 0.9. Returns the top-left corner of the match, or (-1,-1).
        /// </summary>
        private static PointF FindImageStartPoint(Image<Gray, byte> src, Rectangle location, string data, float matchRatio)
        {
            float matchX = -1;
            float matchY = -1;
            Mat region = new Mat(src.Mat, location);
            Mat matSearch = new Mat();
            Mat matResult = new Mat();
            using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(data)))
            {
                using (Bitmap bitmap = new Bitmap(ms))
                {
                    matSearch = new Image<Gray, byte>(bitmap).Mat;
                }
            }
            CvInvoke.MatchTemplate(src.Mat, matSearch, matResult, Emgu.CV.CvEnum.TemplateMatchingType.SqdiffNormed);//寻找最匹配图像
            double minV = 0;
            double maxV = 0;
            Point minL = new Point();
            Point maxP = new Point();
            CvInvoke.MinMaxLoc(matResult, ref minV, ref maxV, ref minL, ref maxP);
            if (matchRatio < 1-minV)
            {
                matchX = minL.X;
                matchY = minL.Y;
            }
            return new PointF(matchX, matchY);

        }

        /// <summary>
        /// Measures darkness as 254 minus the mean grey level of the region. White 255 gives -1 and
        /// black 0 gives 254. A mean of 127.5 gives 126.5, which Convert.ToInt32 rounds to the even
        /// value 126.
        /// </summary>
        public static int Compute(Image<Gray, byte> src, Rectangle region, double percent, string index = "", string options = "")
        {
            //计算区域灰度 作为标定
            Mat mat = new Mat(src.Mat, region);
            mat.ConvertTo(mat, Emgu.CV.CvEnum.DepthType.Cv8U, 1, 0);
            MCvScalar scalar = CvInvoke.Mean(mat);
            double value = 255.0 - scalar.V0 - 1;
            return Convert.ToInt32(value);

        }


    }
}

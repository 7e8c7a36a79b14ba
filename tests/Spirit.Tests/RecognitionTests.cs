/*
 * Checks recognition on sheets drawn by SheetDrawing and on small hand-drawn bitmaps.
 * Paper.Distinguish is tested on a whole sheet, then the ImageProcess steps one at a time:
 * FindCenter for anchor centres, CorrectImage for levelling, FindOutline for fitting a box and
 * Location for aligning a scan by image anchors. The ranges in the asserts absorb pixel rounding
 * after shifts and rotation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Emgu.CV;
using Emgu.CV.Structure;
using Spirit.Core;
using Spirit.Core.Control;
using Spirit.Core.Recognition;
using Xunit;

namespace Spirit.Tests
{
    public class RecognitionTests
    {
        /// <summary>
        /// Wraps the sheet as a one-image gray array and passes a single settings string;
        /// Distinguish returns a "code:message" string and fills results keyed by page name.
        /// </summary>
        private static string Distinguish(Bitmap sheet, Paper paper, out Dictionary<string, Result> results)
        {
            var srcs = new[] { new Image<Gray, byte>(sheet) };
            results = new Dictionary<string, Result>();
            return paper.Distinguish(ref srcs, new[] { "1,4,单选,,2,1" }, ref results, 30, 60);
        }

        [Fact]
        public void DistinguishReadsAMovedAndTurnedSheet()
        {
            var paper = SheetDrawing.Template(3, 4);
            // Exam number 305 and answers A, C, B, D, moved 7 right and 6 up and turned 1.2
            // degrees about the centre; every bubble must still be read.
            var sheet = SheetDrawing.Draw("305", new[] { "A", "C", "B", "D" }, 7, -6, 1.2f);

            Assert.Equal("0:完成", Distinguish(sheet, paper, out var results));
            Assert.Equal("305", results["A1"].Number);
            Assert.Equal("A,C,B,D", string.Join(",", results["A1"].Objective.Values));
            // Objective maps the question numbers "1" to "4" to the chosen letters, in question
            // order.
            Assert.Equal(new[] { "1", "2", "3", "4" }, results["A1"].Objective.Keys);
        }

        [Fact]
        public void DistinguishReportsACutOffAnchor()
        {
            var paper = SheetDrawing.Template(3, 4);
            var sheet = SheetDrawing.Draw("305", new[] { "A", "C", "B", "D" });
            using (var g = Graphics.FromImage(sheet))
                g.FillRectangle(Brushes.White, 0, 700, 120, 120);

            Assert.Equal("-4:未在目标图像内找到定位点3", Distinguish(sheet, paper, out var results));
            // Reading stops at the anchor error, so no page result is added.
            Assert.Empty(results);
        }

        [Fact]
        public void FindCenterSetsEachAnchorToItsMark()
        {
            var shapes = new Graph[3];
            for (var i = 0; i < 3; i++)
                shapes[i] = new Graph { RectangleF = Rectangle.Inflate(SheetDrawing.Anchors[i], 28, 28) };
            var image = new Image<Gray, byte>(SheetDrawing.Draw("1", new[] { "A" }, 5, 3));

            Assert.True(ImageProcess.FindCenter(image, shapes));
            for (var i = 0; i < 3; i++)
            {
                var mark = SheetDrawing.Anchors[i];
                // Expected centre is the mark corner plus the shift plus 11.5, e.g. 40 + 5 + 11.5
                // = 56.5 in x for the first anchor, compared to one decimal place.
                Assert.Equal(mark.X + 5 + 11.5, shapes[i].Anchor.X, 1);
                Assert.Equal(mark.Y + 3 + 11.5, shapes[i].Anchor.Y, 1);
                // 24像素方块膨胀后内孔轮廓约23x23
                Assert.InRange(shapes[i].Square, 480, 530);
            }
        }

        [Fact]
        public void CorrectImageLevelsATiltedLine()
        {
            var bitmap = new Bitmap(300, 200);
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                // A band 4 pixels thick from x 40 to x 260 that falls 0.07 rows per column.
                g.FillPolygon(Brushes.Black, new[] { new PointF(40, 90), new PointF(260, 90 + 220 * 0.07f), new PointF(260, 94 + 220 * 0.07f), new PointF(40, 94) });
            }
            var image = new Image<Gray, byte>(bitmap);

            // The region (60,80,180,40) contains the band's middle; CorrectImage changes the image
            // in place.
            ImageProcess.CorrectImage(image, new Graph { RectangleF = new RectangleF(60, 80, 180, 40) });

            // Averages the rows of dark pixels (gray below 128) in column x, giving the band's
            // height there.
            Func<int, double> rowOfLine = x =>
            {
                double sum = 0, n = 0;
                for (var y = 0; y < 200; y++)
                    if (image.Data[y, x, 0] < 128) { sum += y; n++; }
                return sum / n;
            };
            // 矫正前两端相差约11行
            Assert.InRange(rowOfLine(230) - rowOfLine(70), -1, 1);

            // 矫正区域内没有黑点时图像不变
            var white = new Bitmap(300, 200);
            using (var g = Graphics.FromImage(white))
                g.Clear(Color.White);
            var blank = new Image<Gray, byte>(white);
            ImageProcess.CorrectImage(blank, new Graph { RectangleF = new RectangleF(60, 80, 180, 40) });
            Assert.Equal(255, blank.Data[100, 150, 0]);
        }

        [Fact]
        public void FindOutlineFitsTheDrawnBox()
        {
            var bitmap = new Bitmap(300, 200);
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                // A pen 3 wide is centred on the edges, so the fitted box may sit a pixel or more
                // outside (80,50,120,70); the InRange bounds allow for that.
                g.DrawRectangle(new Pen(Color.Black, 3), 80, 50, 120, 70);
            }
            // The starting box surrounds the drawn rectangle with a margin; FindOutline writes the
            // fitted rectangle back into RectangleF.
            var shape = new Graph { RectangleF = new RectangleF(40, 20, 220, 150) };

            ImageProcess.FindOutline(new Image<Gray, byte>(bitmap), shape);

            Assert.InRange(shape.RectangleF.X, 77, 80);
            Assert.InRange(shape.RectangleF.Y, 47, 50);
            Assert.InRange(shape.RectangleF.Right, 200, 203);
            Assert.InRange(shape.RectangleF.Bottom, 120, 123);
        }

        [Fact]
        public void LocationAlignsByImageAnchorsCutWithGetImageBase64()
        {
            // Draws a circle, a triangle and an optional bar, all moved by (dx,dy), on a white
            // 400x300 page.
            Func<int, int, bool, Image<Gray, byte>> draw = (dx, dy, withBar) =>
            {
                var bitmap = new Bitmap(400, 300);
                using (var g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    g.TranslateTransform(dx, dy);
                    g.FillEllipse(Brushes.Black, 40, 40, 30, 30);
                    g.FillPolygon(Brushes.Black, new[] { new Point(330, 40), new Point(360, 70), new Point(300, 70) });
                    if (withBar) g.FillRectangle(Brushes.Black, 40, 230, 40, 12);
                }
                return new Image<Gray, byte>(bitmap);
            };
            var template = draw(0, 0, true);
            var boxes = new[] { new Rectangle(30, 30, 50, 50), new Rectangle(290, 30, 80, 50), new Rectangle(30, 220, 60, 32) };
            // Each box encloses one shape, and Anchor is the box's top-left corner; ImageBase64 is
            // then set from GetImageBase64 on the unshifted template.
            var graphs = boxes.Select(r => new Graph { Type = "LocationImage", RectangleF = r, Anchor = r.Location }).ToArray();
            foreach (var graph in graphs)
                graph.ImageBase64 = ImageProcess.GetImageBase64(template, graph);
            var src = draw(9, -6, true);

            // Location replaces src through ref with the aligned image; 0.6 is the match threshold
            // that the later call raises to 0.8.
            Assert.Equal("0:完成", ImageProcess.Location(ref src, graphs, template.Size, 0.6f, 0.5f, 1.5f));
            var differ = 0;
            for (var y = 0; y < 300; y++)
                for (var x = 0; x < 400; x++)
                    if (Math.Abs(src.Data[y, x, 0] - template.Data[y, x, 0]) > 128) differ++;
            // 未对齐时约有两千个像素不同
            Assert.InRange(differ, 0, 30);

            // 扫描页缺少第三个图形时报告该定位点；空白处对四分之三为白的区域仍有约0.7的相似度，故用0.8
            var partial = draw(9, -6, false);
            Assert.Equal("-4:未在目标图像内找到定位点3", ImageProcess.Location(ref partial, graphs, template.Size, 0.8f, 0.5f, 1.5f));
        }
    }
}

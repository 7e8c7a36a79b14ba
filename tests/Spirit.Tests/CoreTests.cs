/*
 * Checks core pieces that need no database: hex codec, score grouping in Result, question counts
 * in Page and Paper, hit-testing in GraphCollection and region editing in PaintBox. PaintBox input
 * goes through the PaintBoxMouse extensions, which call the control's protected handlers by
 * reflection, so a Drag is one press, one move and one release at the end point.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Spirit.Core;
using Spirit.Core.Control;
using Xunit;

namespace Spirit.Tests
{
    public class CoreTests
    {
        [Fact]
        public void HexCodecRoundTripsAndRejectsBadInput()
        {
            Assert.Equal("0aff", HexCodec.encode(new byte[] { 0x0A, 0xFF }));
            Assert.Equal(new byte[] { 0x1F, 0xAB }, HexCodec.decode("1Fab"));
            Assert.Equal("AB", HexCodec.HexStringToAscString(HexCodec.AscStringToHexString("AB")));
            // Digits come out lowercase, two per byte (0x0A gives "0a"); an odd length or a
            // non-hex digit throws ArgumentException.
            Assert.Throws<ArgumentException>(() => HexCodec.decode("abc"));
            Assert.Throws<ArgumentException>(() => HexCodec.decode("zz"));
        }

        [Fact]
        public void GetScoresJoinsEachGroupsDigits()
        {
            var result = new Result { ScoreSet = "0-3-1|0-3-2|0-3-3|" };
            // Keys s0 to s8 keep insertion order, three values per group: "0","4","" gives "4",
            // three blanks give "0", and "1","","2" gives "#" for the whole score.
            foreach (var v in new[] { "0", "4", "", "", "", "", "1", "", "2" })
                result.Score.Add("s" + result.Score.Count, v);
            // 前导0去掉、末尾空白去掉；全空为0；中间空白为#
            Assert.Equal(new[] { "4", "0", "#" }, result.GetScores());
            // With no ScoreSet the result is null, not an empty array.
            Assert.Null(new Result().GetScores());

            // 同组的两项（十位、个位）拼成一个分数，后面的项从前面各项的长度之后读起
            var shared = new Result { ScoreSet = "0-1-1|0-2-2|0-1-1|" };
            // The middle field is each entry's length: entry one takes "3", entry two takes
            // "1","2", entry three takes "5"; group 1 joins 3 and 5 into "35".
            foreach (var v in new[] { "3", "1", "2", "5" })
                shared.Score.Add("s" + shared.Score.Count, v);
            Assert.Equal(new[] { "35", "12" }, shared.GetScores());
        }

        [Fact]
        public void PageAndPaperCountTheirQuestions()
        {
            var a1 = new Page { Name = "A1", OptionLength = "4|4|4|", ScoreOptionLength = "0-2-1|0-2-1|0-3-2|" };
            var a2 = new Page { Name = "A2", OptionLength = "4|" };
            // A trailing separator adds no item, so "4|4|4|" counts 3; the three score entries
            // fall in groups 1, 1 and 2, which gives 2 groups.
            Assert.Equal(3, a1.ObjectiveLength);
            Assert.Equal(2, a1.ScoreGroupCount);
            Assert.Equal(3, a1.ScoreLength);
            Assert.Equal(0, a2.ScoreGroupCount);
            Assert.Equal(0, a2.ScoreLength);
            Assert.Equal(0, new Page { Name = "A3" }.ObjectiveLength);

            var paper = new Paper { PageCount = 2 };
            paper.Pages.Add("A1", a1);
            paper.Pages.Add("A2", a2);
            paper.Pages.Add("B1", new Page { Name = "B1", ScoreOptionLength = "0-1-1|" });
            // B1 makes the paper AB; ScoreGroupCount stays 2, so B1's group is not added to A1's
            // two.
            Assert.True(paper.IsAb);
            Assert.Equal(2, paper.TemplateA.Count);
            Assert.Single(paper.TemplateB);
            Assert.Equal(2, paper.ScoreGroupCount);
        }

        [Fact]
        public void GraphCollectionFindsGraphsAndMouseStatus()
        {
            var graphs = new GraphCollection();
            var types = new PaintBox().GraphTypes;
            Graph obj = types.CreateGraphByType("Object");
            Assert.Equal(1f, obj.BorderWidth);
            obj.RectangleF = new RectangleF(10, 10, 50, 30);
            Graph black = types.CreateGraphByType("Black");
            black.RectangleF = new RectangleF(100, 100, 10, 10);
            graphs.Add(obj);
            graphs.Add(black);
            Assert.Same(obj, Assert.Single(graphs.GetGraphsByType("Object")));
            Assert.Same(black, Assert.Single(graphs.GetIsDrawOnImage()));
            Assert.Empty(graphs.Selected);

            MouseMoveStatus status;
            // The point is taken at scale 2: (70,50) becomes (35,25), inside 10..60 by 10..40, so
            // obj is hit for Dragging; (5,5) at scale 1 hits nothing.
            Assert.Same(obj, graphs.GetStatus(Mouse(70, 50), 2, out status)[0]);
            Assert.Equal(MouseMoveStatus.Dragging, status);
            Assert.Null(graphs.GetStatus(Mouse(5, 5), 1, out status));
            Assert.Equal(MouseMoveStatus.Drawing, status);
            obj.Selected = true;
            // (60,40) is obj's bottom-right corner, and on a selected graph it means Adjusting.
            graphs.GetStatus(Mouse(60, 40), 1, out status);
            Assert.Equal(MouseMoveStatus.Adjusting, status);
            Assert.True(graphs.Remove(obj));
            Assert.Empty(graphs.GetGraphsByType("Object"));
        }

        [Fact]
        public void PaintBoxDrawsSelectsMovesResizesAndNudgesRegions()
        {
            var box = new PaintBox { GraphType = "Object", ZoomScale = 2 };
            // At ZoomScale 2 the drag from 20,20 to 120,80 is halved to 10,10 with a size of 50 by
            // 30.
            box.Drag(20, 20, 120, 80);
            Graph graph = Assert.Single(box.Graphs.Values);
            Assert.Equal(new RectangleF(10, 10, 50, 30), graph.RectangleF);

            box.GraphType = null;
            box.ZoomScale = 1;
            box.ClickAt(30, 20);
            Assert.True(graph.Selected);
            // A drag that starts inside the selected region moves it by 10,10; one that starts at
            // its corner (70,50) resizes it by 20,10.
            box.Drag(35, 25, 45, 35);
            Assert.Equal(new RectangleF(20, 20, 50, 30), graph.RectangleF);
            box.Drag(70, 50, 90, 60);
            Assert.Equal(new RectangleF(20, 20, 70, 40), graph.RectangleF);

            box.KeyAdjusting(new KeyEventArgs(Keys.Right));
            box.KeyAdjusting(new KeyEventArgs(Keys.Up));
            box.KeyAdjusting(new KeyEventArgs(Keys.Add));
            // Net over the three keys: x +0.5, y -1.5, and width and height +1 each.
            Assert.Equal(new RectangleF(20.5f, 18.5f, 71, 41), graph.RectangleF);

            box.ClickAt(300, 300);
            Assert.False(graph.Selected);

            // 向左上拖动不添加图形
            box.GraphType = "Object";
            box.Drag(200, 200, 150, 150);
            Assert.Single(box.Graphs.Values);
        }

        [Fact]
        public void SaveDrawsBlackRegionsIntoTheImageAtTheCurrentZoom()
        {
            var box = new PaintBox();
            // At scale 2 the 100 by 80 image shows as 200 by 160, and the black drag covers 10..30
            // in OriginalImage, which includes pixel [20,20].
            box.LoadImage(new Emgu.CV.Image<Emgu.CV.Structure.Gray, byte>(new Bitmap(100, 80)));
            box.ZoomScale = 2;
            box.GraphType = "Black";
            box.Drag(20, 20, 60, 60);
            box.Save();
            Assert.Empty(box.Graphs.Values);
            Assert.Equal(new Size(200, 160), box.Image.Size);
            Assert.Equal(0, box.OriginalImage.Data[20, 20, 0]);
        }

        private static MouseEventArgs Mouse(int x, int y)
        {
            return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
        }
    }

    // Drives a PaintBox's own mouse handlers, as a user's presses and moves reach them.
    static class PaintBoxMouse
    {
        static void Raise(PaintBox box, string handler, int x, int y)
        {
            typeof(PaintBox).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        public static void Drag(this PaintBox box, int x1, int y1, int x2, int y2)
        {
            Raise(box, "OnMouseDown", x1, y1);
            // Only one move is raised, so the handlers see the pointer jump straight to the end
            // point.
            Raise(box, "OnMouseMove", x2, y2);
            Raise(box, "OnMouseUp", x2, y2);
        }

        // WinForms raises MouseClick before MouseUp.
        public static void ClickAt(this PaintBox box, int x, int y)
        {
            Raise(box, "OnMouseDown", x, y);
            Raise(box, "OnMouseClick", x, y);
            Raise(box, "OnMouseUp", x, y);
        }
    }
}

/*
 * Drives the paint-tab form end to end on a generated blank sheet and compares the template it
 * saves as JSON with the page SheetDrawing.Template builds. A first LocationPoint drawn away from
 * every anchor makes the save show one message box and write no file. That shape is then deleted
 * through the page's context menu, and the real shapes are drawn and saved. MessageAnswer answers
 * the modal boxes, and its Count is checked after each save.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Spirit.Core;
using Spirit.Core.Control;
using Spirit.Examples;
using Xunit;

namespace Spirit.Tests
{
    public class PaintTabExampleTests
    {
        /// <summary>
        /// Joins the type, rectangle and anchor of each graph in order, so two arrays compare equal
        /// only when the same shapes appear in the same order; names and Info are not compared.
        /// </summary>
        static string Regions(Graph[] graphs)
        {
            return string.Join(";", graphs.Select(g => g.Type + g.RectangleF + g.Anchor));
        }

        // 示例: a LocationPoint on blank paper finds no anchor and writes nothing, and goes through the
        // page's 删除图形; those drawn round the three anchors and the option boxes are written and read back.
        [Fact]
        public void ExampleFindsTheAnchorsAndWritesThePaper()
        {
            // A random folder under the temp path keeps runs apart; the finally block deletes it
            // and everything written into it.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string sheet = Path.Combine(dir, "sheet.png");
            string json = Path.Combine(dir, "sheet.json");
            Directory.CreateDirectory(dir);
            // The blank sheet carries only the three anchor squares, which the LocationPoint
            // shapes drawn round them must find.
            SheetDrawing.Draw("", new string[0]).Save(sheet, ImageFormat.Png);
            // Template(0, 1) gives the three LocationPoint shapes and one question's four Object
            // boxes, with anchors set by FindCenter, so the saved file should match them.
            Graph[] expected = SheetDrawing.Template(0, 1).Pages["A1"].Graphs.Values.ToArray();
            try
            {
                using (FormPaintTab form = new FormPaintTab(new[] { sheet }))
                using (MessageAnswer answer = new MessageAnswer(DialogResult.OK))
                {
                    form.Show();
                    PaintPage page = (PaintPage)((PaintTab)form.Controls.Find("paintTab", true)[0]).TabPages[0];
                    ComboBox types = (ComboBox)form.Controls.Find("cbxType", true)[0];
                    Button save = (Button)form.Controls.Find("btnSave", true)[0];

                    types.SelectedItem = "LocationPoint";
                    // The square (300,300)-(360,360) lies in the middle of the sheet, away from
                    // every anchor square, so this LocationPoint has no mark to find.
                    page.PaintBox.Drag(300, 300, 360, 360);
                    save.PerformClick();
                    // Count 1 means the save raised exactly one box; the absent JSON shows nothing
                    // was written.
                    Assert.Equal(1, answer.Count);
                    Assert.False(File.Exists(json));
                    // Clicking inside the dragged square selects it, so the context-menu delete
                    // acts on it.
                    page.PaintBox.ClickAt(330, 330);
                    page.ContextMenuStrip.Items["tsBtnDel"].PerformClick();
                    Assert.Empty(page.PaintBox.Graphs);

                    foreach (Graph graph in expected)
                    {
                        types.SelectedItem = graph.Type;
                        page.PaintBox.Drag(graph.Rectangle.Left, graph.Rectangle.Top, graph.Rectangle.Right, graph.Rectangle.Bottom);
                    }
                    save.PerformClick();
                    // Count is cumulative, so still 1 means this save raised no further box.
                    Assert.Equal(1, answer.Count);
                }
                Paper paper = JsonConvert.DeserializeObject<Paper>(File.ReadAllText(json));
                Assert.Equal(Regions(expected), Regions(paper.Pages["A1"].Graphs.Values.ToArray()));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}

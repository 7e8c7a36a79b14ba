/*
 * Drives the answer-key forms against the shared test database: FormSettings saves question
 * ranges, FormAnswer scans a key sheet and stores its answers, and the last test calls
 * Paper.Distinguish directly on one drawn sheet. The forms read General statics, which each test
 * sets first; card 501, subject 502 and exam 503 keep these rows apart from the other tests.
 * Answers lists each stored item as index:type:length:full score:answer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Emgu.CV;
using Emgu.CV.Structure;
using Spirit.Core;
using Spirit.DAL;
using Spirit.Data;
using Spirit.UI;
using Spirit.UI.Code;
using Xunit;

namespace Spirit.Tests
{
    [Collection("db")]
    public class FormAnswerTests
    {
        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        static string Answers(string grade)
        {
            DataTable items = new SettingsDAL().HistorySettingsInfo(grade, "502", "501", "503");
            return string.Join(",", items.Rows.Cast<DataRow>().Select(r => r["ItemIndex"] + ":" + r["ItemType"] + ":" + r["ItemLength"] + ":" + r["ItemMaxScore"] + ":" + r["ItemAnswer"]));
        }

        // 题目设置: questions 1 to 5, single choice, full score 2, added as one range and saved.
        [Fact]
        public void SettingsFormSavesItsQuestionRange()
        {
            // The card's "1-4"-style entries give each item option length 4, which shows as the
            // third field in Answers.
            General.Temp = new List<Temp> { new Temp { id = "501", ObjectiveItemLength = "1-4|2-4|3-4|4-4|5-4", pageType = "A" } };
            using (FormSettings form = new FormSettings("数学", 500, 502, 501, 8, 40, 0, 503))
            {
                form.Show();
                Find<NumericUpDown>(form, "nudEnd").Value = 5;
                Find<NumericUpDown>(form, "nudFull").Value = 2;
                Find<Button>(form, "btnAdd").PerformClick();
                Find<Button>(form, "btnSave").PerformClick();
            }
            // The range is saved as one settings string with an empty category, and it expands to
            // five item rows with full score 2 and no answer yet.
            Assert.Equal("1,5,单选,,2,0", new SettingsDAL().SettingsInfo("500", "502", "501", "503").Rows[0]["Settings"]);
            Assert.Equal("1:单选:4:2:,2:单选:4:2:,3:单选:4:2:,4:单选:4:2:,5:单选:4:2:", Answers("500"));
        }

        // 扫描标答: the key sheet in the scan folder comes through the Twain stand-in and fills the A answers.
        // A scan that stopped short on a two-page card is dropped at the next scan; a key read before the
        // questions are set up fails with a message; an answer outside the options is not saved.
        [Fact]
        public void ScannedKeySheetFillsTheAnswers()
        {
            Paper paper = SheetDrawing.Template(0, 5);
            // Length 2 makes the card two pages while the folder holds one key sheet, so the first
            // scan ends short.
            paper.Length = 2;
            IExecuteable db = DatabaseFactory.CreateInstance("cs");
            db.ExecuteNonQuery("insert or replace into Temp(Id,Name) values(501,'卡501')");
            new EnteringDAL().SaveTemplate("501", paper);
            General.TeacherJions = new TeacherJion { content = new content { year_id = "505", year = "七年级", subject_id = "502", subject = "数学" } };
            General.NameTestList = new NameTestList { content = new List<Nametest> { new Nametest { test_id = "503", name = "期中" } } };
            General.Temp = new List<Temp> { new Temp { id = "501", Name = "卡501" } };
            // With no scanFolder appSetting the scanner reads Scan under the base directory, so
            // the key sheet is written there.
            string scan = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Scan");
            string saved = Path.Combine(Application.StartupPath, "Image", "Answer");
            Directory.CreateDirectory(scan);
            SheetDrawing.Draw("", new[] { "A", "B", "C", "D", "B" }).Save(Path.Combine(scan, "key.png"), ImageFormat.Png);
            // Files already in Image/Answer are noted so that only this test's pages are counted
            // and deleted.
            string[] before = Directory.Exists(saved) ? Directory.GetFiles(saved) : new string[0];
            try
            {
                using (FormAnswer form = new FormAnswer())
                using (MessageAnswer answer = new MessageAnswer(DialogResult.OK))
                {
                    form.Show();
                    Button scanKey = Find<Button>(form, "btnAnswer");
                    DataGridView grid = Find<DataGridView>(form, "dgvData");
                    scanKey.PerformClick();
                    paper.Length = 1;
                    new EnteringDAL().SaveTemplate("501", paper);
                    scanKey.PerformClick();
                    // Only one message over the first two clicks: the short two-page scan showed
                    // none, and the second click failed because the questions were not yet set.
                    Assert.Equal(1, answer.Count);
                    Assert.Contains("标答识别失败", answer.Text);

                    // Questions 1 to 5 for grade 505 now exist, so the third scan fills five rows.
                    new SettingsDAL().SettingsSave("数学", false, false, 1, 0, "505", "502", "501", "1,5,单选,,2,0", 0, 0, "503", "1-4|2-4|3-4|4-4|5-4", "A");
                    scanKey.PerformClick();
                    Assert.Equal(5, grid.Rows.Count);

                    grid.Rows[0].Cells[3].Value = "AE";
                    // Setting Value does not raise CellEndEdit, so the handler is called by
                    // reflection; "AE" has E outside the four options and is refused.
                    typeof(FormAnswer).GetMethod("dgvData_CellEndEdit", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { grid, new DataGridViewCellEventArgs(3, 0) });
                    Assert.Equal("请输入正确的答案", answer.Text);
                }
                // 标答页保存在Image/Answer下
                Assert.Equal(3, Directory.GetFiles(saved).Except(before).Count());
            }
            finally
            {
                // Cleanup runs even if an assertion fails: it removes the scan folder, the Temp
                // row 501 and the new saved pages.
                Directory.Delete(scan, true);
                db.ExecuteNonQuery("delete from Temp where Id=501");
                foreach (string file in Directory.GetFiles(saved).Except(before))
                    File.Delete(file);
            }
            // The stored answers match the drawn A, B, C, D, B; the refused "AE" did not replace
            // A.
            Assert.Equal("1:单选:4:2:A,2:单选:4:2:B,3:单选:4:2:C,4:单选:4:2:D,5:单选:4:2:B", Answers("505"));
        }

        // A single-choice question with a dark mark (200) and a faint stray one (150): margin 30 keeps one.
        [Fact]
        public void SingleChoiceKeepsOnlyTheDarkMark()
        {
            Paper paper = SheetDrawing.Template(0, 1);
            Bitmap sheet = SheetDrawing.Draw("", new[] { "" });
            using (Graphics g = Graphics.FromImage(sheet))
            {
                g.FillRectangle(new SolidBrush(Color.FromArgb(54, 54, 54)), SheetDrawing.OptionBox(0, 0));
                g.FillRectangle(new SolidBrush(Color.FromArgb(104, 104, 104)), SheetDrawing.OptionBox(0, 1));
            }
            var srcs = new[] { new Image<Gray, byte>(sheet) };
            var results = new Dictionary<string, Result>();
            // Template(0, 1) has no code digits and one question, so the result is keyed "A1" and
            // holds only A.
            Assert.Equal("0:完成", paper.Distinguish(ref srcs, new[] { "1,1,单选,,2,0" }, ref results, 30, 60));
            Assert.Equal("A", results["A1"].Objective["1"]);
        }
    }
}

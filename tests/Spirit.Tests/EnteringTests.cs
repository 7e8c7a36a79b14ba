/*
 * Drives FormEntering against the shared test database. Form saves a drawn-sheet template for a
 * card, fills the General statics the form reads, and shows the form; Import then calls the
 * private ImportImages on a folder of drawn sheets. One card has question settings and is read
 * into a row; the other has none and is refused.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Spirit.Core;
using Spirit.DAL;
using Spirit.Data;
using Spirit.UI;
using Spirit.UI.Code;
using Xunit;

namespace Spirit.Tests
{
    [Collection("db")]
    public class EnteringTests
    {
        // Grade 701, subject 702, exam 704; card 703 has its questions set up, card 705 not.
        static FormEntering Form(string card)
        {
            IExecuteable db = DatabaseFactory.CreateInstance("cs");
            Paper paper = SheetDrawing.Template(4, 3);
            // insert or replace lets the same card Id be seeded again without a key clash.
            db.ExecuteNonQuery("insert or replace into Temp(Id,Name,Size) values(@id,@id,1)", new ParameterCollection { { "@id", card } });
            // Template(4, 3) matches the four-digit code "7001" and the three answers that Folder
            // draws.
            new EnteringDAL().SaveTemplate(card, paper);
            List<student> students = new List<student> { new student { code = "7001", name = "张三", grade_id = "1班", year_id = "701", year = "七年级" } };
            // These statics are set before Show, which raises Load.
            General.TeacherJions = new TeacherJion { content = new content { year_id = "701", year = "七年级", subject_id = "702", subject = "数学", student = students } };
            General.NameTestList = new NameTestList { content = new List<Nametest> { new Nametest { test_id = "704", name = "期中" } } };
            General.Temp = new List<Temp> { new Temp { id = card, Name = "卡" + card } };
            FormEntering form = new FormEntering();
            form.Show();
            return form;
        }

        // A folder holding one drawn sheet.
        static string Folder(string number, params string[] answers)
        {
            // A fresh folder per call keeps sheets from other calls out of the import.
            string folder = Path.Combine(Path.GetTempPath(), "entering" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            SheetDrawing.Draw(number, answers).Save(Path.Combine(folder, "1.png"), ImageFormat.Png);
            return folder;
        }

        static void Import(FormEntering form, string folder)
        {
            typeof(FormEntering).GetMethod("ImportImages", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { folder });
        }

        [Fact]
        public void ImportedSheetIsRecognisedAndListed()
        {
            // Exam code length 4 and no score check, with the same question ranges as Setup in
            // DalTests.
            new SettingsDAL().SettingsSave("数学", false, false, 1, 4, "701", "702", "703", "1,2,单选,客观,2,0;3,3,多选,客观,4,2", 100, 0, "704", "1-4|2-4|3-4", "A");
            string folder = Folder("7001", "B", "D", "AC");
            using (FormEntering form = Form("703"))
            {
                Import(form, folder);
                DataGridView grid = (DataGridView)form.Controls.Find("dgvData", true)[0];
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("7001", grid.CurrentRow.Cells["ColumnExamCode"].Value);
            }
            // After the form is disposed, exactly one stored row carries the student's name, Flag
            // 0, the sheet's path and the three answers.
            DataRow row = new EnteringDAL().GetInfoData("701", "702", "703", "1=1", "704").Rows.Cast<DataRow>().Single();
            Assert.Equal("张三", row["Name"]);
            Assert.Equal("0", row["Flag"].ToString());
            Assert.Equal(Path.Combine(folder, "1.png"), row["Path"]);
            Assert.Equal(new[] { "B", "D", "AC" }, new[] { row["1"], row["2"], row["3"] });
        }

        [Fact]
        public void CardWithoutQuestionSettingsIsNotRead()
        {
            using (FormEntering form = Form("705"))
            using (MessageAnswer answer = new MessageAnswer(DialogResult.OK))
            {
                // Card 705 has a template but no saved settings, so the import shows a message
                // naming question settings and stores nothing.
                Import(form, Folder("7001", "A", "A", "A"));
                Assert.Contains("题目设置", answer.Text);
            }
            Assert.False(new EnteringDAL().IsExist("701", "702", "705", "704"));
        }
    }
}

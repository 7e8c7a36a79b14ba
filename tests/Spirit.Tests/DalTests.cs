/*
 * Runs the DAL classes against the test database. The "db" collection runs these tests one after
 * another with one FreshDatabase per run, so they share one database; each test keeps to its own
 * grade (21, 23, 24, 25 or a new one) so that its rows stay apart. Setup saves a three-question
 * card, Students builds the list the DAL takes student data from, Insert stores one read sheet,
 * and Rows reads a card's sheets back through a raw filter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Spirit.Core;
using Spirit.DAL;
using Xunit;

namespace Spirit.Tests
{
    /// <summary>Tests that use the database run one at a time, on a database made anew from schema.sql for each run.</summary>
    [CollectionDefinition("db")]
    public class DbCollection : ICollectionFixture<FreshDatabase> { }

    public class FreshDatabase
    {
        public FreshDatabase()
        {
            // File.Delete does nothing when the file is absent, so a first run passes this step
            // too.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SpiritTest.db"));
        }
    }

    [Collection("db")]
    public class DalTests
    {
        // Items 1-2 single choice, 3 multiple choice; exam code = 8 digits from position 1; one subjective score column.
        static void Setup(string g, string s = "1")
        {
            // The first boolean comes back as CheckAB and the second as CheckScore; 100 is the
            // subjective full score that the -7 case exceeds, and "1-4|2-4|3-4" gives each item
            // length 4.
            new SettingsDAL().SettingsSave("数学", false, true, 1, 8, g, s, "1", "1,2,单选,客观,2,0;3,3,多选,客观,4,2", 100, 1, "1", "1-4|2-4|3-4", "A");
        }

        // The student list as the program gets it: columns read by position (InsertData) and by name (UpdateErrorPage).
        static DataTable Students(string g)
        {
            DataTable dt = new DataTable();
            foreach (string c in "id,code,name,sex,grade,school,year_id".Split(',')) dt.Columns.Add(c);
            // Codes run from 20260001 to 20260004, class i班, all in grade g.
            for (int i = 1; i <= 4; i++) dt.Rows.Add(i, "2026000" + i, "学生" + i, "", i + "班", "", g);
            return dt;
        }

        static void Insert(string g, string code, string objs, string check = "0")
        {
            // objs lists one quoted answer per item, each followed by a comma; check "1" puts the
            // sheet under error type 3.
            new EnteringDAL().InsertData(g, "1", "数学", "1", "p.jpg", "0:", "", 0, code, "0", "[1],[2],[3],", objs, "A", check, Students(g), "1");
        }

        static DataTable Rows(string g, string where = "1=1")
        {
            // The where text is used as SQL as it stands, which is why callers pass fragments like
            // "examcode='20260001'".
            return new EnteringDAL().GetInfoData(g, "1", "1", where, "1");
        }

        [Fact]
        public void QuestionSettingsAreSavedAndAnswersStored()
        {
            Setup("21");
            SettingsDAL dal = new SettingsDAL();
            DataRow h = dal.SettingsInfo("21", "1", "1", "1").Rows[0];
            Assert.Equal("True", h["CheckScore"].ToString());
            Assert.Equal("False", h["CheckAB"].ToString());
            // Ranges 1-2 and 3-3 expand to one row per item, so the highest index is 3.
            Assert.Equal(3, dal.GetObjMaxIndex("21", "1", "1", "1"));
            DataTable items = dal.HistorySettingsInfo("21", "1", "1", "1");
            Assert.Equal(new[] { "1", "2", "3" }, items.Rows.Cast<DataRow>().Select(r => r["ItemIndex"].ToString()));
            Assert.Equal("多选", items.Rows[2]["ItemType"].ToString());
            Assert.Equal("4", items.Rows[2]["ItemLength"].ToString());
            // Answers are saved by item Id: C, a second answer D and a full score of 3 for item 1;
            // no sheet rows exist yet.
            dal.AnswerSave(items.Rows[0]["Id"].ToString(), "C", "D", "3", "1");
            DataRow item = dal.HistorySettingsInfo("21", "1", "1", "1").Rows[0];
            Assert.Equal("C", item["ItemAnswer"].ToString());
            Assert.Equal("D", item["ItemAnswer2"].ToString());
            Assert.Equal("3", item["ItemMaxScore"].ToString());
            Assert.Empty(Rows("21").Rows);
        }

        [Fact]
        public void TemplateIsAddedEditedAndDeleted()
        {
            TempDAL dal = new TempDAL();
            dal.TempAdd("卡T", 2, 3, "ctx", 8, 40, "1-4", "A", 1);
            DataRow t = dal.TempInfo().Select("Name='卡T'")[0];
            string id = t["Id"].ToString();
            Assert.Equal(id, t["Code"].ToString());
            Assert.Equal("2", t["Size"].ToString());
            Assert.Equal("3", t["Count"].ToString());
            dal.TempEdit(id, "", "卡T2", "4", "1");
            t = dal.TempInfo(id).Rows[0];
            Assert.Equal("卡T2", t["Name"].ToString());
            Assert.Equal("4", t["Size"].ToString());
            dal.TempDel(id);
            Assert.Empty(dal.TempInfo(id).Rows);
        }

        [Fact]
        public void StudentIsAddedEditedDeletedAndImported()
        {
            StudentDAL dal = new StudentDAL();
            dal.StudentAdd("40000001", "甲", "1班", "高三", "1", "x1");
            // StudentAdd takes exam code, name, class, grade, index and student code, as the
            // joined check after StudentEdit shows.
            string id = dal.StudentInfo("examcode='40000001'").Rows[0]["Id"].ToString();
            dal.StudentEdit(id, "40000002", "乙", "2班", "高三", "2", "x2");
            DataRow s = dal.StudentInfo("id=" + id).Rows[0];
            Assert.Equal("40000002|乙|2班|2|x2", string.Join("|", s["ExamCode"], s["Name"], s["Class"], s["Index"], s["StuCode"]));
            dal.StudentDel(id);
            Assert.Empty(dal.StudentInfo("id=" + id).Rows);

            DataTable data = new DataTable();
            for (int i = 0; i < 5; i++) data.Columns.Add();
            // Columns are read by position: exam code, name, class, student code, index; the row
            // with no exam code is skipped, and StudentInsert's second argument sets the grade.
            data.Rows.Add("40000003", "丙", "3班", "x3", "7");
            data.Rows.Add("", "无考号", "3班", "", "");
            data.Rows.Add("40000004", "丁", "3班", "x4", "8");
            dal.StudentInsert(data, "高三导入");
            DataTable imported = dal.StudentInfo("grade='高三导入' order by examcode");
            Assert.Equal(new[] { "丙", "丁" }, imported.Rows.Cast<DataRow>().Select(r => r["Name"].ToString()));
            Assert.Equal("x4|8", imported.Rows[1]["StuCode"] + "|" + imported.Rows[1]["Index"]);
        }

        [Fact]
        public void RecognisedResultIsFoundAndDuplicateCodeFlagged()
        {
            Setup("23");
            Result r = new Result
            {
                Ab = "A", Number = "20260001", ScoreSet = "1-2-1",
                Score = new Dictionary<string, string> { { "1", "1" }, { "2", "5" } },
                Objective = new Dictionary<string, string> { { "1", "A" }, { "2", "B" }, { "3", "AC" } }
            };
            var results = new Dictionary<string, Result> { { "1", r } };
            new EnteringDAL().ComputeResultReSave(Students("23"), "23", "1", "数学", "1", "p.jpg", results, "0:", "1");
            DataRow row = Rows("23").Rows[0];
            // The code matches student 1, so name, class and grade come from the list and Flag is
            // 0.
            Assert.Equal("0|学生1|1班|23|20260001", string.Join("|", row["Flag"], row["Name"], row["Class"], row["Grade"], row["StuCode"]));
            Assert.Equal("A|B|AC|15|15", string.Join("|", row["1"], row["2"], row["3"], row["S1"], row["Score"]));

            // Saving the same dictionary again adds a new row for the new code.
            r.Number = "20269999";
            new EnteringDAL().ComputeResultReSave(Students("23"), "23", "1", "数学", "1", "p.jpg", results, "0:", "1");
            Assert.Equal("考号不存在", Rows("23", "examcode='20269999'").Rows[0]["ErrorMsg"].ToString());

            // 主观分120超过主观题最高分100
            r.Number = "20260002";
            // With length 3 the digits 1, 2 and 0 form one group read as 120, which gives Flag -7.
            r.ScoreSet = "1-3-1";
            r.Score = new Dictionary<string, string> { { "1", "1" }, { "2", "2" }, { "3", "0" } };
            new EnteringDAL().ComputeResultReSave(Students("23"), "23", "1", "数学", "1", "p.jpg", results, "0:", "1");
            Assert.Equal("-7|主观分错误", string.Join("|", Rows("23", "examcode='20260002'").Rows[0]["Flag"], Rows("23", "examcode='20260002'").Rows[0]["ErrorMsg"]));

            // A second sheet with 20260001 flags both it and the earlier row -9.
            Insert("23", "20260001", "'A','B','C',");
            DataTable dup = Rows("23", "examcode='20260001'");
            Assert.Equal(2, dup.Rows.Count);
            Assert.All(dup.Rows.Cast<DataRow>(), d => Assert.Equal("-9|考号重复", d["Flag"] + "|" + d["ErrorMsg"]));
        }

        [Fact]
        public void ErrorDataIsFilteredAndItemUpdated()
        {
            Setup("24");
            Insert("24", "20260001", "'A','B','AB',");
            // '#' in item 1 puts a sheet in type 1, "BC" in single-choice item 2 puts it in type
            // 2, and check "1" puts it in type 3; type 0 lists all four.
            Insert("24", "20260002", "'#','B','AB',");
            Insert("24", "20260003", "'A','BC','AB',");
            Insert("24", "20260004", "'A','B','AB',", "1");
            CheckDAL dal = new CheckDAL();
            Func<string, string> codes = type => string.Join(",", dal.GetErrorData("24", "1", "1", type, "1").Rows.Cast<DataRow>().Select(r => r["ExamCode"]).OrderBy(c => c));
            Assert.Equal("20260001,20260002,20260003,20260004", codes("0"));
            Assert.Equal("20260002", codes("1"));
            Assert.Equal("20260003", codes("2"));
            Assert.Equal("20260004", codes("3"));
            string id = Rows("24", "examcode='20260002'").Rows[0]["Id"].ToString();
            // UpdateItem reports 1 changed row, and with item 1 now C the sheet leaves type 1.
            Assert.Equal(1, dal.UpdateItem("24", "1", "1", id, "1", "C", "1"));
            Assert.Equal("", codes("1"));
            Assert.Equal("C", Rows("24", "id=" + id).Rows[0]["1"].ToString());

            // 没有单选题的卡只查重读的
            new SettingsDAL().SettingsSave("数学", false, true, 1, 8, "24", "2", "1", "1,1,多选,客观,4,2", 100, 1, "1", "1-4", "A");
            Assert.Empty(dal.GetErrorData("24", "2", "1", "2", "1").Rows);
        }

        [Fact]
        public void ErrorsAreCorrected()
        {
            Setup("25");
            Insert("25", "20269999", "'A','#','AB',");
            DataRow row = Rows("25").Rows[0];
            string id = row["Id"].ToString();
            // Flag -8 is set for a sheet whose code is not among the students and whose item 2 is
            // '#'.
            Assert.Equal("-8", row["Flag"].ToString());
            DataTable student = new DataView(Students("25"), "code='20260002'", "", DataViewRowState.CurrentRows).ToTable();
            // Rewrites the code, AB type B and score 12, takes name, class and grade from the
            // one-row student table, applies the extra "[3]='C'", clears Flag and ErrorMsg, and
            // sets Checked false.
            new EnteringDAL().UpdateErrorPage("25", "1", "1", "20260002", "B", "12", id, student, "1", "[3]='C'");
            row = Rows("25").Rows[0];
            Assert.Equal("0||学生2|2班|25|20260002|B|12|C", string.Join("|", row["Flag"], row["ErrorMsg"], row["Name"], row["Class"], row["Grade"], row["ExamCode"], row["ABType"], row["Score"], row["3"]));
            Assert.Equal(false, row["Checked"]);

            // Only item 2 is replaced; item 1 keeps A and the row becomes checked.
            new EnteringDAL().ComputeResultReSave2("25", "1", "1", id, new Dictionary<string, string> { { "2", "D" } }, "1");
            row = Rows("25").Rows[0];
            Assert.Equal("A|D", row["1"] + "|" + row["2"]);
            Assert.Equal(true, row["Checked"]);

            // 库中第1题为#，重新识别为A：按新答案判为已核对
            new EnteringDAL().ComputeResultReSave2("25", "1", "1", id, new Dictionary<string, string> { { "1", "#" } }, "1");
            var sheet = new[] { new Emgu.CV.Image<Emgu.CV.Structure.Gray, byte>(SheetDrawing.Draw("", new[] { "A", "B", "AC" })) };
            // The sheet is drawn with no code and the answers A, B and AC; 30 and 60 are the same
            // values the recognition test in FormAnswerTests passes.
            new EnteringDAL().ComputeObjectiveResult2("25", "1", "1", Newtonsoft.Json.JsonConvert.SerializeObject(SheetDrawing.Template(0, 3)), 0, sheet, id, "1", 30, 60, "1");
            row = Rows("25").Rows[0];
            Assert.Equal("A|B|AC|True", string.Join("|", row["1"], row["2"], row["3"], row["Checked"]));
        }

        [Fact]
        public void SubjectiveScoresAreImported()
        {
            new GradeDAL().GradeAdd("G6", "高六", "");
            // The new grade's Id, found by name, serves as the grade for the settings, the student
            // and the import.
            string g = new GradeDAL().GradeInfo().Select("Name='高六'")[0]["Id"].ToString();
            Setup(g, "26");
            new StudentDAL().StudentAdd("50000001", "甲", "1班", "高六", "", "");
            DataTable data = new DataTable();
            for (int i = 0; i < 4; i++) data.Columns.Add();
            // The exam code is read from the first column and the score from the fourth; 59999999
            // has no student and gets no row.
            data.Rows.Add("50000001", "", "", "5");
            data.Rows.Add("59999999", "", "", "9");
            EnteringDAL dal = new EnteringDAL();
            dal.UpdateSubjectiveScore(g, "26", "1", data, "1");
            data.Rows[0][3] = "8";
            // Importing 8 again updates the same row rather than adding a new one.
            dal.UpdateSubjectiveScore(g, "26", "1", data, "1");
            DataTable rows = dal.GetInfoData(g, "26", "1", "1=1", "1");
            Assert.Equal(1, rows.Rows.Count);
            Assert.Equal("50000001|甲|8", string.Join("|", rows.Rows[0]["ExamCode"], rows.Rows[0]["Name"], rows.Rows[0]["Score"]));
        }
    }
}

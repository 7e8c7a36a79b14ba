/*
 * Upload tests against the SchoolServer process. Setup fills General's teacher, exam and template
 * data, saves settings and inserts local sheet rows. The private UploadCj and UploadImage methods
 * of FormUpload then run through reflection. Each test first points the server URL at port 1 so
 * the send fails and the rows stay at flag=0. It then restores the URL and checks what reached the
 * server folder, what stays unsent, and that a repeated upload sends nothing.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using Spirit.DAL;
using Spirit.UI;
using Spirit.UI.Code;
using Xunit;

namespace Spirit.Tests
{
    [Collection("db")]
    public class UploadTests : IClassFixture<ServerFixture>
    {
        readonly ServerFixture server;
        readonly EnteringDAL enterDal = new EnteringDAL();

        public UploadTests(ServerFixture server)
        {
            this.server = server;
        }

        // Card 803 of grade 801, subject 802, exam nid; 0101 and 0102 are the stand-in's students, 0899 only the teacher's local list.
        FormUpload Setup(string nid, params string[] paths)
        {
            // students[i] is paired with paths[i] in the insert loop, so at least three paths must
            // be passed.
            List<student> students = new[] { "0101", "0102", "0899" }.Select(c => new student { code = c, name = "学生" + c, year_id = "801", year = "八年级", grade_id = "1" }).ToList();
            General.TeacherJions = new TeacherJion { content = new content { uid = "1001", year_id = "801", year = "八年级", subject_id = "802", subject = "数学", student = students } };
            General.NameTestList = new NameTestList { content = new List<Nametest> { new Nametest { test_id = nid, name = "期中" } } };
            General.Temp = new List<Temp> { new Temp { id = "803", Name = "卡" } };
            new SettingsDAL().SettingsSave("数学", false, false, 1, 4, "801", "802", "803", "1,2,单选,客观,2,0", 0, 0, nid, "1-4|2-4", "A");
            DataTable dt = General.List2DataTable(students);
            // One recognised row per student, each with objective answers 'A' and 'B'.
            for (int i = 0; i < 3; i++)
                enterDal.InsertData("801", "802", "数学", "803", paths[i], "0:", "", 0, students[i].code, "0", "[1],[2]", "'A','B'", "A", "0", dt, nid);
            // a sheet whose exam code is wrong is never sent
            enterDal.InsertData("801", "802", "数学", "803", "", "-6:考号错误", "考号错误", -6, "01#1", "0", "", "", "A", "0", dt, nid);
            return new FormUpload();
        }

        // Mono's web services switch the process to its web configuration on first use, which under the
        // test runner (no entry assembly) loses this assembly's config file; the test puts it back.
        static string Call(FormUpload form, string method)
        {
            // configSystem is read before the call and written back in finally, even when the
            // invoked method throws.
            FieldInfo config = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            object keep = config.GetValue(null);
            try
            {
                // Invokes a private parameterless instance method by name; an exception it throws
                // arrives wrapped in TargetInvocationException.
                return (string)typeof(FormUpload).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
            }
            finally
            {
                config.SetValue(null, keep);
            }
        }

        [Fact]
        public void ScoresAreSentAndTheRefusedCodeStaysUnsent()
        {
            // Deleting score.txt first means the Contains checks below see only this run's post.
            File.Delete(Path.Combine(server.Folder, "score.txt"));
            FormUpload form = Setup("805", "卷甲.png", "b.png", "c.png");

            string url = General.ScoreServerUrl;
            // Nothing is expected to listen on port 1, so this call reports an error and all three
            // rows keep flag=0.
            General.ScoreServerUrl = "http://127.0.0.1:1/Score.ashx";
            Assert.StartsWith("错误：", Call(form, "UploadCj"));
            General.ScoreServerUrl = url;
            Assert.Equal(3, enterDal.GetInfoDatacj("801", "802", "803", "flag=0", "805").Rows.Count);

            // Two rows are sent: 0101 and 0102 are known to the server, 0899 is only in the local
            // list and stays unsent, and the -6 row is never sent.
            Assert.Equal("成功上传2条成绩", Call(form, "UploadCj"));
            string sent = File.ReadAllText(Path.Combine(server.Folder, "score.txt"));
            Assert.Contains("\"uid\":\"1001\",\"test_id\":\"805\"", sent);
            Assert.Contains("\"0\":\"0101\"", sent);
            Assert.Contains("\"0\":\"0102\"", sent);
            Assert.Contains("\"1\":\"A\"", sent);
            Assert.Contains("\"path\":\"卷甲.png\"", sent);
            Assert.DoesNotContain("01#1", sent);
            DataRow left = enterDal.GetInfoDatacj("801", "802", "803", "flag=0", "805").Rows.Cast<DataRow>().Single();
            Assert.Equal("0899", left["ExamCode"].ToString());

            // A second call finds nothing the server accepts.
            Assert.Equal("成功上传0条成绩", Call(form, "UploadCj"));
        }

        [Fact]
        public void SheetImagesReachTheUploadFolderAndAreMarked()
        {
            // Fixed temp folder; each PNG has its black square at a different x, so the three
            // files differ byte for byte.
            string dir = Path.Combine(Path.GetTempPath(), "spirit-upload-test");
            Directory.CreateDirectory(dir);
            string[] paths = new string[3];
            for (int i = 0; i < 3; i++)
            {
                paths[i] = Path.Combine(dir, "p" + i + ".png");
                using (Bitmap bmp = new Bitmap(40, 30))
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    g.FillRectangle(Brushes.Black, 5 + i * 10, 5, 8, 8);
                    bmp.Save(paths[i]);
                }
                // Clears leftovers of earlier runs; the server keeps each image under Upload at
                // its full local path, minus a leading slash.
                File.Delete(Path.Combine(server.Folder, "Upload", paths[i].TrimStart('/')));
            }
            // the third sheet has two pages
            FormUpload form = Setup("806", paths[0], paths[1], paths[2] + ";" + paths[0]);

            string url = General.SportFileUploadServerUrl;
            General.SportFileUploadServerUrl = "http://127.0.0.1:1/FileUpload.asmx";
            // With the server unreachable, no image counts as uploaded and all three rows keep
            // flag=0.
            Assert.Equal("成功上传0份试卷图片", Call(form, "UploadImage"));
            General.SportFileUploadServerUrl = url;
            Assert.Equal(3, enterDal.GetInfoDataimage("801", "802", "803", "flag=0", "806").Rows.Count);

            // Three sheets are counted, although the third carries two files, one of them paths[0]
            // again.
            Assert.Equal("成功上传3份试卷图片", Call(form, "UploadImage"));
            foreach (string p in paths)
                Assert.Equal(File.ReadAllBytes(p), File.ReadAllBytes(Path.Combine(server.Folder, "Upload", p.TrimStart('/'))));
            // Once every row is marked, a further call finds nothing to send.
            Assert.Equal("没有需要上传的图片", Call(form, "UploadImage"));
        }
    }
}

using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Spirit.DAL;
using Spirit.UI;
using Spirit.UI.Code;
using Xunit;

namespace Spirit.Tests
{
    [Collection("db")]
    public class StudentFormTests
    {
        // 导入: a comma-separated file, short and long lines mixed, goes in under the grade chosen on the form and shows in the grid.
        [Fact]
        public void ImportedFileFillsTheGradeAndTheList()
        {
            General.TeacherJions = new TeacherJion { content = new content { year_id = "900", year = "G900" } };
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "90000001, 甲 ,1班\n\n90000002,乙,2班,s2,5\n");
            try
            {
                using (FormStudent form = new FormStudent())
                {
                    form.Show();
                    typeof(FormStudent).GetMethod("ImportFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { path });
                    DataTable rows = new StudentDAL().StudentInfo("grade='G900' order by examcode");
                    Assert.Equal("90000001|甲|1班||,90000002|乙|2班|s2|5", string.Join(",", rows.Rows.Cast<DataRow>().Select(r => string.Join("|", r["ExamCode"], r["Name"], r["Class"], r["StuCode"], r["Index"]))));
                    Assert.Equal(new StudentDAL().StudentInfo().Rows.Count, ((DataGridView)form.Controls.Find("dgvData", true)[0]).Rows.Count);
                }
            }
            finally
            {
                File.Delete(path);
                new StudentDAL().StudentInfo("grade='G900'").Rows.Cast<DataRow>().ToList().ForEach(r => new StudentDAL().StudentDel(r["Id"].ToString()));
            }
        }
    }
}

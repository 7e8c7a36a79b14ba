/*
 * UI tests of the student-list form and the main window, plus MessageAnswer, which keeps their
 * modal boxes from blocking the test thread. The student test sets General.TeacherJions and clears
 * the student table first. It then types into the form through Enter, reads the grid after each
 * step and counts the boxes raised.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Spirit.DAL;
using Spirit.UI;
using Spirit.UI.Code;
using Xunit;

namespace Spirit.Tests
{
    // Answers every modal box that this thread opens while it lives with one result, counts them
    // and keeps the last message box's text.
    sealed class MessageAnswer : IDisposable
    {
        /// <summary>
        /// This Windows Forms timer ticks on the thread's message loop, so it also runs while a box
        /// shown by a click is waiting in its own loop.
        /// </summary>
        readonly Timer timer = new Timer { Interval = 50 };
        public int Count;
        public string Text;

        public MessageAnswer(DialogResult result)
        {
            timer.Tick += (s, e) =>
            {
                // Copies the matching forms to a list before changing them, since closing a box
                // changes OpenForms; forms with InvokeRequired belong to other threads and are
                // skipped.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !f.InvokeRequired).ToList())
                {
                    // Mono's message box keeps its text in this field
                    Text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box) as string;
                    // Setting DialogResult on a modal form closes it and ends its ShowDialog with
                    // that result.
                    box.DialogResult = result;
                    // Tests read Count before and after an action to see how many boxes it raised.
                    Count++;
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            // Disposing the timer stops its ticks, so boxes raised after this are no longer
            // answered.
            timer.Dispose();
        }
    }

    [Collection("db")]
    public class StudentFormTests
    {
        /// <summary>
        /// Fills the three text boxes and clicks the named button; Find with true searches nested
        /// controls.
        /// </summary>
        static void Enter(Form form, string button, string examCode, string name, string className)
        {
            ((TextBox)form.Controls.Find("txtExamCode", true)[0]).Text = examCode;
            ((TextBox)form.Controls.Find("txtName", true)[0]).Text = name;
            ((TextBox)form.Controls.Find("txtClass", true)[0]).Text = className;
            ((Button)form.Controls.Find(button, true)[0]).PerformClick();
        }

        // 学生信息: two added, the first edited, the second deleted, then all cleared; an empty name is refused.
        [Fact]
        public void StudentsAreAddedEditedDeletedAndCleared()
        {
            // ColumnGrade shows this year, G900, for every row rather than the class typed in.
            General.TeacherJions = new TeacherJion { content = new content { year_id = "900", year = "G900" } };
            new StudentDAL().StudentClear();
            using (FormStudent form = new FormStudent())
            using (MessageAnswer answer = new MessageAnswer(DialogResult.OK))
            {
                form.Show();
                DataGridView grid = (DataGridView)form.Controls.Find("dgvData", true)[0];
                Func<string> names = () => string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ColumnExamCode"].Value + ":" + r.Cells["ColumnName"].Value + ":" + r.Cells["ColumnGrade"].Value));

                Enter(form, "btnAdd", "90000001", "甲", "1班");
                Enter(form, "btnAdd", "90000002", "乙", "2班");
                // The blank name is refused: one box is shown and no row is added.
                Enter(form, "btnAdd", "90000003", " ", "3班");
                Assert.Equal(1, answer.Count);
                Assert.Equal("90000001:甲:G900,90000002:乙:G900", names());

                // CurrentCell picks the row that Edit and Del act on.
                grid.CurrentCell = grid.Rows[0].Cells["ColumnName"];
                Enter(form, "btnEdit", "90000011", "甲二", "1班");
                grid.CurrentCell = grid.Rows[1].Cells["ColumnName"];
                ((Button)form.Controls.Find("btnDel", true)[0]).PerformClick();
                // Edit and delete together raise one further box.
                Assert.Equal(2, answer.Count);
                Assert.Equal("90000011:甲二:G900", names());

                ((Button)form.Controls.Find("btnClear", true)[0]).PerformClick();
                // Clear raises one more box, answered OK, and empties both the grid and the
                // student table.
                Assert.Equal(3, answer.Count);
                Assert.Equal(0, grid.Rows.Count);
                Assert.Empty(new StudentDAL().StudentInfo().Rows);
            }
        }

        // 主窗口: the page left by a menu click is disposed, and one page stays.
        [Fact]
        public void MainWindowDisposesThePageItLeaves()
        {
            General.TeacherJions = new TeacherJion { content = new content { name = "王老师", year_id = "900", year = "G900" } };
            // Each click on btnstu replaces panel2's content, so after the second click the first
            // page must be disposed.
            using (Formain3 main = new Formain3())
            {
                main.Show();
                Button students = (Button)main.Controls.Find("btnstu", true)[0];
                Control panel = main.Controls.Find("panel2", true)[0];
                students.PerformClick();
                Control first = panel.Controls[0];
                students.PerformClick();
                Assert.True(first.IsDisposed);
                Assert.Single(panel.Controls);
            }
        }
    }
}

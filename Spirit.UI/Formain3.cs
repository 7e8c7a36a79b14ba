/*
 * Hosts a main window whose left column of image buttons switches one embedded page in the
 * right-hand panel. Each of the four page buttons shows its active image, resets the other three
 * to their normal images, disposes whatever panel2 holds, then creates a fresh borderless child
 * form, adds it to panel2 and shows it. The title is built once at construction, and the exit
 * button closes the window.
 */
using static Spirit.UI.Code.General;
using StyledForms;
using System;
using System.Windows.Forms;

namespace Spirit.UI {
    public partial class Formain3 : GoogleTalkForm {

        /// <summary>
        /// Appends a fixed version string and the name from TeacherJions.content to the designer
        /// title; content and its name must be set before construction, or the dereference throws.
        /// </summary>
        public Formain3() {
            this.InitializeComponent();
            this.Text = this.Text + " V" + "1.0.0" + "  " + TeacherJions.content.name.ToString();
        }

        /// <summary>
        /// Each page handler acts only when raised by the button of its own name, which the
        /// designer wires it to; a sender that is not a Button leaves button null and throws on
        /// Name.
        /// </summary>
        private void btnset_Click(object sender, EventArgs e) {
            Button button = sender as Button;
            if (button.Name == "btnset") {
                // The clicked button gets its active image and the other three get their normal
                // images, so exactly one page button looks selected.
                button.BackgroundImage = Properties.Resources.sjlr02;
                this.btnsj.BackgroundImage = Properties.Resources.scsj01;
                this.btnsc.BackgroundImage = Properties.Resources.sjlr03;
                this.btnstu.BackgroundImage = Properties.Resources.xsxx01;
                FormAnswer formAnswer = new FormAnswer();
                formAnswer.FormBorderStyle = FormBorderStyle.None;
                // A Form must be non-top-level before it can be added to another control's
                // Controls collection, so this has to come before the Add below.
                formAnswer.TopLevel = false;
                // Clearing first keeps exactly one page in the content area; the old page is
                // disposed, which also takes it out of panel2.
                while (this.panel2.Controls.Count > 0) this.panel2.Controls[0].Dispose();
                this.panel2.Controls.Clear();
                this.panel2.Controls.Add(formAnswer);
                formAnswer.AutoSize = true;
                formAnswer.Show();
            }
        }

        private void btnsc_Click(object sender, EventArgs e) {
            Button button = sender as Button;
            if (button.Name == "btnsc") {
                button.BackgroundImage = Properties.Resources.sjlr04;
                this.btnsj.BackgroundImage = Properties.Resources.scsj01;
                this.btnset.BackgroundImage = Properties.Resources.sjlr01;
                this.btnstu.BackgroundImage = Properties.Resources.xsxx01;
                // A new page is built on every click, so anything entered on the previous page is
                // lost when switching.
                FormEntering formEntering = new FormEntering();
                formEntering.FormBorderStyle = FormBorderStyle.None;
                formEntering.TopLevel = false;
                while (this.panel2.Controls.Count > 0) this.panel2.Controls[0].Dispose();
                this.panel2.Controls.Clear();
                this.panel2.Controls.Add(formEntering);
                formEntering.AutoSize = true;
                formEntering.Show();
            }
        }

        private void btnsj_Click(object sender, EventArgs e) {
            Button button = sender as Button;
            if (button.Name == "btnsj") {
                button.BackgroundImage = Properties.Resources.scsj02;
                this.btnset.BackgroundImage = Properties.Resources.sjlr01;
                this.btnsc.BackgroundImage = Properties.Resources.sjlr03;
                this.btnstu.BackgroundImage = Properties.Resources.xsxx01;
                FormUpload formUpload = new FormUpload();
                formUpload.FormBorderStyle = FormBorderStyle.None;
                formUpload.TopLevel = false;
                while (this.panel2.Controls.Count > 0) this.panel2.Controls[0].Dispose();
                this.panel2.Controls.Clear();
                this.panel2.Controls.Add(formUpload);
                formUpload.AutoSize = true;
                formUpload.Show();
            }
        }

        private void btnstu_Click(object sender, EventArgs e) {
            Button button = sender as Button;
            if (button.Name == "btnstu") {
                button.BackgroundImage = Properties.Resources.xsxx02;
                this.btnsj.BackgroundImage = Properties.Resources.scsj01;
                this.btnsc.BackgroundImage = Properties.Resources.sjlr03;
                this.btnset.BackgroundImage = Properties.Resources.sjlr01;
                FormStudent formStudent = new FormStudent();
                formStudent.FormBorderStyle = FormBorderStyle.None;
                formStudent.TopLevel = false;
                while (this.panel2.Controls.Count > 0) this.panel2.Controls[0].Dispose();
                this.panel2.Controls.Clear();
                this.panel2.Controls.Add(formStudent);
                formStudent.AutoSize = true;
                formStudent.Show();
            }
        }

        private void Formain3_Load(object sender, EventArgs e) {
        }

        /// <summary>
        /// Closing the window also disposes it, along with the page embedded in panel2.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e) {
            this.Close();
        }
    }
}

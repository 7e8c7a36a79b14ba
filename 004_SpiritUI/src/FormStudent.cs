using System.Windows.Forms;

namespace Spirit.UI
{
    public partial class FormStudent : Form
    {
        public FormStudent()
        {
        }
    }
}

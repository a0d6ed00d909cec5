using System.Reflection;
using System.Windows.Forms;

namespace NaviViewer
{
    /// <summary>
    /// The about box: the program's name and version, read from the assembly.
    /// </summary>
    public partial class Form3 : Form
    {
        public Form3()
        {
            InitializeComponent();

            AssemblyName name = Assembly.GetExecutingAssembly().GetName();
            lblName.Text = name.Name;
            lblVersion.Text = "Version " + name.Version;
        }
    }
}

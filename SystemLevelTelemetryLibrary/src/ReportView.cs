/*
 * Shows report text in a read-only rich text box that the TextBox property gets and sets as plain
 * text.
 */
using System.Windows.Forms;

namespace System_Level_Telemetry_Library
{
    public partial class ReportView : Form
    {
        public ReportView()
        {
            InitializeComponent();
            richTextBox1.ReadOnly = true;

        }

        public string TextBox
        {
            get
            {
                return richTextBox1.Text;
            }
            set
            {
                richTextBox1.Text = value;
            }
        }

    }
}

/*
 * Shows "Connecting to" followed by the address given to the constructor; the text is set only
 * once, so later IPAddress changes leave it as it was.
 */
using System.Windows;
using System.Windows.Controls;
namespace SLTS
{
    public partial class ConnectingToLine : UserControl
    {
        public string IPAddress { get; set; }
        public ConnectingToLine(string ipAddress)
        {
            InitializeComponent();
            IPAddress = ipAddress;
            txtID.Text = "Connecting to " + IPAddress;
        }
    }
}

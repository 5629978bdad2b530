/*
 * Edits a Computer's name and MAC address. Set loads the object into the text boxes, and the
 * Computer getter writes the boxes back into that same object and returns it. Set must therefore
 * come first, or the getter hits a null field.
 */
using System.Windows.Forms;

namespace NASPowerManager
{
    public partial class uxComputerSettings : UserControl
    {
        private Computer _computer;

        public uxComputerSettings()
        {
            InitializeComponent();
        }

        public void Set(Computer computer)
        {
            _computer = computer;
            txtName.Text = computer.Name;
            txtMacAddress.Text = computer.MacAddress;
        }

        public Computer Computer
        {
            get
            {
                _computer.Name = txtName.Text;
                _computer.MacAddress = txtMacAddress.Text;
                return _computer;
            }
        }
    }
}

/*
 * Edits a NetworkFolder's name, description, user and password. Set copies these into four text
 * boxes and keeps the object. The NetworkSharedDrive getter writes the box contents back into that
 * same object before returning it. Calling the getter before Set fails on a null reference.
 */
using System.Windows.Forms;

namespace NASPowerManager
{
    public partial class uxSharedDrive : UserControl
    {
        private NetworkFolder _networkFolder;

        public uxSharedDrive()
        {
            InitializeComponent();
        }

        public void Set(NetworkFolder networkFolder)
        {
            _networkFolder = networkFolder;
            txtName.Text = networkFolder.Name;
            txtDescription.Text = networkFolder.Description;
            txtUser.Text = networkFolder.User;
            txtPassword.Text = networkFolder.Password;
        }

        public NetworkFolder NetworkSharedDrive
        {
            get
            {
                _networkFolder.Name = txtName.Text;
                _networkFolder.Description = txtDescription.Text;
                _networkFolder.User = txtUser.Text;
                // The password moves between the text box and the object as plain text.
                _networkFolder.Password = txtPassword.Text;
                return _networkFolder;
            }
        }
    }
}

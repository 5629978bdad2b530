/*
 * Edits a CustomApplication's name and required drives through a checked list built from the
 * available mapped drives. Set adds one item per available drive, checked when the application
 * already requires a drive with the same letter. Get writes the name and checked drives back into
 * the same object. Both calls must receive the same list in the same order, because Get maps
 * checked positions back by index.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace NASPowerManager
{
    public partial class uxCustomApplicationSettings : UserControl
    {
        private CustomApplication _customApplication;

        public uxCustomApplicationSettings()
        {
            InitializeComponent();
        }

        public void Set(CustomApplication customApplication, List<MappedNetworkDrive> availableMappedNetworkDrives)
        {
            _customApplication = customApplication;
            txtName.Text = customApplication.Name;

            clbRequiredDrives.Items.Clear();
            foreach (MappedNetworkDrive mappedNetworkDrive in availableMappedNetworkDrives)
            {
                bool required = false;
                foreach (MappedNetworkDrive requiredNetworkDrive in customApplication.RequiredAvailableNetworkDrives)
                {
                    // Matching is by letter only, so a required drive whose letter is not offered
                    // gets no item and is dropped on the next Get.
                    if (requiredNetworkDrive.DriveLetter == mappedNetworkDrive.DriveLetter) required = true;
                }
                // Item text looks like "Z -> \\nas\music".
                clbRequiredDrives.Items.Add(mappedNetworkDrive.DriveLetter + " -> " + mappedNetworkDrive.UNC, required);
            }
        }

        public CustomApplication Get(List<MappedNetworkDrive> availableMappedNetworkDrives)
        {
            _customApplication.Name = txtName.Text;
            // Get replaces the list rather than editing it, so the previous list object itself is
            // left unchanged.
            _customApplication.RequiredAvailableNetworkDrives = new List<MappedNetworkDrive>();
            foreach (int index in clbRequiredDrives.CheckedIndices)
            {
                _customApplication.RequiredAvailableNetworkDrives.Add(availableMappedNetworkDrives[index]);
            }
            return _customApplication;
        }
    }
}

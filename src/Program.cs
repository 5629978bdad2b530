/*
 * Starts the application. It resolves the configuration file next to the executable and maps the
 * required network drives on a background thread. It then subscribes to computer status updates
 * and runs the configuration form on the main thread. Progress, mapping results and ping status
 * from the background work are only written to the console.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace NASPowerManager
{
    static class Program
    {
        private static AsynchNasManagement.MapNetworkDrives _mapNetworkDrives;
        private static AsynchNasManagement.ComputerStatus _computerStatus;

        [STAThread]
        static void Main()
        {
            // Path.Combine joins a relative setting to the executable's folder; an absolute
            // setting would replace that folder entirely.
            string configurationFilePath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Properties.Settings.Default.ConfigurationFilePath);

            _mapNetworkDrives = new AsynchNasManagement.MapNetworkDrives(configurationFilePath, ProgressUpdate, ProgressHide);
            Thread mapThread = new Thread(new ThreadStart(_mapNetworkDrives.MapAllRequiredNetworkDrives));
            // A background thread does not keep the process alive once the form closes and Main
            // returns.
            mapThread.IsBackground = true;
            mapThread.Start();

            // Loads its own Configuration from the same file, separately from the drive-mapping
            // object.
            _computerStatus = new AsynchNasManagement.ComputerStatus(new Configuration(configurationFilePath).Computers);
            _computerStatus.StatusUpdated += new AsynchNasManagement.StatusUpdatedHandler(ComputerStatus_StatusUpdated);

            // Blocks until the configuration form closes.
            Application.Run(new frmConfiguration(configurationFilePath));
        }

        private static void ProgressUpdate(byte[] picture, string status, string subStatus)
        {
            Console.WriteLine(status + " " + subStatus);
        }

        private static void ProgressHide()
        {
            foreach (char driveLetter in _mapNetworkDrives.SuccessfullyMappedDrives)
            {
                Console.WriteLine("Mapped drive " + driveLetter + ":");
            }
            foreach (Exception exception in _mapNetworkDrives.Exceptions)
            {
                Console.WriteLine("Error: " + exception.Message);
            }
        }

        private static void ComputerStatus_StatusUpdated(object sender, AsynchNasManagement.StatusUpdatedArgs args)
        {
            foreach (string computerName in args.Pings.Keys)
            {
                // Assumes IPAddresses has an entry for every name in Pings; a missing key would
                // throw KeyNotFoundException.
                Console.WriteLine("Status: " + computerName + (args.Pings[computerName] ? " answers" : " does not answer") + ", IP address " + args.IPAddresses[computerName]);
            }
        }
    }
}

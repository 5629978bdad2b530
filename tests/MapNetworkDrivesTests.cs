/*
 * Tests drive mapping against localhost. It writes a configuration file to the path from
 * ConfigurationFile.NewPath, which Dispose deletes, describing this machine's drives and a
 * localhost host with its shared folders. It then runs MapAllRequiredNetworkDrives with callbacks
 * that record progress text and count hide calls. Finally it checks the mapped letters, the single
 * reported error and unmapping.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Xunit;

namespace NASPowerManager.Tests
{
    public class MapNetworkDrivesTests : IDisposable
    {
        private string _path = ConfigurationFile.NewPath();
        private List<string> _progress = new List<string>();
        private int _hidden;

        public void Dispose()
        {
            File.Delete(_path);
        }

        /// <summary>
        /// Joins status and subStatus with one space and ignores the picture. The lock covers
        /// progress reports that arrive from more than one thread.
        /// </summary>
        private void ProgressUpdate(byte[] picture, string status, string subStatus)
        {
            lock (_progress) _progress.Add(status + " " + subStatus);
        }

        private void ProgressHide()
        {
            // The test expects exactly one hide request once mapping ends.
            _hidden++;
        }

        [Fact]
        public void MapsTheRequiredDrivesReportsErrorsAndUnmaps()
        {
            Properties.Settings.Default["WakeOnLanAddress"] = "127.0.0.1";
            MappedNetworkDrive publicDrive = ConfigurationFile.Drive('P', "localhost", "Public", true);
            // M is never added to the drive list. It shows up in the expected result only through
            // the Player application.
            MappedNetworkDrive mediaDrive = ConfigurationFile.Drive('M', "localhost", "Media", false);
            Computer thisComputer = ConfigurationFile.Computer(Environment.MachineName);
            thisComputer.MappedNetworkDrives.Add(publicDrive);
            // The localhost entry shares no folder named Missing, so Q produces the one expected
            // exception.
            thisComputer.MappedNetworkDrives.Add(ConfigurationFile.Drive('Q', "localhost", "Missing", true));
            thisComputer.Applications.Add(ConfigurationFile.Application("Player", mediaDrive));
            ConfigurationFile.Write(_path, thisComputer,
                ConfigurationFile.Computer("localhost", new NetworkFolder("Public", "", "", "alice", "secret"), new NetworkFolder("Media", "", "", "", "")));

            AsynchNasManagement.MapNetworkDrives mapNetworkDrives = new AsynchNasManagement.MapNetworkDrives(_path, ProgressUpdate, ProgressHide);
            mapNetworkDrives.MapAllRequiredNetworkDrives();

            List<char> mapped = new List<char>(mapNetworkDrives.SuccessfullyMappedDrives);
            // Sorted so the assertion doesn't depend on the order in which drives were mapped.
            mapped.Sort();
            Assert.Equal(new char[] { 'M', 'P' }, mapped.ToArray());
            Assert.Equal("Network Folder Not Found", Assert.Single(mapNetworkDrives.Exceptions).Message);
            Assert.Contains("Mapping Drive... Error: Network Folder Not Found", _progress);
            Assert.Equal(1, _hidden);

            mapNetworkDrives.UnMapNetworkDrive(publicDrive);
            // A second unmap of the same drive must throw, which shows the first call removed it.
            Assert.Throws<Win32Exception>(delegate { mapNetworkDrives.UnMapNetworkDrive(publicDrive); });
        }
    }
}

/*
 * Writes a three-computer configuration, one named after this machine, and loads it through
 * Configuration. Checks the lookups it offers: the current computer, the computers and drives it
 * requires, the shared folders per server, folder lookup by name and server, and which computers
 * map a given folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace NASPowerManager.Tests
{
    public class ConfigurationTests
    {
        private static string[] Sorted(params string[] names)
        {
            // Sorts in place and returns the same array, so comparisons ignore the order in which
            // the configuration yields computers.
            Array.Sort(names);
            return names;
        }

        private static string[] Names(ICollection<Computer> computers)
        {
            List<string> names = new List<string>();
            foreach (Computer computer in computers) names.Add(computer.Name);
            return Sorted(names.ToArray());
        }

        [Fact]
        public void QueriesAnswerFromTheConfigurationOfThisComputer()
        {
            NetworkFolder publicFolder = new NetworkFolder("Public", "", "", "", "");
            Computer thisComputer = ConfigurationFile.Computer(Environment.MachineName);
            MappedNetworkDrive publicDrive = ConfigurationFile.Drive('P', "NAS1", "Public", true);
            thisComputer.MappedNetworkDrives.Add(publicDrive);
            thisComputer.MappedNetworkDrives.Add(ConfigurationFile.Drive('B', "NAS2", "Backup", false));
            // This drive names its server in lower case, yet the test expects drive M to count
            // under NAS1.
            thisComputer.Applications.Add(ConfigurationFile.Application("Player", ConfigurationFile.Drive('M', "nas1", "Media", false)));
            Computer nas1 = ConfigurationFile.Computer("NAS1", publicFolder, new NetworkFolder("Media", "", "", "", ""));
            Computer nas2 = ConfigurationFile.Computer("NAS2", new NetworkFolder("Backup", "", "", "", ""));
            nas2.MappedNetworkDrives.Add(ConfigurationFile.Drive('S', "NAS1", "Public", false));
            string path = ConfigurationFile.NewPath();
            ConfigurationFile.Write(path, thisComputer, nas1, nas2);
            Configuration configuration = new Configuration(path);
            // The file is deleted right after loading, so every query below must work from what
            // the constructor read.
            File.Delete(path);

            Assert.Equal(Environment.MachineName, configuration.CurrentComputer.Name);
            // Only NAS1 is required, through required drive P and the application's drive M;
            // NAS2's drive B is not required.
            Assert.Equal(new string[] { "NAS1" }, Names(configuration.RequiredComputers));

            Dictionary<string, Dictionary<char, MappedNetworkDrive>> drives = configuration.RequiredMappedNetworkDriveByComputerName;
            // Keys are expected in the order M then P. NAS2 has no entry because its only drive
            // from this machine, B, is not required.
            Assert.Equal(new char[] { 'M', 'P' }, new List<char>(drives["NAS1"].Keys).ToArray());
            Assert.False(drives.ContainsKey("NAS2"));

            Dictionary<string, Dictionary<string, NetworkFolder>> folders = configuration.SharedNetworkFoldersByComputerName;
            // Folders keep the order in which they were added to each computer.
            Assert.Equal(new string[] { "Public", "Media" }, new List<string>(folders["NAS1"].Keys).ToArray());
            Assert.Equal(new string[] { "Backup" }, new List<string>(folders["NAS2"].Keys).ToArray());

            // Name and server are given in lower case but still match Public on NAS1; the UNC is
            // built as \\server\folder.
            NetworkFolder found = configuration.GetNetworkFolder("public", "nas1");
            Assert.Equal("\\\\NAS1\\Public", found.UNC);
            // Public exists only on NAS1, so asking NAS2 gives null.
            Assert.Null(configuration.GetNetworkFolder("Public", "NAS2"));

            // This machine and NAS2 both map NAS1's Public folder, so both are expected here and
            // in the next lookup.
            Assert.Equal(Sorted(Environment.MachineName, "NAS2"), Names(configuration.GetComputersUsingThisNetworkFolder(found).Values));
            Assert.Equal(Sorted(Environment.MachineName, "NAS2"), Names(configuration.GetComputersThatMapThisNetworkSharedFolder(publicDrive)));
        }
    }
}

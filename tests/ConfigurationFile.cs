/*
 * Test helpers that make a unique temporary file path, build Computer, MappedNetworkDrive and
 * CustomApplication objects, and serialize a list of computers with BinaryFormatter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace NASPowerManager.Tests
{
    // Builds configurations and writes them as frmConfiguration writes its file.
    static class ConfigurationFile
    {
        public static string NewPath()
        {
            // A GUID in the name keeps each test's file apart; callers delete it themselves.
            return Path.Combine(Path.GetTempPath(), "nas-" + Guid.NewGuid().ToString("N") + ".dat");
        }

        public static void Write(string path, params Computer[] computers)
        {
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                // The computers are wrapped in a List<Computer>, the shape the tests load back
                // through new Configuration(path).
                new BinaryFormatter().Serialize(fs, new List<Computer>(computers));
            }
        }

        public static Computer Computer(string name, params NetworkFolder[] sharedNetworkFolders)
        {
            Computer computer = new Computer();
            computer.Name = name;
            foreach (NetworkFolder networkFolder in sharedNetworkFolders)
            {
                // Each folder's Server is overwritten with this computer's name, whatever it was
                // set to before.
                networkFolder.Server = name;
                computer.SharedNetworkFolders.Add(networkFolder);
            }
            return computer;
        }

        public static MappedNetworkDrive Drive(char driveLetter, string serverName, string networkSharedFolder, bool required)
        {
            // Only the drive's fields are set. Whether ServerName and NetworkSharedFolder match a
            // configured folder is left to the caller.
            MappedNetworkDrive drive = new MappedNetworkDrive();
            drive.DriveLetter = driveLetter;
            drive.ServerName = serverName;
            drive.NetworkSharedFolder = networkSharedFolder;
            drive.Required = required;
            return drive;
        }

        public static CustomApplication Application(string name, params MappedNetworkDrive[] requiredDrives)
        {
            CustomApplication application = new CustomApplication();
            application.Name = name;
            application.RequiredAvailableNetworkDrives.AddRange(requiredDrives);
            return application;
        }
    }
}

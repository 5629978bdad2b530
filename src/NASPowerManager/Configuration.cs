/*
 * Loads a stored list of Computer objects from a file into a dictionary keyed by upper-cased
 * computer name, then answers questions about that set. It finds which entry is the local machine,
 * which servers and drive letters the local machine's applications and required mapped drives
 * depend on, which folders each server shares, and which computers map a given share. Computer and
 * server names are upper-cased before every lookup. The dictionary is filled once in the
 * constructor, while each query property builds a new result on every access.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace NASPowerManager
{
    public class Configuration
    {
        /// <summary>
        /// Keyed by upper-cased Computer.Name and set only by the constructor. The Computers
        /// property returns this same instance, so changes a caller makes to it are seen by every
        /// query below.
        /// </summary>
        public Dictionary<string, Computer> _Computers;

        /// <summary>
        /// A missing file gives an empty configuration. An existing file is read in full before the
        /// object can be used.
        /// </summary>
        public Configuration(string configurationFilePath)
        {
            _Computers = ReadConfigurationFile(configurationFilePath);
        }

        private Dictionary<string, Computer> ReadConfigurationFile(string configurationFilePath)
        {
            Dictionary<string, Computer> computers = new Dictionary<string, Computer>();

            List<Computer> computersList;
            // When the file is absent, the list is empty, so CurrentComputer returns null and
            // every query returns an empty result.
            if (File.Exists(configurationFilePath))
            {
                using (FileStream fileStream = new FileStream(configurationFilePath, FileMode.Open))
                {
                    BinaryFormatter binaryFormatter = new BinaryFormatter();
                    // The cast throws InvalidCastException if the deserialized root object is not
                    // a List<Computer>.
                    computersList = (List<Computer>)binaryFormatter.Deserialize(fileStream);
                    fileStream.Close();
                }
            }
            else
            {
                computersList = new List<Computer>();
            }

            foreach (Computer computer in computersList)
            {
                // Two computers whose names differ only in case, such as "nas1" and "NAS1", both
                // produce the key "NAS1". The second Add then throws ArgumentException and the
                // constructor fails.
                computers.Add(computer.Name.ToUpper(), computer);
            }

            return computers;
        }

        public Dictionary<string, Computer> Computers
        {
            get { return _Computers; }
        }

        /// <summary>
        /// Returns null when the local machine name is not in the configuration. Both dependency
        /// properties below check for that before reading Applications or MappedNetworkDrives.
        /// </summary>
        public Computer CurrentComputer
        {
            get
            {
                if (_Computers.ContainsKey(Environment.MachineName.ToUpper())) return _Computers[Environment.MachineName.ToUpper()];
                else return null;
            }
        }

        /// <summary>
        /// Lists configured computers the local machine depends on: servers behind drives its
        /// applications require, then servers behind its own drives flagged Required. Servers
        /// missing from the configuration are skipped. Contains keeps each one once, so an
        /// application drive on "nas1" and a required drive on "NAS1" give a single entry.
        /// </summary>
        public List<Computer> RequiredComputers
        {
            get
            {
                List<Computer> requiredComputers = new List<Computer>();

                if (CurrentComputer != null)
                {
                    // Application drives are taken without checking their Required flag, unlike
                    // the computer's own drives further down.
                    foreach (CustomApplication customApplication in CurrentComputer.Applications)
                    {
                        foreach (MappedNetworkDrive mappedNetworkDrive in customApplication.RequiredAvailableNetworkDrives)
                        {
                            if (_Computers.ContainsKey(mappedNetworkDrive.ServerName.ToUpper())
                                && !requiredComputers.Contains(_Computers[mappedNetworkDrive.ServerName.ToUpper()]))
                                requiredComputers.Add(_Computers[mappedNetworkDrive.ServerName.ToUpper()]);
                        }
                    }

                    foreach (MappedNetworkDrive mappedNetworkDrive in CurrentComputer.MappedNetworkDrives)
                    {
                        if (mappedNetworkDrive.Required)
                        {
                            if (_Computers.ContainsKey(mappedNetworkDrive.ServerName.ToUpper()))
                            {
                                if (!requiredComputers.Contains(_Computers[mappedNetworkDrive.ServerName.ToUpper()]))
                                {
                                    requiredComputers.Add(_Computers[mappedNetworkDrive.ServerName.ToUpper()]);
                                }
                            }
                        }
                    }
                }

                return requiredComputers;
            }
        }

        /// <summary>
        /// Groups the same two drive sets by upper-cased server name, then by drive letter. Unlike
        /// RequiredComputers, it keeps servers that are not in the configuration. The first drive
        /// seen for a letter wins, and application drives are read first. So if an application and
        /// the computer both use Z on "NAS", the application's drive is kept.
        /// </summary>
        public Dictionary<string, Dictionary<char, MappedNetworkDrive>> RequiredMappedNetworkDriveByComputerName
        {
            get
            {
                Dictionary<string, Dictionary<char, MappedNetworkDrive>> requiredMappedNetworkDriveByComputerName =
                    new Dictionary<string, Dictionary<char, MappedNetworkDrive>>();

                if (CurrentComputer != null)
                {
                    foreach (CustomApplication customApplication in CurrentComputer.Applications)
                    {
                        foreach (MappedNetworkDrive mappedNetworkDrive in customApplication.RequiredAvailableNetworkDrives)
                        {
                            if (!requiredMappedNetworkDriveByComputerName.ContainsKey(mappedNetworkDrive.ServerName.ToUpper()))
                                requiredMappedNetworkDriveByComputerName.Add(mappedNetworkDrive.ServerName.ToUpper(), new Dictionary<char, MappedNetworkDrive>());

                            if (!requiredMappedNetworkDriveByComputerName[mappedNetworkDrive.ServerName.ToUpper()].ContainsKey(mappedNetworkDrive.DriveLetter))
                                requiredMappedNetworkDriveByComputerName[mappedNetworkDrive.ServerName.ToUpper()].Add(mappedNetworkDrive.DriveLetter, 
                                    mappedNetworkDrive);
                        }
                    }

                    foreach (MappedNetworkDrive mappedNetworkDrive in CurrentComputer.MappedNetworkDrives)
                    {
                        // Only the computer's own drives need the Required flag to be included.
                        if (!mappedNetworkDrive.Required) continue;
                        if (!requiredMappedNetworkDriveByComputerName.ContainsKey(mappedNetworkDrive.ServerName.ToUpper()))
                            requiredMappedNetworkDriveByComputerName.Add(mappedNetworkDrive.ServerName.ToUpper(),
                                new Dictionary<char, MappedNetworkDrive>());

                        if (!requiredMappedNetworkDriveByComputerName[mappedNetworkDrive.ServerName.ToUpper()].ContainsKey(mappedNetworkDrive.DriveLetter))
                            requiredMappedNetworkDriveByComputerName[mappedNetworkDrive.ServerName.ToUpper()].Add(mappedNetworkDrive.DriveLetter,
                                mappedNetworkDrive);
                    }
                }

                return requiredMappedNetworkDriveByComputerName;
            }
        }

        /// <summary>
        /// Collects every configured computer's shared folders, keyed by upper-cased
        /// NetworkFolder.Server and then by folder name as stored. "Data" and "DATA" on one server
        /// therefore become two entries, while a repeated exact name keeps the first folder found.
        /// </summary>
        public Dictionary<string, Dictionary<string, NetworkFolder>> SharedNetworkFoldersByComputerName
        {
            get
            {
                Dictionary<string, Dictionary<string, NetworkFolder>> sharedNetworkFolders = new Dictionary<string, Dictionary<string, NetworkFolder>>();

                foreach (Computer computer in _Computers.Values)
                {
                    foreach (NetworkFolder networkFolder in computer.SharedNetworkFolders)
                    {
                        if (!sharedNetworkFolders.ContainsKey(networkFolder.Server.ToUpper()))
                            sharedNetworkFolders.Add(networkFolder.Server.ToUpper(), new Dictionary<string, NetworkFolder>());

                        if (!sharedNetworkFolders[networkFolder.Server.ToUpper()].ContainsKey(networkFolder.Name))
                            sharedNetworkFolders[networkFolder.Server.ToUpper()].Add(networkFolder.Name, networkFolder);
                    }
                }

                return sharedNetworkFolders;
            }
        }

        /// <summary>
        /// Matches drives on UNC with string ==, which is case-sensitive, so "\\NAS\Data" does not
        /// match "\\nas\data". Keying by upper-cased name adds each computer only once.
        /// </summary>
        public Dictionary<string, Computer> GetComputersUsingThisNetworkFolder(NetworkFolder networkFolder)
        {
            Dictionary<string, Computer> computersUsingThisNetworkFolder = new Dictionary<string, Computer>();

            foreach (Computer computer in _Computers.Values)
            {
                foreach (MappedNetworkDrive mappedNetworkDrive in computer.MappedNetworkDrives)
                {
                    if (networkFolder.UNC == mappedNetworkDrive.UNC)
                    {
                        if (!computersUsingThisNetworkFolder.ContainsKey(computer.Name.ToUpper()))
                        {
                            computersUsingThisNetworkFolder.Add(computer.Name.ToUpper(), computer);
                        }
                    }
                }
            }

            return computersUsingThisNetworkFolder;
        }

        /// <summary>
        /// Name and server are compared without regard to case. The first match in dictionary
        /// enumeration order is returned, or null if none matches. A null argument throws when
        /// ToUpper is called on it.
        /// </summary>
        public NetworkFolder GetNetworkFolder(string networkFolderName, string serverName)
        {
            foreach (Computer computer in _Computers.Values)
            {
                foreach (NetworkFolder networkFolder in computer.SharedNetworkFolders)
                {
                    if (networkFolderName.ToUpper() == networkFolder.Name.ToUpper() && serverName.ToUpper() == networkFolder.Server.ToUpper())
                        return networkFolder;
                }
            }

            return null;
        }

        /// <summary>
        /// Works like GetComputersUsingThisNetworkFolder but starts from a drive's UNC and returns
        /// a list. The break adds a computer only once even when several of its drives share that
        /// UNC.
        /// </summary>
        public List<Computer> GetComputersThatMapThisNetworkSharedFolder(MappedNetworkDrive mappedNetworkDrive)
        {
            List<Computer> computers = new List<Computer>();
            foreach (Computer computer in Computers.Values)
            {
                foreach (MappedNetworkDrive mappedNetworkDrive2 in computer.MappedNetworkDrives)
                {
                    if (mappedNetworkDrive2.UNC == mappedNetworkDrive.UNC)
                    {
                        computers.Add(computer);
                        break;
                    }
                }
            }
            return computers;
        }
    }
}

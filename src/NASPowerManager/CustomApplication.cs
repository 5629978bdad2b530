/*
 * A serializable record of a named application and the mapped drives it depends on. The
 * constructor starts with an empty name and an empty list, so neither is null on a new instance.
 * Both setters accept any value, including null.
 */
using System;
using System.Collections.Generic;

namespace NASPowerManager
{
    [Serializable]
    public class CustomApplication
    {
        string m_Name;
        /// <summary>
        /// uxCustomApplicationSettings matches these entries against the available drives by drive
        /// letter only.
        /// </summary>
        List<MappedNetworkDrive> m_RequiredAvailableNetworkDrives;

        public CustomApplication()
        {
            m_Name = "";
            m_RequiredAvailableNetworkDrives = new List<MappedNetworkDrive>();
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        public List<MappedNetworkDrive> RequiredAvailableNetworkDrives
        {
            get { return m_RequiredAvailableNetworkDrives; }
            set { m_RequiredAvailableNetworkDrives = value; }
        }
    }
}

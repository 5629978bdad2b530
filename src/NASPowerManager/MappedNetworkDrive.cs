/*
 * A serializable description of one drive mapping: a drive letter, a server and a shared folder,
 * combined on demand into a UNC path, plus a Required flag.
 */
using System;

namespace NASPowerManager
{
    [Serializable]
    public class MappedNetworkDrive
    {
        /// <summary>
        /// The constructor does not set this field, so a new instance has the letter '\0' and
        /// Required false.
        /// </summary>
        char m_DriveLetter;
        string m_ServerName;
        string m_NetworkSharedFolder;
        bool m_Required;

        public MappedNetworkDrive()
        {
            m_ServerName = "";
            m_NetworkSharedFolder = "";
        }

        public char DriveLetter
        {
            get { return m_DriveLetter; }
            set { m_DriveLetter = value; }
        }
        public string ServerName
        {
            get { return m_ServerName; }
            set { m_ServerName = value; }
        }
        public string NetworkSharedFolder
        {
            get { return m_NetworkSharedFolder; }
            set { m_NetworkSharedFolder = value; }
        }
        public bool Required
        {
            get { return m_Required; }
            set { m_Required = value; }
        }
        public string UNC
        {
            // Built fresh on each read; for example, server "nas" and folder "music" give
            // \\nas\music, with no trailing backslash.
            get { return "\\\\" + m_ServerName + "\\" + m_NetworkSharedFolder; }
        }
    }
}

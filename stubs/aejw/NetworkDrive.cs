// Stand-in for aejw.Network.NetworkDrive, aejw's drive-mapping class over the Windows
// network-drive API, which can't be had here. It keeps the drives mapped by this process
// and fails as the API would, with a Win32Exception carrying the Windows error code.
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace aejw.Network
{
    public class NetworkDrive
    {
        private const int ERROR_BAD_NET_NAME = 67;
        private const int ERROR_ALREADY_ASSIGNED = 85;
        private const int ERROR_BAD_DEVICE = 1200;
        private const int ERROR_NOT_CONNECTED = 2250;

        // drive letter -> { share name, user }
        private static Dictionary<char, string[]> m_MappedDrives = new Dictionary<char, string[]>();

        /// <summary>
        /// Persistent, PromptForCredentials and SaveCredentials are stored but never read in this
        /// stub, whereas the real class passes them to Windows as connection options.
        /// </summary>
        private bool m_Force;
        private bool m_Persistent;
        private bool m_PromptForCredentials;
        private bool m_SaveCredentials;
        private string m_LocalDrive;
        private string m_ShareName;

        public bool Force
        {
            get { return m_Force; }
            set { m_Force = value; }
        }
        public bool Persistent
        {
            get { return m_Persistent; }
            set { m_Persistent = value; }
        }
        public bool PromptForCredentials
        {
            get { return m_PromptForCredentials; }
            set { m_PromptForCredentials = value; }
        }
        public bool SaveCredentials
        {
            get { return m_SaveCredentials; }
            set { m_SaveCredentials = value; }
        }
        public string LocalDrive
        {
            get { return m_LocalDrive; }
            set { m_LocalDrive = value; }
        }
        public string ShareName
        {
            get { return m_ShareName; }
            set { m_ShareName = value; }
        }

        public void MapDrive()
        {
            MapDrive(null, null);
        }

        public void MapDrive(string password)
        {
            MapDrive(null, password);
        }

        public void MapDrive(string user, string password)
        {
            char letter = GetLetter();
            if (m_ShareName == null || !Regex.IsMatch(m_ShareName, @"^\\\\[^\\]+\\[^\\]+\\?$"))
                throw new Win32Exception(ERROR_BAD_NET_NAME);

            lock (m_MappedDrives)
            {
                if (m_MappedDrives.ContainsKey(letter) && !m_Force)
                    throw new Win32Exception(ERROR_ALREADY_ASSIGNED);
                // Only records the mapping in this process's static table, ignoring the password;
                // unlike the real class, no Windows drive is connected and no credentials are
                // checked.
                m_MappedDrives[letter] = new string[] { m_ShareName, user };
            }
        }

        public void UnMapDrive()
        {
            char letter = GetLetter();
            lock (m_MappedDrives)
            {
                if (!m_MappedDrives.Remove(letter))
                    throw new Win32Exception(ERROR_NOT_CONNECTED);
            }
        }

        private char GetLetter()
        {
            if (m_LocalDrive == null || !Regex.IsMatch(m_LocalDrive, "^[A-Za-z]:?$"))
                throw new Win32Exception(ERROR_BAD_DEVICE);
            return char.ToUpper(m_LocalDrive[0]);
        }
    }
}

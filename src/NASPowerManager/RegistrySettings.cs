/*
 * Reads, adds and removes a program's entry under the Windows Run key, in the machine-wide hive
 * when allUsers is true and in the current user's hive otherwise.
 */
using Microsoft.Win32;

namespace NASPowerManager
{
    public static class RegistrySettings
    {
        private const string RUNKEY = "Software\\Microsoft\\Windows\\CurrentVersion\\Run";

        /// <summary>
        /// Writable access uses CreateSubKey, which creates the Run key if it is absent. Read
        /// access uses OpenSubKey, which returns null for a missing key, so IsRunAtStartup checks
        /// for null.
        /// </summary>
        private static RegistryKey OpenRunKey(bool allUsers, bool writable)
        {
            RegistryKey root = allUsers ? Registry.LocalMachine : Registry.CurrentUser;
            return writable ? root.CreateSubKey(RUNKEY) : root.OpenSubKey(RUNKEY);
        }

        public static bool IsRunAtStartup(string applicationName, bool allUsers)
        {
            using (RegistryKey runKey = OpenRunKey(allUsers, false))
            {
                return runKey != null && runKey.GetValue(applicationName) != null;
            }
        }

        public static void AddToStartup(string applicationName, string applicationPath, bool allUsers)
        {
            using (RegistryKey runKey = OpenRunKey(allUsers, true))
            {
                // The path is quoted so that a path with spaces, such as C:\Program Files\App.exe,
                // is taken as one command.
                runKey.SetValue(applicationName, "\"" + applicationPath + "\"");
            }
        }

        public static void RemoveFromStartup(string applicationName, bool allUsers)
        {
            using (RegistryKey runKey = OpenRunKey(allUsers, true))
            {
                // Passing false makes removing an absent entry do nothing instead of throwing.
                runKey.DeleteValue(applicationName, false);
            }
        }
    }
}

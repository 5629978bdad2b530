/*
 * Runs two background jobs for a set of network computers. ComputerStatus pings every configured
 * computer on a timer thread, waits while no network is available, and publishes each pass's ping
 * results and IP addresses through the StatusUpdated event. MapNetworkDrives reads a configuration
 * file and starts one asynchronous worker per server. Each worker keeps waking its server until it
 * answers pings, then remaps that server's drive letters, and the workers are joined to collect
 * the letters that mapped. Both classes track network availability through
 * NetworkAvailabilityChanged and keep caught exceptions in an Exceptions list instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Management;

namespace NASPowerManager
{
    public static class AsynchNasManagement
    {
        /// <summary>
        /// Progress callback used while mapping drives: an image (the computer's Picture, or null
        /// when reporting a general error), a status heading and a detail line.
        /// </summary>
        public delegate void ProgressUpdate(byte[] picture, string status, string subStatus);
        /// <summary>
        /// Called once when MapAllRequiredNetworkDrives ends, whether it succeeded or failed.
        /// </summary>
        public delegate void ProgressHide();

        #region StatusUpdated
        public delegate void StatusUpdatedHandler(object sender, StatusUpdatedArgs args);

        /// <summary>
        /// Carries one refresh pass's results; both dictionaries are keyed by upper-cased computer
        /// name.
        /// </summary>
        public class StatusUpdatedArgs : EventArgs
        {
            Dictionary<string, bool> m_Pings;
            Dictionary<string, string> m_IPAddresses;

            public StatusUpdatedArgs(Dictionary<string, bool> pings, Dictionary<string, string> ipAddresses)
            {
                m_Pings = pings;
                m_IPAddresses = ipAddresses;
            }

            public Dictionary<string, bool> Pings
            {
                get { return m_Pings; }
            }

            public Dictionary<string, string> IPAddresses
            {
                get { return m_IPAddresses; }
            }
        }

        /// <summary>
        /// Polling starts as soon as an instance is constructed: the first refresh runs one second
        /// later on a thread-pool timer thread.
        /// </summary>
        public class ComputerStatus
        {
            List<Exception> m_Exceptions = new List<Exception>();
            /// <summary>
            /// One-shot timer that RefreshStatus re-arms at the end of each pass, so a pass starts
            /// only after the previous one has finished.
            /// </summary>
            System.Threading.Timer _StatusRefreshTimer;
            private DateTime m_LastRefresh;
            private Dictionary<string, bool> m_Pings;
            private Dictionary<string, Computer> m_Computers;
            /// <summary>
            /// Written from NetworkAvailabilityChanged, which is raised on another thread, and
            /// polled by WaitForAvailableNetwork.
            /// </summary>
            private bool m_NetworkConnected = false;

            public ComputerStatus(Dictionary<string, Computer> computers)
            {
                m_NetworkConnected = System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
                System.Net.NetworkInformation.NetworkChange.NetworkAvailabilityChanged += new NetworkAvailabilityChangedEventHandler(NetworkChange_NetworkAvailabilityChanged);
                m_Pings = new Dictionary<string, bool>();
                m_Computers = computers;
                _StatusRefreshTimer = new System.Threading.Timer(RefreshStatus, null, 1000, System.Threading.Timeout.Infinite);
            }

            private void NetworkChange_NetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
            {
                m_NetworkConnected = e.IsAvailable;
            }

            /// <summary>
            /// Blocks the calling thread and checks every 100 ms until the network is reported
            /// available; while there is no network it waits indefinitely.
            /// </summary>
            private void WaitForAvailableNetwork()
            {
                if (!m_NetworkConnected)
                {
                    while (!m_NetworkConnected)
                        System.Threading.Thread.Sleep(100);

                }
            }


            protected void RefreshStatus(object state)
            {
                // A fresh dictionary is filled and swapped into m_Pings only at the end, so
                // readers see either the previous complete result or the new one, never a
                // half-filled one.
                Dictionary<string, bool> pings = new Dictionary<string, bool>();
                WaitForAvailableNetwork();

                foreach (Computer computer in m_Computers.Values)
                {
                    try
                    {
                        // Records false before pinging, so a computer whose Ping throws still
                        // appears as unreachable.
                        if (!pings.ContainsKey(computer.Name.ToUpper()))
                            pings.Add(computer.Name.ToUpper(), false);

                        bool ping = computer.Ping();
                        pings[computer.Name.ToUpper()] = ping;
                        // Looks up by upper-cased name, so m_Computers must be keyed that way;
                        // otherwise the lookup throws and the exception is recorded like a ping
                        // failure.
                        m_Computers[computer.Name.ToUpper()].IPAddress = computer.IPAddress;

                    }
                    catch (Exception ex)
                    {
                        m_Exceptions.Add(ex);
                    }
                }
                m_LastRefresh = DateTime.Now;
                m_Pings = pings;
                // Raised on the timer thread, so handlers that touch UI controls must marshal to
                // the UI thread.
                OnStatusUpdated(new StatusUpdatedArgs(pings, this.IPAddresses));
                // Schedules the next pass 10 seconds after this one finishes.
                _StatusRefreshTimer.Change(10000, System.Threading.Timeout.Infinite);
            }

            public event StatusUpdatedHandler StatusUpdated;
            protected void OnStatusUpdated(StatusUpdatedArgs e)
            {
                if (StatusUpdated != null)
                    StatusUpdated(this, e);
            }

            public List<Exception> Exceptions
            {
                get { return m_Exceptions; }
            }

            public Dictionary<string, bool> Pings
            {
                get { return m_Pings; }
            }


            /// <summary>
            /// Builds a new dictionary on every read; Add throws if two computers have the same
            /// name apart from case.
            /// </summary>
            public Dictionary<string, string> IPAddresses
            {
                get
                {
                    Dictionary<string, string> ipAddresses = new Dictionary<string, string>();
                    foreach (Computer computer in m_Computers.Values)
                    {
                        ipAddresses.Add(computer.Name.ToUpper(), computer.IPAddress);
                    }
                    return ipAddresses;
                }
            }

        }
        #endregion

        #region MountAndUnmountDrives
        /// <summary>
        /// Callers run MapAllRequiredNetworkDrives and afterwards read SuccessfullyMappedDrives and
        /// Exceptions.
        /// </summary>
        public class MapNetworkDrives
        {
            protected delegate List<char> delegateMapNetworkDrives(List<MappedNetworkDrive> networkDrivesToMap);
            List<Exception> m_Exceptions = new List<Exception>();
            /// <summary>
            /// Static, so every instance shares it; each MapAllRequiredNetworkDrives call replaces
            /// it with a new list.
            /// </summary>
            private static List<char> m_SuccessfullyMappedDrives = new List<char>();
            private bool m_NetworkConnected = false;

            public List<char> SuccessfullyMappedDrives
            {
                get { return m_SuccessfullyMappedDrives; }
            }

            public List<Exception> Exceptions
            {
                get { return m_Exceptions; }
            }

            Configuration m_Configuration = null;
            ProgressUpdate m_ProgressUpdateCallback = null;
            ProgressHide m_ProgressHideCallback = null;
            /// <summary>
            /// The hide callback is always invoked without a null check, and the update callback is
            /// invoked directly in most places, so both must be non-null.
            /// </summary>
            public MapNetworkDrives(string configurationFilePath, ProgressUpdate progressUpdateCallback, ProgressHide progressHideCallback)
            {
                m_NetworkConnected = System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
                System.Net.NetworkInformation.NetworkChange.NetworkAvailabilityChanged += new NetworkAvailabilityChangedEventHandler(NetworkChange_NetworkAvailabilityChanged);
                m_Configuration = new Configuration(configurationFilePath);
                m_ProgressUpdateCallback = progressUpdateCallback;
                m_ProgressHideCallback = progressHideCallback;
            }

            private void NetworkChange_NetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
            {
                m_NetworkConnected = e.IsAvailable;
            }

            /// <summary>
            /// Same wait as in ComputerStatus, but first reports the given status once so the user
            /// sees why the worker is paused.
            /// </summary>
            private void WaitForAvailableNetwork(byte[] image, string text, string subText)
            {
                if (!m_NetworkConnected)
                {
                    m_ProgressUpdateCallback(image, text, subText);

                    while (!m_NetworkConnected)
                        System.Threading.Thread.Sleep(100);

                }
            }

            /// <summary>
            /// Starts one worker per configured server on the thread pool, waits for all of them up
            /// to MAPDRIVESTIMEOUT, then collects each worker's drive letters in server order.
            /// </summary>
            public void MapAllRequiredNetworkDrives()
            {
                try
                {
                    m_SuccessfullyMappedDrives = new List<char>();

                    List<delegateMapNetworkDrives> delegateList = new List<delegateMapNetworkDrives>();
                    List<IAsyncResult> iarList = new List<IAsyncResult>();
                    List<WaitHandle> waitHandles = new List<WaitHandle>(60);

                    foreach (string serverName in m_Configuration.RequiredMappedNetworkDriveByComputerName.Keys)
                    {
                        delegateList.Add(new delegateMapNetworkDrives(MapNetworkDrivesFromAServer));
                        List<MappedNetworkDrive> networkDrivesToMap = new List<MappedNetworkDrive>();
                        foreach (MappedNetworkDrive mappedNetworkDrive in m_Configuration.RequiredMappedNetworkDriveByComputerName[serverName].Values)
                        {
                            networkDrivesToMap.Add(mappedNetworkDrive);
                        }

                        // BeginInvoke runs MapNetworkDrivesFromAServer on a thread-pool thread;
                        // the IAsyncResult is stored at the same index as its delegate so
                        // EndInvoke can pair them below.
                        IAsyncResult iar = delegateList[delegateList.Count - 1].BeginInvoke(networkDrivesToMap, null, null);
                        iarList.Add(iar);

                        waitHandles.Add(iar.AsyncWaitHandle);
                    }

                    if (waitHandles.Count > 0)
                    {
                        // The timeout bounds only this wait; EndInvoke below still blocks until
                        // each worker has returned.
                        WaitHandle.WaitAll(waitHandles.ToArray(), Constants.MAPDRIVESTIMEOUT);
                        int i = 0;
                        foreach (delegateMapNetworkDrives del in delegateList)
                        {
                            List<char> result = del.EndInvoke(iarList[i]);
                            i++;
                            m_SuccessfullyMappedDrives.AddRange(result);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure here, including one rethrown by EndInvoke, stops collection, and
                    // letters gathered so far stay in the list.
                    m_Exceptions.Add(ex);
                    m_ProgressUpdateCallback(null, "Mapping Drives...", "Error : " + ex.Message);
                }
                finally
                {
                    // Runs after success or error, so the progress display is hidden in both
                    // cases.
                    m_ProgressHideCallback();
                }

            }

            /// <summary>
            /// Wakes the server that owns the drives and maps each drive, returning the letters
            /// that mapped; every error is recorded and reported rather than thrown to the caller.
            /// </summary>
            protected List<char> MapNetworkDrivesFromAServer(List<MappedNetworkDrive> networkDrivesToMap)
            {
                List<char> mappedDrives = new List<char>();
                try
                {
                    if (networkDrivesToMap.Count == 0)
                        return mappedDrives;

                    // The list was built from one server's entries, so the first drive names the
                    // server; an unknown name throws KeyNotFoundException, which the outer catch
                    // records.
                    Computer computer = m_Configuration.Computers[networkDrivesToMap[0].ServerName.ToUpper()];

                    m_ProgressUpdateCallback(computer.Picture, "Mapping Drives...", "From server [" + networkDrivesToMap[0].ServerName + "]...");
                    WaitForAvailableNetwork(computer.Picture, "Mapping Drives...", "Waiting for available network");


                    //start NAS
                    DateTime timeout = DateTime.Now.AddMilliseconds(Constants.WAKECOMPUTERTIMEOUT);
                    DateTime nextStart = DateTime.Now;
                    // Pings until the server answers or the deadline passes. Start is sent at most
                    // once every 5 s: the first attempt goes out at t=0 and the next on the first
                    // pass at or after t=5 s. Between pings, progress is refreshed every 250 ms.
                    while (!computer.Ping() && timeout > DateTime.Now)
                    {
                        if (nextStart <= DateTime.Now)
                        {
                            computer.Start();
                            nextStart = DateTime.Now.AddSeconds(5);
                            System.Threading.Thread.Sleep(500);
                        }
                        Application.DoEvents();
                        m_ProgressUpdateCallback(computer.Picture, "Mapping Drives...", "Starting Server [" + networkDrivesToMap[0].ServerName + "]...");
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(250);

                    }

                    // The loop ends either because a ping succeeded or because the deadline
                    // passed; only the latter throws, and the outer catch records it and returns
                    // an empty list.
                    if (timeout < DateTime.Now)
                        throw new Exception("Computer start timeout");

                    m_ProgressUpdateCallback(computer.Picture, "Mapping Drives...", "Server [" + networkDrivesToMap[0].ServerName + "] is started");

                    foreach (MappedNetworkDrive mappedNetworkDrive in networkDrivesToMap)
                    {
                        m_ProgressUpdateCallback(computer.Picture, "Mapping Drive...", mappedNetworkDrive.DriveLetter + " -> " + mappedNetworkDrive.UNC);
                        try
                        {
                            try
                            {
                                // Removes any existing mapping on the letter first; failures here,
                                // such as nothing being mapped on that letter, are ignored.
                                UnMapNetworkDrive(mappedNetworkDrive);

                            }
                            catch { }

                            MapNetworkDrive(mappedNetworkDrive);
                            // Added only after MapNetworkDrive returns, so a failed drive is left
                            // out while the loop goes on to the next one.
                            mappedDrives.Add(mappedNetworkDrive.DriveLetter);
                            m_ProgressUpdateCallback(computer.Picture, "Mapping Drives...", "Drive [" + mappedNetworkDrive.DriveLetter + " -> " + mappedNetworkDrive.UNC + "] is ready.");
                        }
                        catch (System.ComponentModel.Win32Exception ex)
                        {
                            m_Exceptions.Add(ex);
                            m_ProgressUpdateCallback(computer.Picture, "Mapping Drive...", "Error: " + ex.Message);
                        }
                        catch (Exception ex)
                        {
                            m_Exceptions.Add(ex);
                            m_ProgressUpdateCallback(computer.Picture, "Mapping Drive...", "Error: " + ex.Message);
                        }
                    }
                }
                catch (Exception ex)
                {
                    m_Exceptions.Add(ex);
                    m_ProgressUpdateCallback(null, "Mapping Drives...", "Error : " + ex.Message);
                }
                return mappedDrives;

            }




            /// <summary>
            /// Maps the letter to the share without persistence, prompting or saved credentials,
            /// using the credentials stored for that share; returns true or throws.
            /// </summary>
            protected bool MapNetworkDrive(MappedNetworkDrive mappedNetworkDrive)
            {
                aejw.Network.NetworkDrive mapping = new aejw.Network.NetworkDrive();

                NetworkFolder networkFolder = m_Configuration.GetNetworkFolder(mappedNetworkDrive.NetworkSharedFolder, mappedNetworkDrive.ServerName);
                if (networkFolder == null)
                    throw new Exception("Network Folder Not Found");

                mapping.Force = true;
                mapping.Persistent = false;
                mapping.LocalDrive = mappedNetworkDrive.DriveLetter.ToString();
                mapping.PromptForCredentials = false;
                mapping.ShareName = mappedNetworkDrive.UNC;
                mapping.SaveCredentials = false;
                // Picks the overload from the stored credentials: none, password only (User
                // empty), or user and password; a user with an empty password takes the last
                // branch.
                if (string.IsNullOrEmpty(networkFolder.Password) && string.IsNullOrEmpty(networkFolder.User))
                {
                    mapping.MapDrive();
                }
                else if (string.IsNullOrEmpty(networkFolder.User))
                {
                    mapping.MapDrive(networkFolder.Password);
                }
                else
                {
                    mapping.MapDrive(networkFolder.User, networkFolder.Password);
                }

                return true;
            }

            public void UnMapNetworkDrive(MappedNetworkDrive networkDriveToUnMap)
            {
                aejw.Network.NetworkDrive mapping = new aejw.Network.NetworkDrive();
                mapping.Force = true;
                mapping.LocalDrive = networkDriveToUnMap.DriveLetter.ToString();
                mapping.UnMapDrive();
            }


            /// <summary>
            /// Null-checked wrapper around the progress callback.
            /// </summary>
            protected void UpdateProgress(byte[] picture, string status, string subStatus)
            {
                if (this.m_ProgressUpdateCallback != null)
                {
                    this.m_ProgressUpdateCallback(picture, status, subStatus);
                }
            }


        }
        #endregion
    }
}

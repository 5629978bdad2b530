/*
 * Holds a serializable record of one machine: its name, MAC address, last known IP address,
 * picture, shared folders, mapped drives and applications. It also acts on that machine. Ping
 * checks whether the name answers and caches the replying address in IPAddress. Start broadcasts a
 * Wake-on-LAN packet built from the MAC address. The shutdown and restart methods launch the
 * Windows shutdown tool, either locally or against the machine's name. Every network and process
 * call runs synchronously on the caller's thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace NASPowerManager
{
    [Serializable]
    public class Computer : IComputerManagement
    {
        string m_Name;
        string m_MacAddress;
        string m_IPAddress;
        byte[] m_Picture;
        List<NetworkFolder> m_SharedNetworkFolders;
        List<MappedNetworkDrive> m_MappedNetworkDrives;
        List<CustomApplication> m_Applications;

        public Computer()
        {
            m_Name = "";
            m_MacAddress = "";
            m_IPAddress = "";
            m_SharedNetworkFolders = new List<NetworkFolder>();
            m_MappedNetworkDrives = new List<MappedNetworkDrive>();
            m_Applications = new List<CustomApplication>();
        }

        public bool Ping()
        {
            try
            {
                using (System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping())
                {
                    // Resolves and pings by name with a 1000 ms timeout; a successful reply also
                    // overwrites IPAddress as a side effect.
                    PingReply reply = ping.Send(m_Name, 1000);
                    // A non-success status returns false and leaves the previously cached
                    // IPAddress untouched.
                    if (reply.Status != IPStatus.Success) return false;
                    m_IPAddress = reply.Address.ToString();
                    return true;
                }
            }
            catch (PingException)
            {
                // Ping and socket failures both count as "no answer"; exceptions of any other type
                // still reach the caller.
                return false;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public void Start()
        {
            // Colon, dash and dot separators are stripped, so "00:1A:2B:3C:4D:5E" becomes 12 hex
            // digits; fewer digits or a non-hex character throws in the loop below.
            string mac = m_MacAddress.Replace(":", "").Replace("-", "").Replace(".", "");
            // A magic packet is 6 bytes of 0xFF followed by the 6-byte MAC repeated 16 times: 6 +
            // 96 = 102 bytes.
            byte[] packet = new byte[102];
            for (int i = 0; i < 6; i++)
            {
                packet[i] = 0xFF;
            }
            for (int i = 0; i < 96; i++)
            {
                // i % 6 picks the MAC byte and * 2 gives its character offset; for example, i = 7
                // gives byte 1, read from characters 2–3.
                packet[6 + i] = Convert.ToByte(mac.Substring((i % 6) * 2, 2), 16);
            }

            using (UdpClient udpClient = new UdpClient())
            {
                udpClient.EnableBroadcast = true;
                // Broadcast to the configured address on UDP port 9, the port commonly used for
                // Wake-on-LAN.
                udpClient.Send(packet, packet.Length, Properties.Settings.Default.WakeOnLanAddress, 9);
            }
        }

        public void LocalShutdown()
        {
            // /s shuts down and /t 0 removes the countdown.
            RunShutdown("/s /t 0");
        }

        public void RemoteShutdown()
        {
            // /m \\name aims the same command at the remote machine named by Name.
            RunShutdown("/s /m \\\\" + m_Name + " /t 0");
        }

        public void LocalRestart()
        {
            // /r restarts instead of shutting down.
            RunShutdown("/r /t 0");
        }

        public void RemoteRestart()
        {
            RunShutdown("/r /m \\\\" + m_Name + " /t 0");
        }

        /// <summary>
        /// Returns as soon as the process starts; this method never observes the command's exit
        /// code or output.
        /// </summary>
        private void RunShutdown(string arguments)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo("shutdown", arguments);
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;
            Process.Start(startInfo);
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        public string MacAddress
        {
            get { return m_MacAddress; }
            set { m_MacAddress = value; }
        }
        public string IPAddress
        {
            get { return m_IPAddress; }
            set { m_IPAddress = value; }
        }
        public byte[] Picture
        {
            get { return m_Picture; }
            set { m_Picture = value; }
        }
        public List<NetworkFolder> SharedNetworkFolders
        {
            get { return m_SharedNetworkFolders; }
            set { m_SharedNetworkFolders = value; }
        }
        public List<MappedNetworkDrive> MappedNetworkDrives
        {
            get { return m_MappedNetworkDrives; }
            set { m_MappedNetworkDrives = value; }
        }
        public List<CustomApplication> Applications
        {
            get { return m_Applications; }
            set { m_Applications = value; }
        }
    }
}

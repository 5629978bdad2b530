/*
 * xUnit tests for Computer that rely on real side effects. A wake-on-LAN packet is caught on
 * loopback port 9, pings go to localhost and to a name that cannot resolve, and a remote shutdown
 * is observed through a fake shutdown script placed first on PATH. Parallel test runs are turned
 * off for the assembly because tests change process-wide settings and PATH and bind a fixed port.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using NASPowerManager;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NASPowerManager.Tests
{
    public class ComputerManagementTests
    {
        [Fact]
        public void StartSendsTheMagicPacketToTheWakeOnLanAddress()
        {
            // Points the packet at loopback so the listener below, bound to UDP port 9, can
            // receive it.
            Properties.Settings.Default["WakeOnLanAddress"] = "127.0.0.1";
            using (UdpClient listener = new UdpClient(new IPEndPoint(IPAddress.Loopback, 9)))
            {
                Computer computer = new Computer();
                computer.MacAddress = "00:11:22:aa:BB:cc";
                computer.Start();

                IPEndPoint sender = null;
                // With a five-second timeout, Receive throws instead of hanging when no packet
                // arrives.
                listener.Client.ReceiveTimeout = 5000;
                byte[] packet = listener.Receive(ref sender);

                // A magic packet is six 0xFF bytes followed by the MAC repeated 16 times: 6 + 16 ×
                // 6 = 102. The mixed-case MAC string must parse to 00 11 22 AA BB CC.
                Assert.Equal(102, packet.Length);
                for (int i = 0; i < 6; i++) Assert.Equal(0xFF, packet[i]);
                byte[] mac = { 0x00, 0x11, 0x22, 0xAA, 0xBB, 0xCC };
                // (i - 6) % 6 walks the MAC bytes in turn: packet[12] is mac[0] and packet[17] is
                // mac[5].
                for (int i = 6; i < 102; i++) Assert.Equal(mac[(i - 6) % 6], packet[i]);
            }
        }

        [Fact]
        public void PingAnswersForLocalhostAndNotForAnUnknownName()
        {
            Computer localhost = new Computer();
            localhost.Name = "localhost";
            Assert.True(localhost.Ping());
            // Localhost may resolve to IPv4 or IPv6, so either loopback address is accepted.
            Assert.Contains(localhost.IPAddress, new string[] { "127.0.0.1", "::1" });

            Computer unknown = new Computer();
            // The .invalid top-level domain is reserved and never resolves, so Ping must return
            // false rather than throw.
            unknown.Name = "nosuchcomputer.invalid";
            Assert.False(unknown.Ping());
        }

        [Fact]
        public void RemoteShutdownRunsShutdownForThatComputer()
        {
            string folder = Path.Combine(Path.GetTempPath(), "fake-shutdown-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string output = Path.Combine(folder, "arguments.txt");
            string fake = Path.Combine(folder, "shutdown");
            // The fake shutdown is a shell script that writes its arguments to a file, so this
            // test needs /bin/sh and chmod.
            File.WriteAllText(fake, "#!/bin/sh\necho \"$@\" > '" + output + "'\n");
            Process.Start("chmod", "+x " + fake).WaitForExit();

            string path = Environment.GetEnvironmentVariable("PATH");
            // Putting the folder first on PATH makes the script win over the system shutdown
            // command; the finally block restores PATH.
            Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + path);
            try
            {
                Computer computer = new Computer();
                computer.Name = "NAS";
                computer.RemoteShutdown();

                // Waits up to ten seconds (100 × 100 ms) for the file to appear, then 200 ms more
                // so echo can finish writing it.
                for (int i = 0; i < 100 && !File.Exists(output); i++) Thread.Sleep(100);
                Thread.Sleep(200);
                // Mono splits the arguments as a shell would, so "\\\\NAS" arrives as "\\NAS"
                Assert.Matches(@"^/s /m \\{1,2}NAS /t 0$", File.ReadAllText(output).Trim());
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(folder, true);
            }
        }
    }
}

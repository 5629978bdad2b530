using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace NASPowerManager.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartMapsTheDrivesAndReportsProgressAndStatus()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // A GUID in the name keeps each run's folder separate from others and from leftovers.
            string folder = Path.Combine(Path.GetTempPath(), "nas-start-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(bin, "System.*.dll")) File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            File.Copy(Path.Combine(bin, "NASPowerManager.exe"), Path.Combine(folder, "NASPowerManager.exe"));
            File.WriteAllText(Path.Combine(folder, "NASPowerManager.exe.config"),
                File.ReadAllText(Path.Combine(bin, "NASPowerManager.exe.config")).Replace("255.255.255.255", "127.0.0.1"));

            Computer thisComputer = ConfigurationFile.Computer(Environment.MachineName);
            thisComputer.MappedNetworkDrives.Add(ConfigurationFile.Drive('P', "localhost", "Public", true));
            ConfigurationFile.Write(Path.Combine(folder, "Configuration.dat"), thisComputer,
                ConfigurationFile.Computer("localhost", new NetworkFolder("Public", "", "", "", "")));

            ProcessStartInfo startInfo = new ProcessStartInfo("mono", Path.Combine(folder, "NASPowerManager.exe"));
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            string output = "";
            using (Process process = Process.Start(startInfo))
            {
                try
                {
                    DateTime timeout = DateTime.Now.AddSeconds(60);
                    // ReadLine blocks, so the deadline is only checked between lines and a silent
                    // process can stall past it.
                    while (!output.Contains("Status: LOCALHOST") && DateTime.Now < timeout)
                    {
                        string line = process.StandardOutput.ReadLine();
                        // Null means the process closed its output, so there is nothing more to
                        // wait for.
                        if (line == null) break;
                        output += line + "\n";
                    }
                    // The app should still be running at this point, and the captured output
                    // serves as the failure message.
                    Assert.False(process.HasExited, output);
                }
                finally
                {
                    // Killing first means the process no longer uses the folder when it is
                    // deleted.
                    if (!process.HasExited) process.Kill();
                    Directory.Delete(folder, true);
                }
            }

            Assert.Contains("Mapping Drives... Drive [P -> \\\\localhost\\Public] is ready.", output);
            Assert.Contains("Mapped drive P:", output);
            Assert.Contains("Status: LOCALHOST answers, IP address 127.0.0.1", output);
            // The machine name is upper-cased to match the form the app prints.
            Assert.Contains("Status: " + Environment.MachineName.ToUpper() + " answers", output);
        }
    }
}

/*
 * Builds ComputerStatus from a configuration file holding a reachable and an unreachable computer.
 * Checks that StatusUpdated reports ping results and addresses keyed by upper-case name.
 */
using System.IO;
using System.Threading;
using Xunit;

namespace NASPowerManager.Tests
{
    public class ComputerStatusTests
    {
        [Fact]
        public void StatusUpdatedTellsWhoAnswersAndTheirAddresses()
        {
            string path = ConfigurationFile.NewPath();
            ConfigurationFile.Write(path, ConfigurationFile.Computer("localhost"), ConfigurationFile.Computer("nosuchcomputer.invalid"));
            AsynchNasManagement.StatusUpdatedArgs status = null;
            ManualResetEvent updated = new ManualResetEvent(false);

            AsynchNasManagement.ComputerStatus computerStatus = new AsynchNasManagement.ComputerStatus(new Configuration(path).Computers);
            // The handler may run on another thread, so it passes the args back through the
            // ManualResetEvent.
            computerStatus.StatusUpdated += delegate(object sender, AsynchNasManagement.StatusUpdatedArgs args)
            {
                status = args;
                updated.Set();
            };
            // Fails after ten seconds without an update.
            Assert.True(updated.WaitOne(10000));
            File.Delete(path);

            Assert.True(status.Pings["LOCALHOST"]);
            Assert.False(status.Pings["NOSUCHCOMPUTER.INVALID"]);
            Assert.Contains(status.IPAddresses["LOCALHOST"], new string[] { "127.0.0.1", "::1" });
            // A computer that does not answer is expected to have an empty address, not a missing
            // key.
            Assert.Equal("", status.IPAddresses["NOSUCHCOMPUTER.INVALID"]);
            // The event's dictionary must match the object's own Pings property.
            Assert.Equal(status.Pings, computerStatus.Pings);
        }
    }
}

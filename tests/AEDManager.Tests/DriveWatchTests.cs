using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace AEDManager.Tests
{
    // Drive watching through the System.Management stand-in: a file system mounted while AEDStore watches is read as a
    // data-gather stick, and its unmounting is seen. Mounts a loop image, so it runs as root (as CI does).
    public class DriveWatchTests
    {
        // The data-gather stick sample (CSCG5_*/utc<secs>/...), the same one the import test reads.
        static readonly string SampleStick = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "stick");

        static void Sh(string command)
        {
            Process p = Process.Start(new ProcessStartInfo("/bin/sh", "-c \"" + command + "\"") { UseShellExecute = false });
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
        }

        static bool Within(int seconds, Func<bool> condition)
        {
            for (DateTime end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; Thread.Sleep(200))
                if (condition()) return true;
            return condition();
        }

        [Fact]
        public void MountedStickIsLoadedAndItsUnmountSeen()
        {
            string dir = Path.Combine(Path.GetTempPath(), "drivewatch-" + Guid.NewGuid().ToString("N"));
            string stick = Path.Combine(dir, "stick"), image = Path.Combine(dir, "stick.img");
            Directory.CreateDirectory(stick);
            Sh("mkfs.ext2 -q -d " + SampleStick + " " + image + " 8M");

            AEDStore store = AEDStore.Instance;
            store.StartWatchingDrives();
            try
            {
                Thread.Sleep(2000); // let the start-up snapshot of the drives (StartRefreshFromDrives) finish first
                Sh("mount -o loop " + image + " " + stick);
                Assert.True(Within(30, () => store.USBConnected && store.AllAEDs.Any(a => a.IsConnectedUsb())));
                Sh("umount " + stick);
                Assert.True(Within(10, () => !store.USBConnected && !store.AllAEDs.Any(a => a.IsConnectedUsb())));
            }
            finally
            {
                store.StopWatchingDrives();
                Sh("umount " + stick + " 2>/dev/null; rm -rf " + dir);
            }
        }
    }
}

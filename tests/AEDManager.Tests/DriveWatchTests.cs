using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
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

        internal static bool Within(int seconds, Func<bool> condition)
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

        /// <summary>
        /// Prepare Flash For Configuration Upgrade: the mounted stick is offered by SelectDrive, and
        /// the configuration editor writes CONFIG1.ADX and a manifest holding its SHA-1 onto it. The
        /// folder holding the mount point is read-only, as desktop automount folders are to a user.
        /// </summary>
        [Fact]
        public void PreparedFlashStickGetsConfigAndManifest()
        {
            string dir = Path.Combine(Path.GetTempPath(), "prepflash-" + Guid.NewGuid().ToString("N"));
            string media = Path.Combine(dir, "media"), stick = Path.Combine(media, "stick"), image = Path.Combine(dir, "stick.img");
            Directory.CreateDirectory(media);
            Sh("mkfs.ext2 -q " + image + " 8M && mount -t tmpfs tmpfs " + media + " && mkdir " + stick +
                " && mount -o remount,ro " + media + " && mount -o loop " + image + " " + stick);
            try
            {
                DriveInfo drive;
                using (var select = new SelectDrive())
                    drive = ((ListBox)select.Controls.Find("listBoxDrives", true)[0]).Items.Cast<DriveInfo>()
                        .Single(d => d.RootDirectory.FullName.TrimEnd('/') == stick);

                // As frmMain.btnPrepareFlash_Config_Click sets up the editor.
                var config = new ConfigControl();
                config.AEDConfigData = DataConverter.ToAEDConfig(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "CONFIG.ADX"));
                config.UpdateState();
                config.EnablePrepareFlash = true;
                config.PrepFlashDriveInfo = drive;
                using (var form = new Form())
                {
                    form.Controls.Add(config);
                    form.Show();
                    ((Button)config.Controls.Find("btnPrepareFlash", true)[0]).PerformClick();
                }

                string sha1 = BitConverter.ToString(SHA1.Create().ComputeHash(Encoding.ASCII.GetBytes(File.ReadAllText(Path.Combine(stick, "CONFIG1.ADX"))))).Replace("-", "");
                Assert.Contains("Sha1=" + sha1, File.ReadAllText(Path.Combine(stick, "MANIFEST.ADX")), StringComparison.OrdinalIgnoreCase);
            }
            finally
            {
                Sh("umount " + stick + "; umount " + media + "; rm -rf " + dir);
            }
        }
    }
}

// Stand-in for the AED itself, the defibrillator that the program reads and configures over USB;
// the device is not here. It plays the device's side of the file protocol and no more.
// From a folder holding an AED's root files it makes an ext2 image labelled CSCHAMMER and
// loop-mounts it (so it runs as root). While the image is mounted it answers each INTENT.ADX that
// the program writes by writing STATUS.TXT: lockoplog, unlockoplog, cfg, cfgend, errclrall and
// shutdown, which restarts the device (the image is unmounted and mounted again after a pause,
// the boot logged in DEVOPLOG.BIN).
// An intent with a wrong sequence number gets "Bad seq. expected: N"; other intents get no answer.
// STATUS.TXT is held under a write lease, so the program's open of it waits until the intent
// written before it has been answered, as the device answers before its status can be read.
// Usage: mono AEDDevice.exe <folder>. Enter or Ctrl+C stops it and unmounts the image.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Xml;

namespace AEDDevice
{
    public static class Program
    {
        const int O_RDWR = 2, IN_NONBLOCK = 0x800, IN_CLOSE_NOWRITE = 0x10, F_SETLEASE = 1024, F_GETLEASE = 1025, F_WRLCK = 1, F_UNLCK = 2, SIGIO = 29, STATUS_SIZE = 128;
        [DllImport("libc")] static extern int open(string path, int flags);
        [DllImport("libc")] static extern int close(int fd);
        [DllImport("libc")] static extern IntPtr signal(int signum, IntPtr handler);
        [DllImport("libc")] static extern int fcntl(int fd, int cmd, int arg);
        [DllImport("libc")] static extern IntPtr pwrite(int fd, byte[] buf, UIntPtr count, long offset);
        [DllImport("libc")] static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] static extern int inotify_init1(int flags);
        [DllImport("libc")] static extern int inotify_add_watch(int fd, string path, int mask);

        static string mount;
        static int statusFd = -1, closeWatch = -1;  // STATUS.TXT, and the watch on the program's closing it
        static byte[] events = new byte[4096];
        static bool leased;
        static int expectedSeq;
        static long clockOffset;            // the device's clock less this machine's, in seconds
        static XmlDocument deviceConfig;    // CONFIG.ADX as the device held it when cfg came
        static bool buffering;              // after cfg, until CONFIG.ADX holds a new configuration
        static DateTime restartAt;
        static volatile bool stop;
        const string RtcValue = "//*[local-name()='Field'][*[local-name()='Key']='rtc_time']/*[local-name()='Value']";

        public static int Main(string[] args)
        {
            if (args.Length != 1 || !Directory.Exists(args[0]))
            {
                Console.Error.WriteLine("Usage: mono AEDDevice.exe <folder holding an AED's root files>");
                return 2;
            }
            string dir = Path.Combine(Path.GetTempPath(), "aeddevice-" + Process.GetCurrentProcess().Id);
            string root = Path.Combine(dir, "root"), image = Path.Combine(dir, "aed.img");
            mount = Path.Combine(dir, "CSCHAMMER");
            Directory.CreateDirectory(root);
            Directory.CreateDirectory(mount);
            // The device's own file system has upper-case names.
            foreach (string file in Directory.GetFiles(args[0]))
                File.Copy(file, Path.Combine(root, Path.GetFileName(file).ToUpperInvariant()));
            File.WriteAllBytes(Path.Combine(root, "INTENT.ADX"), new byte[0]);
            File.WriteAllBytes(Path.Combine(root, "STATUS.TXT"), new byte[STATUS_SIZE]);
            // The device's clock goes on from the rtc_time its configuration holds.
            string rtc = Read(Path.Combine(root, "CONFIG.ADX"))?.SelectSingleNode(RtcValue)?.InnerText;
            if (rtc != null)
                clockOffset = long.Parse(rtc) - Clock();
            long size = Directory.GetFiles(root).Sum(f => new FileInfo(f).Length) / 1024 * 2 + 8192;
            if (Run("mkfs.ext2", "-q -L CSCHAMMER -d " + root + " " + image + " " + size + "k") != 0)
                return 1;

            signal(SIGIO, (IntPtr)1); // ignored: a lease break is signalled with SIGIO, which would end the process
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop = true; };
            new Thread(() => { if (Console.ReadLine() != null) stop = true; }) { IsBackground = true }.Start();
            Start(image);
            Console.WriteLine("AED mounted at " + mount + ". Enter or Ctrl+C stops it.");
            while (!stop)
            {
                Poll();
                if (DateTime.Now >= restartAt)
                {
                    LogBoot();
                    Halt();
                    Thread.Sleep(3000);
                    Start(image);
                }
                Thread.Sleep(10);
            }
            Halt();
            Directory.Delete(dir, true);
            return 0;
        }

        static int Run(string file, string arguments)
        {
            using (Process p = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false }))
            {
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        /// <summary>
        /// Powers the device on: mounts the image, sets the real-time data and clears the status.
        /// </summary>
        static void Start(string image)
        {
            Run("mount", "-o loop " + image + " " + mount);
            File.WriteAllText(Path.Combine(mount, "DATA.TXT"), "RtcTime: " + Clock() + "\r\n");
            statusFd = open(Path.Combine(mount, "STATUS.TXT"), O_RDWR);
            closeWatch = inotify_init1(IN_NONBLOCK);
            inotify_add_watch(closeWatch, Path.Combine(mount, "STATUS.TXT"), IN_CLOSE_NOWRITE);
            Status("");
            expectedSeq = 0;
            buffering = false;
            restartAt = DateTime.MaxValue;
        }

        /// <summary>
        /// The device logs each boot in its device-op log: a 64-byte "System Boot" entry (event
        /// 132) numbered after the last entry.
        /// </summary>
        static void LogBoot()
        {
            string log = Path.Combine(mount, "DEVOPLOG.BIN");
            byte[] entries = File.ReadAllBytes(log), entry = new byte[64];
            uint last = entries.Length < 64 ? 0 : BitConverter.ToUInt32(entries, entries.Length - (int)BitConverter.ToUInt32(entries, entries.Length - 8) + 20);
            foreach (var field in new[] { (0, 0xCAFEBABE), (4, 64u), (12, 132u), (16, (uint)Clock()), (20, last + 1), (56, 64u), (60, 0xCAFEBABE) })
                BitConverter.GetBytes(field.Item2).CopyTo(entry, field.Item1);
            using (FileStream stream = new FileStream(log, FileMode.Append))
                stream.Write(entry, 0, entry.Length);
        }

        static void Halt()
        {
            fcntl(statusFd, F_SETLEASE, F_UNLCK);
            close(statusFd);
            close(closeWatch);
            leased = false;
            for (int i = 0; i < 50 && Run("umount", mount) != 0; i++)
                Thread.Sleep(200);
        }

        static long Clock()
        {
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds + clockOffset;
        }

        /// <summary>
        /// Takes a written intent and answers it, notices the configuration written after cfg, and
        /// gives up the lease on STATUS.TXT while the program reads it.
        /// </summary>
        static void Poll()
        {
            bool opening = leased && fcntl(statusFd, F_GETLEASE, 0) != F_WRLCK;
            while (opening && (long)read(closeWatch, events, (IntPtr)events.Length) > 0) { }
            XmlDocument intent = Read("INTENT.ADX");
            if (intent != null)
            {
                File.WriteAllBytes(Path.Combine(mount, "INTENT.ADX"), new byte[0]);
                Answer(intent.DocumentElement["task"]?.InnerText, intent.DocumentElement["seq"]?.InnerText);
            }
            if (buffering && Read("CONFIG.ADX")?.DocumentElement.LocalName == "InputXML")
            {
                buffering = false;
                Status("Buffering CONFIG.ADX");
            }
            if (opening)
            {
                // Taken back as soon as the program has read the status and closed it, before its
                // next intent.
                fcntl(statusFd, F_SETLEASE, F_UNLCK);
                for (DateTime end = DateTime.Now.AddSeconds(1); (long)read(closeWatch, events, (IntPtr)events.Length) <= 0 && DateTime.Now < end; )
                    Thread.Yield();
                leased = fcntl(statusFd, F_SETLEASE, F_WRLCK) == 0;
            }
            else if (!leased)
                leased = fcntl(statusFd, F_SETLEASE, F_WRLCK) == 0;
        }

        static void Answer(string task, string seq)
        {
            if (seq != expectedSeq.ToString())
            {
                Status("Bad seq. expected: " + expectedSeq);
                return;
            }
            expectedSeq++;
            switch (task)
            {
                case "lockoplog": Status("DeviceOp Log Locked"); break;
                case "unlockoplog": Status("DeviceOp Log unlocked"); break;
                case "cfg":
                    deviceConfig = Read("CONFIG.ADX");
                    buffering = true;
                    Status("Processing Intent");
                    break;
                case "cfgend": Status(ApplyConfig() ? "New Config applied" : "New Config not applied"); break;
                case "errclrall":
                    XmlDocument errors = Read("ERRORS.ADX");
                    foreach (XmlNode err in errors.SelectNodes("//*[local-name()='Err']").Cast<XmlNode>().ToList())
                        err.ParentNode.RemoveChild(err);
                    errors.Save(Path.Combine(mount, "ERRORS.ADX"));
                    Status("Processing Intent");
                    break;
                case "shutdown":
                    Status("Processing Intent");
                    restartAt = DateTime.Now.AddSeconds(1);
                    break;
            }
        }

        /// <summary>
        /// Sets each field of the written configuration in the device's CONFIG.ADX; a key the device
        /// does not hold, or no configuration written, leaves the device's as it was. A new rtc_time
        /// sets the device's clock.
        /// </summary>
        static bool ApplyConfig()
        {
            XmlDocument written = Read("CONFIG.ADX");
            buffering = false;
            bool applied = deviceConfig != null && written?.DocumentElement.LocalName == "InputXML";
            XmlDocument config = (XmlDocument)deviceConfig?.Clone();
            if (applied)
            {
                var targets = config.SelectNodes("//*[local-name()='Field']").Cast<XmlElement>().ToList();
                foreach (XmlElement field in written.SelectNodes("//*[local-name()='Field']"))
                {
                    XmlElement target = targets.FirstOrDefault(f => f["Key"]?.InnerText == field["Key"]?.InnerText);
                    if (target == null || target["Value"] == null || field["Value"] == null)
                        return Restore(false);
                    target["Value"].InnerText = field["Value"].InnerText;
                }
                string rtc = written.SelectSingleNode(RtcValue)?.InnerText;
                if (rtc != null)
                    clockOffset += long.Parse(rtc) - Clock();
                deviceConfig = config;
            }
            return Restore(applied);
        }

        static bool Restore(bool applied)
        {
            deviceConfig?.Save(Path.Combine(mount, "CONFIG.ADX"));
            return applied;
        }

        /// <summary>
        /// The file's XML, up to the NUL bytes the program pads its writes with; null while it
        /// holds none or is being written.
        /// </summary>
        static XmlDocument Read(string name)
        {
            byte[] bytes = File.ReadAllBytes(Path.Combine(mount, name));
            int length = Array.IndexOf(bytes, (byte)0);
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(new MemoryStream(bytes, 0, length < 0 ? bytes.Length : length));
                return doc;
            }
            catch (XmlException)
            {
                return null;
            }
        }

        /// <summary>
        /// The device writes its status over the start of STATUS.TXT and pads it with NUL bytes.
        /// </summary>
        static void Status(string text)
        {
            byte[] bytes = new byte[STATUS_SIZE];
            Encoding.ASCII.GetBytes(text, 0, text.Length, bytes, 0);
            pwrite(statusFd, bytes, (UIntPtr)bytes.Length, 0);
        }
    }
}

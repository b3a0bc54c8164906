using System;
using System.IO;

namespace AEDManager
{
    /// <summary>
    /// A device that is reached through a drive while it is plugged in.
    /// </summary>
    public interface ConnectableDevice
    {
        event EventHandler StateChanged;
        bool IsConnected { get; }
        DriveInfo Drive { get; set; }
        void Eject();
    }
}

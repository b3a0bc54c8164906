/*
 * Contract for a configuration setting control bound to an XMLField, with display and help text
 * and nullable and read-only flags. It exposes a DataChanged event and an UpdateState refresh, and
 * DisplayTextSize can only be read.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace AEDManager
{
    public interface UIConfigSetting
        {
            bool Nullable { get; set; }
            bool ReadOnly { get; set; }
            XMLField UnderlyingData { get; set; }
            string HelpText { get; set; }
            bool ShowHelp { get; set; }
            string DisplayText { get; set; }
            Size DisplayTextSize { get; }
            Size MinimumDisplayTextSize { get; set; }

            event EventHandler DataChanged;

            void UpdateState();
        }
}

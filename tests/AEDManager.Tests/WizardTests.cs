/*
 * Drives two wizards through their pages by clicking their buttons and command links. All walks
 * the control tree to find controls nested at any depth. Each wizard's current page is its first
 * child control, which the tests check against the expected page type. The USB prep test ends with
 * the wizard disposed and a manifest written into a temp folder used as the chosen stick. The
 * factory test raises the user level to FACTORY and restores it afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace AEDManager.Tests
{
    public class WizardTests
    {
        internal static IEnumerable<Control> All(Control c)
        {
            // Depth-first: each child comes before its own descendants, and c itself is not
            // included.
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        }

        /// <summary>
        /// The true argument searches all nested controls; indexing [0] throws if no control has
        /// the name.
        /// </summary>
        static void Click(Form wizard, string name)
        {
            ((Button)wizard.Controls.Find(name, true)[0]).PerformClick();
        }

        [Fact]
        public void UsbPrepWizardWritesDataGatherManifestOnChosenStick()
        {
            string stick = Path.Combine(Path.GetTempPath(), "stick_" + Guid.NewGuid());
            Directory.CreateDirectory(stick);
            // The stick is a folder: a DriveInfo whose root is moved there (Mono keeps it in 'path').
            DriveInfo drive = new DriveInfo("/");
            typeof(DriveInfo).GetField("path", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(drive, stick);

            USBPrepWizard wizard = new USBPrepWizard();
            wizard.Show();
            Click(wizard, "linkDataGather");
            ((USBPrepWizardDataGatherDownloadTypes)wizard.Controls[0]).cbRescueData1.Checked = true;
            Click(wizard, "buttonNext");
            ListView drives = All(wizard.Controls[0]).OfType<ListView>().First();
            // The list item's Tag carries the DriveInfo the wizard writes to, so the added item
            // stands for the temp folder.
            drives.Items.Add("stick").Tag = drive;
            drives.Items[drives.Items.Count - 1].Selected = true;
            Click(wizard, "buttonNext");

            // The last Next completes the wizard, which disposes it.
            Assert.True(wizard.IsDisposed);
            string manifest = File.ReadAllText(Path.Combine(stick, "MANIFEST.ADX"));
            // The checked rescue data option is listed as RD1, and the error log, which was not
            // chosen, is left out.
            Assert.Contains(">RD1<", manifest);
            Assert.DoesNotContain(">ErrLog<", manifest);
            Directory.Delete(stick, true);
        }

        [Fact]
        public void FactoryProgrammingMovesFromFirstPageToUpdatePage()
        {
            Permission level = AppConfig.UserLevel;
            AppConfig.UserLevel = Permission.FACTORY;
            try
            {
                using (FacrotyProg wizard = new FacrotyProg())
                {
                    wizard.Show();
                    Assert.IsType<FacrotyProg.FactoryProgPageInitial>(wizard.Controls[0]);
                    All(wizard).OfType<CommandLink>()
                        .First(l => l.Text == Localize.LocalMessage("factory_string_Factory_AED_Programming")).PerformClick();

                    var page = Assert.IsType<FacrotyProg.UpdateSoftwarePageSummary_FacrotyProg>(wizard.Controls[0]);
                    Assert.Same(page.buttonCancel, wizard.CancelButton);
                    // The AED on the update page has its own backing directory, which the test
                    // deletes before closing.
                    page.AEDToUpdate.BackingDir.Delete(true);
                    wizard.Close();
                }
            }
            finally
            {
                AppConfig.UserLevel = level;
            }
        }
    }
}

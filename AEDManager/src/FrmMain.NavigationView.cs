/*
 * Declares, inside the main form, a private two-value choice of navigation view: one value for
 * AEDs and one for rescues.
 */
using System.Drawing.Printing;
using System.Net.Mail;
using System.Windows.Forms;
using AEDManager.Properties;
using AEDManagerCore;
using AEDManagerCore.Reporting;
using AEDManagerCore.UI;
using Ionic.Zip;
using static AEDManagerCore.ApplicationHost;
using static AEDManagerCore.InitialDatabaseSetup;
using static AEDManagerCore.OutageEngine;

namespace AEDManager
{
	public partial class FrmMain : Form
	{
		private enum NavigationView
		{
			AEDs,
			Rescues
		}
	}
}

/*
 * Loads user preferences from an app.config in the application data directory and exposes each
 * setting as a typed property. When that file is absent, it is first seeded with a copy of the
 * config file installed beside the executing assembly. Getters go through GetInt, GetBool and
 * GetString, which fall back to a default and write that default into the in-memory collection.
 * Setters only change memory through ModifyAppSettingInMemory, so nothing reaches disk until
 * CommitConfigToDisk runs. AppConfig holds the shared preferences instance, the current permission
 * level and the rule for which level may edit what.
 */
using System.IO;
using AEDManagerCore;

namespace AEDManager
{
	/// <summary>
	/// Holds one in-memory snapshot of the settings; ReloadConfigFromDisk replaces that snapshot
	/// and so discards any change not yet committed.
	/// </summary>
	public class AppPreferences
	{
		#region Fields
		/// <summary>
		/// Never null after construction, because GetConfigFromFile returns an empty collection
		/// rather than null when neither file can be found.
		/// </summary>
		private System.Collections.Specialized.NameValueCollection appSettings;
		#endregion Fields

		#region Nested Types
		/// <summary>
		/// The SortAEDBy setter stores the member name, such as "MostRecentlyConnected", so
		/// renaming a member changes the string written to disk.
		/// </summary>
		public enum AEDSortParam
		{
			Serial,
			UserDefinedName,
			MostRecentlyConnected
		}
		#endregion Nested Types

		#region Properties
		/// <summary>
		/// Unlike the other properties, this reads the raw entry without a default helper, so a
		/// missing key is not filled in memory and the result rests on Utility.ParseEnum alone.
		/// </summary>
		public AEDSortParam SortAEDBy { get => Utility.ParseEnum<AEDSortParam>(appSettings["SortAEDBy"]); set => ModifyAppSettingInMemory("SortAEDBy", value.ToString()); }
        public string Lang { get => GetString("lang", "en-US"); set => ModifyAppSettingInMemory("lang", value); }

        #region Graph Settings
        /// <summary>
        /// Saved in ToString form; a stored value such as "abc" makes this getter return the
        /// default 6 while "abc" stays in the collection.
        /// </summary>
        public int GraphECGGridRowCount { get => GetInt("GraphECGGridRowCount", 6); set => ModifyAppSettingInMemory("GraphECGGridRowCount", value.ToString()); }
        public int GraphPuckGridRowCount { get => GetInt("GraphPuckGridRowCount", 4); set => ModifyAppSettingInMemory("GraphPuckGridRowCount", value.ToString()); }
		#endregion Graph Settings

		#region Report Settings
		public int RescueReportWaveformMMMV { get => GetInt("RescueReportWaveformMMMV", 10); set => ModifyAppSettingInMemory("RescueReportWaveformMMMV", value.ToString()); }
        public int RescueReportWaveformMMSec { get => GetInt("RescueReportWaveformMMSec", 25); set => ModifyAppSettingInMemory("RescueReportWaveformMMSec", value.ToString()); }

		/// <summary>
		/// Saved as "True" or "False"; bool.TryParse ignores case when reading, so "true" loads
		/// too.
		/// </summary>
		public bool ReportsIncludeAEDReport { get => GetBool("ReportsIncludeAEDReport", true); set => ModifyAppSettingInMemory("ReportsIncludeAEDReport", value.ToString()); }
		public bool ReportsIncludeRescueReport { get => GetBool("ReportsIncludeRescueReport", true); set => ModifyAppSettingInMemory("ReportsIncludeRescueReport", value.ToString()); }

        public bool AEDReportIncludeSummary { get => GetBool("AEDReportIncludeSummary", true); set => ModifyAppSettingInMemory("AEDReportIncludeSummary", value.ToString()); }
        public bool AEDReportIncludeConfiguration { get => GetBool("AEDReportIncludeConfiguration", true); set => ModifyAppSettingInMemory("AEDReportIncludeConfiguration", value.ToString()); }
        public bool AEDReportIncludeEventLog { get => GetBool("AEDReportIncludeEventLog", true); set => ModifyAppSettingInMemory("AEDReportIncludeEventLog", value.ToString()); }

        public bool RescueReportIncludeSummary { get => GetBool("RescueReportIncludeSummary", true); set => ModifyAppSettingInMemory("RescueReportIncludeSummary", value.ToString()); }
        public bool RescueReportIncludeIncidentSum { get => GetBool("RescueReportIncludeIncidentSum", true); set => ModifyAppSettingInMemory("RescueReportIncludeIncidentSum", value.ToString()); }
        public bool RescueReportIncludeEvents { get => GetBool("RescueReportIncludeEvents", true); set => ModifyAppSettingInMemory("RescueReportIncludeEvents", value.ToString()); }

        public bool RescueReportIncludeWaveform { get => GetBool("RescueReportIncludeWaveform", true); set => ModifyAppSettingInMemory("RescueReportIncludeWaveform", value.ToString()); }
		public bool RescueReportWaveformIncludePUCK { get => GetBool("RescueReportWaveformIncludePUCK", true); set => ModifyAppSettingInMemory("RescueReportWaveformIncludePUCK", value.ToString()); }

        public bool RescueReportWaveformShowSubGrids { get => GetBool("RescueReportWaveformShowSubGrids", false); set => ModifyAppSettingInMemory("RescueReportWaveformShowSubGrids", value.ToString()); }
		public bool RescueReportWaveformShowEvents { get => GetBool("RescueReportWaveformShowEvents", true); set => ModifyAppSettingInMemory("RescueReportWaveformShowEvents", value.ToString()); }
		public bool RescueReportWaveformShowPrompts { get => GetBool("RescueReportWaveformShowPrompts", true); set => ModifyAppSettingInMemory("RescueReportWaveformShowPrompts", value.ToString()); }
		public bool RescueReportWaveformShowUserEvents { get => GetBool("RescueReportWaveformShowUserEvents", true); set => ModifyAppSettingInMemory("RescueReportWaveformShowUserEvents", value.ToString()); }
		#endregion Report Settings

		#region Export Settings
		public string ExportPath { get => GetString("ExportPath", string.Empty); set => ModifyAppSettingInMemory("ExportPath", value); }
		#endregion Export Settings

		#region Advanced Settings
		public bool AutoLogin { get => GetBool("AutoLogin", true); set => ModifyAppSettingInMemory("AutoLogin", value.ToString()); }
		public string FactoryprogrammingPath { get => GetString("FactoryprogrammingPath", string.Empty); set => ModifyAppSettingInMemory("FactoryprogrammingPath", value); }
		#endregion Advanced Settings
		#endregion Properties

		#region Constructors
		/// <summary>
		/// Reads the file once; later edits on disk are seen only after ReloadConfigFromDisk.
		/// </summary>
		public AppPreferences()
		{
			appSettings = GetConfigFromFile();
		}

		public AppPreferences(bool reset)
		{
			// The result of UpdateConfigFromInstalledFile is not checked; if the installed file is
			// missing, GetConfigFromFile logs and returns an empty collection, so every getter
			// falls back to its default.
			if(reset)
			{
				UpdateConfigFromInstalledFile();
				appSettings = GetConfigFromFile();
			}
			else
			{
				appSettings = GetConfigFromFile();
			}
		}
		#endregion Constructors

		#region Methods
		private static System.Collections.Specialized.NameValueCollection GetConfigFromFile()
		{
			System.Configuration.ExeConfigurationFileMap execonfigfile = new System.Configuration.ExeConfigurationFileMap();
			FileInfo userConfigFile = new FileInfo(System.IO.Path.Combine(Globals.AppDataDirectory.FullName, "app.config"));
			// On first run the installed config is copied to the per-user location, so later saves
			// write the user copy and leave the installed file alone.
			if(!userConfigFile.Exists)
			{
				string baseConfigFile = System.Reflection.Assembly.GetExecutingAssembly().Location;
				string userConfigExternalFile = baseConfigFile + ".config";

				if(System.IO.File.Exists(userConfigExternalFile))
				{
					System.IO.File.Copy(userConfigExternalFile, userConfigFile.FullName);
				}
				else
				{
					Logger.Instance.LogString("Could not find base config file or user config file");
					Logger.Instance.LogString(userConfigFile.FullName);
					Logger.Instance.LogString(userConfigExternalFile);
					// Nothing is written to disk here; the defaults the getters fill in become a
					// file only when CommitConfigToDisk is called.
					return new System.Collections.Specialized.NameValueCollection();
				}
			}

			execonfigfile.ExeConfigFilename = userConfigFile.FullName;
			System.Configuration.Configuration configFile = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(execonfigfile, System.Configuration.ConfigurationUserLevel.None);

			System.Collections.Specialized.NameValueCollection nameValueCollection = new System.Collections.Specialized.NameValueCollection();
			// Copies the entries into a plain collection, so the loaded Configuration object is
			// not kept past this method.
			foreach(System.Configuration.KeyValueConfigurationElement kvElement in configFile.AppSettings.Settings)
			{
				nameValueCollection[kvElement.Key] = kvElement.Value;
			}

			return nameValueCollection;
		}

		private static bool UpdateConfigFromInstalledFile()
		{
			new System.Configuration.ExeConfigurationFileMap();
			FileInfo userConfigFile = new FileInfo(System.IO.Path.Combine(Globals.AppDataDirectory.FullName, "app.config"));
			// Deleting first keeps the copy below from meeting an existing target, since File.Copy
			// without the overwrite flag throws when the destination exists.
			System.IO.File.Delete(userConfigFile.FullName);

			string baseConfigFile = System.Reflection.Assembly.GetExecutingAssembly().Location;
			string userConfigExternalFile = baseConfigFile + ".config";

			if(System.IO.File.Exists(userConfigExternalFile))
			{
				System.IO.File.Copy(userConfigExternalFile, userConfigFile.FullName);
			}
			else
			{
				Logger.Instance.LogString("Could not find base config file or user config file");
				Logger.Instance.LogString(userConfigFile.FullName);
				Logger.Instance.LogString(userConfigExternalFile);

				return false;
			}

			return true;
		}

		public void ReloadConfigFromDisk()
		{
			appSettings = GetConfigFromFile();
		}

		/// <summary>
		/// NameValueCollection.Add appends to an existing key and yields a comma-joined value such
		/// as "10,12"; removing first keeps exactly one value per key.
		/// </summary>
		public void ModifyAppSettingInMemory(string key, string value)
		{
			appSettings.Remove(key);
			appSettings.Add(key, value);
		}

		public void CommitConfigToDisk()
		{
			FileInfo userConfigFile = new FileInfo(System.IO.Path.Combine(Globals.AppDataDirectory.FullName, "app.config"));

			System.Configuration.ExeConfigurationFileMap execonfigfile = new System.Configuration.ExeConfigurationFileMap();
			execonfigfile.ExeConfigFilename = userConfigFile.FullName;
			System.Configuration.Configuration configFile = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(execonfigfile, System.Configuration.ConfigurationUserLevel.None);

			// Clearing and then re-adding every in-memory key makes the file mirror the
			// collection, including defaults the getters filled in for missing entries.
			configFile.AppSettings.Settings.Clear();
			// Setting File to "" drops any external appSettings file reference, so the values
			// are written inline in this file.
			configFile.AppSettings.File = "";

			foreach(string key in appSettings.Keys)
			{
				configFile.AppSettings.Settings.Add(key, appSettings[key]);
			}

			// ConfigurationSaveMode.Modified writes only the properties that changed in the
			// reopened file.
			configFile.Save(System.Configuration.ConfigurationSaveMode.Modified);
		}

		private int GetInt(string key, int defaultVal)
		{
			// A missing key gets its default stored in memory, so the next CommitConfigToDisk
			// writes it out and later reads skip this log line.
			if(appSettings[key] == null)
			{
				Logger.Instance.LogString("Could not find config entry \"" + key + "\"; using default value of \"" + defaultVal + "\"");
				appSettings[key] = defaultVal.ToString();
			}

			int ret;
			if(int.TryParse(appSettings[key], out ret))
			{
				return ret;
			}
			// An unparseable value is not replaced, so this message is logged on every read until
			// the setter or the file changes it.
			Logger.Instance.LogString("Could not understand config value of \"" + appSettings[key] + "\" for entry \"" + key + "\"; using default value of \"" + defaultVal + "\"");

			return defaultVal;
		}
		/// <summary>
		/// Works like GetInt: it stores the default for a missing key, and for a stored value
		/// bool.TryParse rejects, such as "yes", it returns the default while keeping that value.
		/// </summary>
		private bool GetBool(string key, bool defaultVal)
		{
			if(appSettings[key] == null)
			{
				Logger.Instance.LogString("Could not find config entry \"" + key + "\"; using default value of \"" + defaultVal + "\"");
				appSettings[key] = defaultVal.ToString();
			}
			bool ret;
			if(bool.TryParse(appSettings[key], out ret))
			{
				return ret;
			}
			Logger.Instance.LogString("Could not understand config value of \"" + appSettings[key] + "\" for entry \"" + key + "\"; using default value of \"" + defaultVal + "\"");

			return defaultVal;
		}

		/// <summary>
		/// Unlike the numeric getters, it does no validation; any stored string is returned
		/// unchanged.
		/// </summary>
		private string GetString(string key, string defaultVal)
		{
			if(appSettings[key] == null)
			{
				Logger.Instance.LogString("Could not find config entry \"" + key + "\"; using default value of \"" + defaultVal + "\"");
				appSettings[key] = defaultVal.ToString();
			}
			return appSettings[key];
		}
		#endregion Methods
	}

	public static class AppConfig
	{
		#region Fields
		public static AEDManagerCore.CryptHelper Crypt = new AEDManagerCore.CryptHelper(new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
		#endregion Fields

		#region Properties
		/// <summary>
		/// Starts at USER for each run; nothing shown saves or loads it.
		/// </summary>
		private static Permission _userLevel = Permission.USER;
		public static Permission UserLevel { get => _userLevel; set => _userLevel = value; }
		#endregion Properties

		#region Methods
		/// <summary>
		/// The levels form a ladder, FACTORY over ADMINISTRATOR over USER; for example, an
		/// ADMINISTRATOR may edit USER and ADMINISTRATOR items but not FACTORY ones.
		/// </summary>
		public static bool UserCanEdit(Permission forPermission)
		{
			if(forPermission == Permission.FACTORY)
			{
				return UserLevel == Permission.FACTORY;
			}
			else if(forPermission == Permission.ADMINISTRATOR)
			{
				return UserLevel == Permission.ADMINISTRATOR || UserLevel == Permission.FACTORY;
			}
			else if(forPermission == Permission.USER)
			{
				return UserLevel == Permission.USER || UserLevel == Permission.ADMINISTRATOR || UserLevel == Permission.FACTORY;
			}
			else if(forPermission == Permission.READ_ONLY)
			{
				// READ_ONLY items are not editable at any level, FACTORY included.
				return false;
			}
			else
			{
				// Any other Permission value throws, so a new enum member needs its own branch
				// here.
				throw new System.NotImplementedException(forPermission.ToString());
			}
		}
		#endregion Methods

		#region Objects
		/// <summary>
		/// Built by the static initializer when AppConfig is first used, which is when the config
		/// file is first read; every caller shares this instance and its uncommitted changes.
		/// </summary>
		public static AppPreferences Preferences = new AppPreferences();
		#endregion Objects
	}
}

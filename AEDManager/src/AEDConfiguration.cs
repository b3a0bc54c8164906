/*
 * Keeps an AED's configuration data and saves it either to the connected device or to a CONFIG.ADX
 * XML file. The public save methods first set the adult and pediatric SVT rates from their
 * settings and clear the setting fields. Then they either stream the configuration XML onto the
 * AED drive and run an intent handshake that reboots the device, or they write the XML to a file.
 * Parent must be assigned before any save except SaveConfigADX, because device state, drive and
 * serial are read through it. Save reverts the data on failure and accepts it only when the
 * configured serial matches the device's.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;


namespace AEDManager
{
    /// <summary>
    /// Data is the editable configuration; Parent links back to the AED that owns it and supplies
    /// connection state, drive paths and the intent protocol.
    /// </summary>
    public class AEDConfiguration : BackedByFile
    {
        #region private variables

        /// <summary>
        /// Back-reference to the owning AED, read through Parent and also directly in SaveToAED.
        /// </summary>
        private AED _aed;
                
        /// <summary>
        /// Created in the constructor, so Data is not null unless replaced through the setter.
        /// </summary>
        private AEDConfigurationData _data;

        #endregion

        #region public variables

        public AEDConfigurationData Data
        {
            get { return _data; }
            set { _data = value; }
        }

        public DateTime LastUpdated { get; set; }

        /// <summary>
        /// Excluded from XML serialization, so after deserializing, Parent is null until the owner
        /// assigns it.
        /// </summary>
        [XmlIgnore]
        public AED Parent
        {
            get { return this._aed; }
            set { this._aed = value; }
        }
        
        #endregion

        #region constructor

        public AEDConfiguration()
        {
            this._data = new AEDConfigurationData();
        }

        #endregion

        #region public functions

        /// <summary>
        /// With no file given, a real AED receives the configuration over the intent handshake; any
        /// other connected AED gets CONFIG.ADX written to its drive root.
        /// </summary>
        public void Save() 
        {
            this.Save(null);
        }

        /// <summary>
        /// Does nothing when the AED is not connected and ready; no exception is thrown.
        /// </summary>
        public void  SaveDateTimetoAED(int TimeZone)
        {
            if (this.Parent.IsConnectedAndReady)
            {
                if (_data.SyncTime)
                {
                    // Stores UTC seconds since Globals.EPOCH, truncated to int; a time 90.7
                    // seconds after the epoch gives 90.
                    _data.RTCTime.IntValue = (int)(DateTime.Now.ToUniversalTime().Subtract(Globals.EPOCH)).TotalSeconds;
                }

                // The time zone field is optional and is only written when present and defined; a
                // TimeZone of -5 is stored as "-5".
                if ((null != _data.TimeZoneFld) && _data.TimeZoneFld.IsDefined)
                {
                    _data.TimeZoneFld.Value = TimeZone.ToString();
                }

                // SaveToAED(true) runs the clock-only variant, which skips the field-by-field
                // check after the reboot; its boolean result is not used here.
                if (this.Parent.IsRealAED)
                {
                    SaveToAED(true);
                }
            }
        }

        /// <summary>
        /// Factory variant: unlike Save, failures surface as exceptions rather than message boxes,
        /// no validity check is made, and the data is neither reverted nor accepted.
        /// </summary>
        public void Factory_ConfigSave()
        {
          if (this.Parent.IsConnectedAndReady)
          {
            // Same SVT rule as Save: NoTherapy sets the rate to 330, Disabled sets it to 0, and
            // any other or null setting leaves the rate as it is.
            if (_data.AdultSVTSetting != null && 
              ((_data.AdultSVTSetting == SVTSetting.Disabled) ||
              (_data.AdultSVTSetting == SVTSetting.NoTherapy)))
            {
              _data.AdultSVTRate =
                _data.AdultSVTSetting == SVTSetting.NoTherapy
                ? (int?)330 : 0;
            }

            if (_data.PediatricSVTSetting != null &&
              ((_data.PediatricSVTSetting == SVTSetting.Disabled) ||
              (_data.PediatricSVTSetting == SVTSetting.NoTherapy)))
            {
              _data.PediatricSVTRate =
                _data.PediatricSVTSetting == SVTSetting.NoTherapy
                ? (int?)330 : 0;
            }

            // The setting fields are cleared only after the rates have been derived from the
            // settings above.
            if (_data.AdultSVTSettingFld != null) _data.AdultSVTSettingFld.Value = null;
            if (_data.PediatricSVTSettingFld != null) _data.PediatricSVTSettingFld.Value = null;

            // A connected AED that is not real gets nothing sent and nothing written.
            if (this.Parent.IsRealAED)
            {
              try
              {
                SaveToAED_Factory(false);
              }
              catch (AEDNotConnectedException e)
              {
                // Loss of connection mid-save is rethrown as an unexpected-disconnect error with
                // the localized cable message, keeping the original exception as the inner one.
                throw new AEDUnexpectedDisconnectException(
                  Localize.LocalMessage("localized_string_Lost_AED_connection_check_Cable", "M1301"), e);
              }
              catch
              {
                throw;
              }
            }
          }
          else
          {
            throw new AEDNotConnectedException();
          }
        }   
        /// <summary>
        /// Validity is checked before the connection, so an invalid configuration throws even with
        /// no AED attached. Passing a file forces a file save, even for a real AED.
        /// </summary>
        public void Save(FileInfo fileToSave)
        {
            if (!this._data.IsValid)
            {
                throw new ConfigurationInvalidException();
            }

            // Saving to a file also requires a connected AED here; SaveConfigADX is the way to
            // write a file without that requirement.
            if (this.Parent.IsConnectedAndReady)
            {
                if (_data.AdultSVTSetting != null &&
                  ((_data.AdultSVTSetting == SVTSetting.Disabled) ||
                  (_data.AdultSVTSetting == SVTSetting.NoTherapy)))
                {
                    _data.AdultSVTRate =
                      _data.AdultSVTSetting == SVTSetting.NoTherapy
                      ? (int?)330 : 0;
                }

                if (_data.PediatricSVTSetting != null &&
                  ((_data.PediatricSVTSetting == SVTSetting.Disabled) ||
                  (_data.PediatricSVTSetting == SVTSetting.NoTherapy)))
                {
                    _data.PediatricSVTRate =
                      _data.PediatricSVTSetting == SVTSetting.NoTherapy
                      ? (int?)330 : 0;
                }

                if (_data.AdultSVTSettingFld != null) _data.AdultSVTSettingFld.Value = null;
                if (_data.PediatricSVTSettingFld != null) _data.PediatricSVTSettingFld.Value = null;

                // Only a real AED with no target file goes through the device handshake; every
                // other case writes XML to a file.
                if ((this.Parent.IsRealAED) && (null == fileToSave))
                {
                    try
                    {
                        // A false result means the AED did not take the configuration and the user
                        // has already seen a message. The edits are reverted, and the accept step
                        // below is skipped.
                        if (!SaveToAED(false))
                        {
                            _data.RevertChanges();
                            return;
                        }
                    }
                    catch(AEDNotConnectedException e)
                    {
                        // Each failing path reverts the edits before leaving, so changes the AED
                        // did not take do not stay pending in Data.
                        _data.RevertChanges();
                        throw new AEDUnexpectedDisconnectException(
                            Localize.LocalMessage("localized_string_Lost_AED_connection_check_Cable", "M1301"), e);
                    }
                    catch
                    {
                        _data.RevertChanges();
                        throw;
                    }
                }
                else
                {
                    if (null == fileToSave)
                    {
                        // The default target is CONFIG.ADX at the root of the AED's drive.
                        fileToSave = new FileInfo(Path.Combine(this.Parent.Drive.RootDirectory.FullName, "CONFIG.ADX"));
                    }

                    SaveToFile(fileToSave);
                }

                // The time zone goes back to its original value before AcceptChanges, so a time
                // zone edit is never committed by this method.
                _data.TimeZoneFld.Value = _data.TimeZoneFld.OrigValue;

                // Changes are accepted and stored locally only when the configured serial equals
                // the device's. Otherwise the edits stay pending.
                if (_data.AEDSerialFld.Value == this.Parent.Data.Serial)
                {
                    _data.AcceptChanges();
                    this.SaveToDisk();
                }
            }
            else
            {
                throw new AEDNotConnectedException();
            }
        }

        /// <summary>
        /// Exports to any file with no validity or connection check and without reverting or
        /// accepting changes; Parent is not read.
        /// </summary>
        public void SaveConfigADX(FileInfo fileToSave)
        {
            if (_data.AdultSVTSetting != null &&
              ((_data.AdultSVTSetting == SVTSetting.Disabled) ||
              (_data.AdultSVTSetting == SVTSetting.NoTherapy)))
            {
                _data.AdultSVTRate =
                  _data.AdultSVTSetting == SVTSetting.NoTherapy
                  ? (int?)330 : 0;
            }

            if (_data.PediatricSVTSetting != null &&
              ((_data.PediatricSVTSetting == SVTSetting.Disabled) ||
              (_data.PediatricSVTSetting == SVTSetting.NoTherapy)))
            {
                _data.PediatricSVTRate =
                  _data.PediatricSVTSetting == SVTSetting.NoTherapy
                  ? (int?)330 : 0;
            }

            if (_data.AdultSVTSettingFld != null) _data.AdultSVTSettingFld.Value = null;
            if (_data.PediatricSVTSettingFld != null) _data.PediatricSVTSettingFld.Value = null;

            SaveToFile(fileToSave);
        }

        #endregion

        #region private functions

        /// <summary>
        /// SetDateTime picks the date-time XML builder instead of the standard one. Both are sent
        /// as CONFIG.ADX at the drive root.
        /// </summary>
        private void SendConfigToAED(bool SetDateTime)
        {
            FileInfo configFileOnAed = new FileInfo(Path.Combine(this.Parent.Drive.RootDirectory.FullName, "CONFIG.ADX"));

            using (MemoryStream configMemStream = new MemoryStream())
            {
                using (XmlTextWriter writer = new XmlTextWriter(configMemStream, Encoding.UTF8))
                {
                    if (!SetDateTime)
                    {
                        DataConverter.CreateAEDConfigXMLInput(_data).WriteTo(writer);
                    }
                    else
                    {
                        DataConverter.CreateAEDConfigXMLInput_DateTime(_data).WriteTo(writer);
                    }
                    // Flushing pushes the buffered XML into the memory stream, and rewinding to
                    // position 0 lets WriteToAED read it from the start. Without both steps, the
                    // file sent would be truncated or empty.
                    writer.Flush();
                    configMemStream.Position = 0;

                    //write the file
                    AedIO.WriteToAED(configMemStream, configFileOnAed, true);
                }
            }
        }

        /// <summary>
        /// Same steps as SendConfigToAED, but always with the factory XML builder.
        /// </summary>
        private void SendConfigToAED_Factory()
        {
            FileInfo configFileOnAed = new FileInfo(Path.Combine(this.Parent.Drive.RootDirectory.FullName, "CONFIG.ADX"));

            using (MemoryStream configMemStream = new MemoryStream())
            {
                using (XmlTextWriter writer = new XmlTextWriter(configMemStream, Encoding.UTF8))
                {
                  DataConverter.CreateAEDConfigXMLInput_Factory(_data).WriteTo(writer);
                    writer.Flush();
                    configMemStream.Position = 0;

                    //write the file
                    AedIO.WriteToAED(configMemStream, configFileOnAed, true);
                }
            }
        }

        /// <summary>
        /// Uses the output builder CreateAEDConfigXMLOutput, not the input builders used when
        /// sending to the AED, and saves to the file's full path.
        /// </summary>
        private void SaveToFile(FileInfo file)
        {
            var configFileXml = DataConverter.CreateAEDConfigXMLOutput(_data);
            configFileXml.Save(file.FullName);
        }

        /// <summary>
        /// SetDateTime true means a clock-only sync: local storage is done before the reboot and
        /// the field-by-field check is skipped. Failures here are shown to the user and never
        /// thrown; the result tells whether the AED took the configuration.
        /// </summary>
        private bool SaveToAED(bool SetDateTime)
        {
          string status;
            // Handshake order: the cfg intent, the file upload, a wait for "Buffering CONFIG.ADX",
            // then cfgend with a five-second wait for either final status. Each failed step shows
            // a message with its own code and returns false.
            if (Parent.SendIntent(IntentTask.cfg, "Processing Intent"))
            {
                //send the newly created configfile over to the aed
                SendConfigToAED(SetDateTime);

                // The AED first responds with "Buffering CONFIG.ADX"
                //  and finally with "New Config applied" or "New Config not applied"
                if (Parent.WaitForStatus("Buffering CONFIG.ADX"))
                {
                  // Holds the AED's reply text; anything other than the two expected strings falls
                  // to the last branch below.
                  status = this.Parent.SendIntent(IntentTask.cfgend, TimeSpan.FromSeconds(5), "New Config applied", "New Config not applied");
                  if (status == "New Config applied")
                  {
                    // since the AED only applies the new serial , modelnumber ,config id if it is applied
                    // make changes to our internal objects.
                    if (_data.AEDSerialFld.Value != this.Parent.Data.Serial)
                    {
                        // When the configured serial differs from the device's, the user-defined
                        // ID, model number and serial are restored to their original values.
                        _data.UserDefinedIDFld.Value = _data.UserDefinedIDFld.OrigValue;
                        _data.ModelNumberFld.Value = _data.ModelNumberFld.OrigValue;
                        _data.AEDSerialFld.Value = _data.AEDSerialFld.OrigValue;
                    }
                    // save the Config save verificaton XMLData
                    Parent.VerifyConfigSave = _data.Fields.ToArray();
                    // Clock-only sync: RevertFieldChanges_SyncTime runs and local storage happens
                    // now, because no field verification follows the reboot.
                    if (SetDateTime)
                    {
                        _data.RevertFieldChanges_SyncTime();
                        this.SaveToDisk();
                    }
                    // prevent it from being written to disk, since we're shutting down the AED.
                    _aed.IsSettingConfig = true;
                    // reboot the aed
                    Parent.Shutdown();

                    // Wait for reboot+configsave
                    if (!Parent.WaitForStartup(TimeSpan.FromMinutes(2)))
                    {
                        // If the AED is not back within two minutes, the edits are reverted. The
                        // flag below is reset in either case.
                        _data.RevertChanges();
                    }

                    // re-enable the writing to disk of the config.
                    _aed.IsSettingConfig = false;

                    // After the reboot, each field is compared with its entry in
                    // Parent.VerifyConfigSave. The clock, time zone offset, SVT setting and shock
                    // energy enum keys are skipped.
                    if (!SetDateTime)
                    {
                        foreach (XMLField field in _data.Fields)
                        {
                           if (field.Key != "rtc_time" &&
                               field.Key != "p_utc_local_time_offset" &&
                               field.Key != "ped_svt_setting" &&
                               field.Key != "adult_svt_setting" &&
                               field.Key != "shock_energy_Enums_Adult" &&
                               field.Key != "shock_energy_Enums_Pediatric")
                           {
                               // First() throws InvalidOperationException when no entry has the
                               // same key.
                               XMLField retreivedfield = Parent.VerifyConfigSave.Where((c) => c.Key == field.Key).First();
                               // Values are compared as strings. The first mismatch shows one
                               // message and ends the check.
                               if (retreivedfield.Value != field.Value)
                               {
                                 MessageBox.Show(Localize.LocalMessage("localized_msg_Config_Save_unsuccessful", "M1302"));
                                 break;
                               }
                           }
                        }
                    }
                  }
                  else if ((status == "New Config not applied") ||
                    (status != null && status.ToLower() == "failed verification"))
                  {
                    // A rejection, or "failed verification" in any letter case, shows code M1303.
                    MessageBox.Show(Localize.LocalMessage("localized_msg_Config_Save_unsuccessful", "M1303"));
                    return false;
                  }
                  else
                  {
                    //log the unmodified message for recovery analysis.
                    Logger.Instance.LogString(status);
                    // Any other reply, null included, is logged exactly as received.
                    MessageBox.Show(Localize.LocalMessage("localized_msg_Config_Save_unsuccessful", "M1304"));
                    return false;
                  }
                }
                else
                {
                  // The buffering status never arrived.
                  MessageBox.Show(Localize.LocalMessage("localized_msg_Config_Save_unsuccessful", "M1305"));
                    return false;
                }
            }
            else
            {
              // The AED did not accept the cfg intent.
              MessageBox.Show(Localize.LocalMessage("localized_msg_Config_Save_unsuccessful", "M1306"));
              return false;
            }
            // Reached only after "New Config applied".
            return true;
        }
        /// <summary>
        /// Factory handshake with the same steps as SaveToAED, except that each failure throws
        /// ConfigurationSaveFailed. On success it reboots the AED and returns without waiting for
        /// startup, verifying fields or touching Data.
        /// </summary>
        private void SaveToAED_Factory(bool SetDateTime)
        {
          if (Parent.SendIntent(IntentTask.cfg, "Processing Intent"))
          {
            //send the newly created configfile over to the aed
            SendConfigToAED_Factory();
 
            // The AED first responds with "Buffering CONFIG.ADX"
            //  and finally with "New Config applied" or "New Config not applied"
            if (Parent.WaitForStatus("Buffering CONFIG.ADX"))
            {
              string status = this.Parent.SendIntent(IntentTask.cfgend, TimeSpan.FromSeconds(5), "New Config applied", "New Config not applied");
              if (status == "New Config applied")
              {
                // reboot the aed
                Parent.Shutdown();
                return;
              }
              else if (status == "New Config not applied")
              {
                throw new ConfigurationSaveFailed(Localize.LocalMessage("localized_msg_Config_Save_unsuccessful", "M1307"));
              }
              else
              {
                //log the unmodified message for recovery analysis.
                Logger.Instance.LogString(status);
                // The unexpected status text is appended to the localized message.
                throw new ConfigurationSaveFailed(Localize.LocalMessage("localized_msg_Config_Save_unsuccessful", "M1308") +
                  status);
              }
            }
            else
            {
              throw new ConfigurationSaveFailed(Localize.LocalMessage("localized_msg_Config_Save_unsuccessful", "M1309"));
            }
          }
          else
          {
            throw new ConfigurationSaveFailed(Localize.LocalMessage("localized_msg_Config_Save_unsuccessful", "M13010"));
          }
        }
        #endregion
    }
}

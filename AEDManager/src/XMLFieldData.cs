using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace AEDManager
{
    /// <summary>
    /// Designed to manage a number of XML fields as backing store.
    /// </summary>
    public abstract class XMLFieldData : BackedByFile
    {
        /// <summary>
        /// An XML-friendly key-value map.
        /// </summary>
        public SerializableDictionary<string, XMLField> _fields;

        /// <summary>
        /// A constructor to default-initialize an XMLFieldData.
        /// </summary>
        public XMLFieldData()
        {
            // Starts empty, so lookups on a new instance return null rather than throwing.
            _fields = new SerializableDictionary<string, XMLField>();
        }

        /// <summary>
        /// Imports values not already defined from another XMLFieldData source.
        /// </summary>
        /// <param name="other">The other XMLFieldData source to import from</param>
        /// <param name="forceOverwrite">Whether to force (disables) field edit rights</param>
        public void ImportValues(XMLFieldData other, bool forceOverwrite)
        {
            ImportValues(other.Fields, forceOverwrite);
        }

        /// <summary>
        /// Imports values listed in another enumeration of XMLFields.
        /// </summary>
        /// <param name="otherFields">The other fields</param>
        /// <param name="forceOverwrite">Whether to force (disable) field edit rights</param>
        public void ImportValues(IEnumerable<XMLField> otherFields, bool forceOverwrite)
        {
            // A field present here keeps its own object and takes the incoming value only when
            // forced or when the current user may edit at its level; a field missing here is
            // cloned in, so no field object ends up shared with the source.
            foreach (XMLField fld in otherFields)
            {
                XMLField thisFld = Get(fld.Key);
                if (thisFld != null)
                {
                    if (forceOverwrite)
                        thisFld.Value = fld.Value;
                    else if (AppConfig.UserCanEdit(thisFld.EditLevel))
                        thisFld.Value = fld.Value;
                }
                else
                    _fields[fld.Key] = fld.Clone();
            }
        }

        /// <summary>
        /// Gets or sets the fields of this sort of data. Replaces all fields.
        /// Does not serialize into XML.
        /// </summary>
        [XmlIgnore()]
        public IEnumerable<XMLField> Fields
        {
            // Returns the live dictionary values, not a copy.
            get { return this._fields.Values; }
            set
            {
                // Replaces the whole map; fields are stored as given, not cloned, and a later
                // field with the same key replaces an earlier one.
                this._fields = new SerializableDictionary<string, XMLField>();
                foreach (XMLField fld in value)
                {
                    this._fields[fld.Key] = fld;
                }
            }
        }

        /// <summary>
        /// Whether this object knows about any changes to its contents.
        /// Doesn't check sub-properties for whether they're dirty yet.
        /// </summary>
        [XmlIgnore()]
        public bool FieldsDirty
        {
            get
            {
                // These four keys never count as dirty, so changing only them leaves the data
                // reported as unchanged.
                foreach (XMLField fld in this._fields.Values)
                {
                    if (fld.Key != "p_utc_local_time_offset" && fld.Key != "rtc_time"
                        && fld.Key != "adult_svt_rate" && fld.Key != "ped_svt_rate" && fld.Dirty)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Adds a new field to the current collection of fields.
        /// </summary>
        /// <param name="fld">The field to add</param>
        public void AddField(XMLField fld)
        {
            this._fields.Add(fld.Key, fld);
        }

        /// <summary>
        /// Acceept all dirty fields.
        /// </summary>
        public void AcceptFieldChanges()
        {
            foreach (XMLField fld in this._fields.Values)
            {
                fld.AcceptChanges();
            }
        }

        /// <summary>
        /// Revert all dirty fields.
        /// </summary>
        public void RevertFieldChanges()
        {
            foreach (XMLField fld in this._fields.Values)
            {
                fld.RevertChanges();
            }
        }

        /// <summary>
        /// Reverts every field except the time offset, which is rewritten from its current value
        /// instead: the last digit is kept and the rest is divided by 60 with integer division.
        /// int.Parse throws FormatException on a non-numeric value.
        /// </summary>
        public void RevertFieldChanges_SyncTime()
        {
            foreach (XMLField fld in this._fields.Values)
            {
                if (fld.Key != "p_utc_local_time_offset")
                    fld.RevertChanges();
                if (fld.Key == "p_utc_local_time_offset")
                {
                    if (int.Parse(fld.Value) < 0 && int.Parse(fld.Value) % 10 != 0)
                    {
                        // C# remainder keeps the sign; -125 gives (-130 / 60) + 5 = 3.
                        fld.Value = ((int.Parse(fld.Value) - (10 + (int.Parse(fld.Value) % 10))) / 60 + (10 + (int.Parse(fld.Value) % 10))).ToString();

                    }
                    else
                    {
                        // 125 gives (120 / 60) + 5 = 7; 130 gives 2.
                        fld.Value = ((int.Parse(fld.Value) - (int.Parse(fld.Value) % 10)) / 60 + (int.Parse(fld.Value) % 10)).ToString();
                    }


                }
            }
        }

        /// <summary>
        /// Gets a single field object by key.
        /// </summary>
        /// <param name="key">The key to lookup</param>
        /// <returns>The object, if existing, otherwise null</returns>
        public XMLField Get(string key)
        {
            // A missing key gives null rather than throwing.
            if (_fields.ContainsKey(key))
                return _fields[key];

            return null;
        }

        /// <summary>
        /// Gets a single field object by key. Allows for transparent typecasting.
        /// </summary>
        /// <typeparam name="T">The type of object to cast to</typeparam>
        /// <param name="key">The field name</param>
        /// <returns>The object, if it exists, otherwise null</returns>
        public T Get<T>(string key) where T : XMLField
        {
            // Throws InvalidCastException when the stored field is not a T.
            if (_fields.ContainsKey(key))
                return (T)_fields[key];

            return null;
        }

        /// <summary>
        /// Gets a universal string representation of a field.
        /// </summary>
        /// <param name="key">The key of the field to look up.</param>
        /// <returns>Either the field's value, or null if no such field exists or no value is set.</returns>
        protected string GetValueString(string key)
        {
            XMLField fld = this.Get(key);
            if (fld != null)
                return fld.Value;
            return null;
        }

        /// <summary>
        /// Gets a typed boolean from any field representing an enumeration.
        /// </summary>
        /// <param name="key">The key of the field to look up</param>
        /// <returns>Either the field's underlying value as true/false, or null if not set/no field exists.</returns>
        protected bool? GetValueBool(string key)
        {
            var fld = this.Get(key);
            // A missing key also reaches the throw, because null fails the type test; only
            // enumeration fields are supported.
            if (fld is XMLFieldEnumeration)
            {
                if (!fld.IsDefined)
                    return null;
                var eval = ((XMLFieldEnumeration)fld).GetValueEnum<EnabledDisabled>();
                // Any value other than Enabled reads as false.
                return (bool?)(eval == EnabledDisabled.Enabled);
            }
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets a typed int from any field representing an int
        /// </summary>
        /// <param name="key">The key to look up</param>
        /// <returns>Either an object representing the field value, or null if not set/no field exists.</returns>
        protected int? GetValueInt(string key)
        {
            var fld = this.Get(key);
            // As in GetValueBool, a missing key or a field of another type throws rather than
            // returning null.
            if (fld is XMLFieldInt)
            {
                if (!fld.IsDefined)
                    return null;
                return ((XMLFieldInt)fld).IntValue;
            }
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets a typed double from any field representing a double
        /// </summary>
        /// <param name="key">The key to look up</param>
        /// <returns>Either an object representing the field value, or null if not set/no field exists.</returns>
        protected double? GetValueDouble(string key)
        {
            var fld = this.Get(key);
            if (fld is XMLFieldDouble)
            {
                if (!fld.IsDefined)
                    return null;
                return ((XMLFieldDouble)fld).DoubleValue;
            }
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets a typed DateTime from any field representing a DateTime
        /// </summary>
        /// <param name="key">The key to look up</param>
        /// <returns>Either an object representing the field value, or null if not set/no field exists.</returns>
        protected DateTime? GetValueDateTime(string key)
        {
            var fld = this.Get(key);
            if (fld is XMLFieldDateTime)
            {
                if (!fld.IsDefined)
                    return null;
                return ((XMLFieldDateTime)fld).DateTimeValue;
            }
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets a typed enumeration value from any field representing an enumeration.
        /// </summary>
        /// <typeparam name="T">The enumeration type. If the returned value didn't match, this'll throw an ArgumentException.</typeparam>
        /// <param name="key">The key to lookup</param>
        /// <returns>Either an object representing the field value, or null if not set/no field exists.</returns>
        protected T? GetValueEnum<T>(string key) where T : struct
        {
            var fld = this.Get(key);
            if (fld != null && fld.IsDefined)
                return fld.GetValueEnum<T>();
            return null;
        }

        /// <summary>
        /// Modifies the value of an enumeration field.
        /// </summary>
        /// <typeparam name="T">The enumetaion type</typeparam>
        /// <param name="key">The key of the field to modify</param>
        /// <param name="value">The value to set the field to</param>
        protected void ModifyValueEnum<T>(string key, T value)
        {
            // The key must exist, since Get returns null for a missing key.
            Get(key).ModifyValueEnum<T>(value);
        }

        /// <summary>
        /// Modifies the value of a string field.
        /// </summary>
        /// <param name="key">The key of the field to modify</param>
        /// <param name="value">The value to set the field to</param>
        protected void ModifyValueString(string key, string value)
        {
            // The key must exist, since Get returns null for a missing key.
            var fld = Get(key);
            fld.Value = value;
        }

        /// <summary>
        /// Modifies the value of a boolean field.
        /// </summary>
        /// <param name="key">The key to modify</param>
        /// <param name="value">The value to set the field to</param>
        protected void ModifyValueBool(string key, bool? value)
        {
            var fld = Get(key);
            // The value must be non-null; reading Value of a null bool? throws
            // InvalidOperationException.
            if (fld is XMLFieldEnumeration)
            {
                ((XMLFieldEnumeration)fld).ModifyValueEnum<EnabledDisabled>(value.Value ? EnabledDisabled.Enabled : EnabledDisabled.Disabled);
                return;
            }
            throw new NotImplementedException();
        }

        /// <summary>
        /// Modifies the value of an int field.
        /// </summary>
        /// <param name="key">The key to modify</param>
        /// <param name="value">The value to set the field to</param>
        protected void ModifyValueInt(string key, int value)
        {
            var fld = Get(key);
            // Only an XMLFieldInt accepts an int; any other field, or a missing key, throws.
            if (fld is XMLFieldInt)
            {
                ((XMLFieldInt)fld).IntValue = value;
                return;
            }
            throw new NotImplementedException();
        }

        /// <summary>
        /// Modifies the value of a double field.
        /// </summary>
        /// <param name="key">The key to modify</param>
        /// <param name="value">The value to set the field to</param>
        protected void ModifyValueDouble(string key, double value)
        {
            var fld = Get(key);
            if (fld is XMLFieldDouble)
            {
                ((XMLFieldDouble)fld).DoubleValue = value;
                return;
            }
            throw new NotImplementedException();
        }
    }
}

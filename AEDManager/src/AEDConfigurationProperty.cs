/*
 * Presents one XMLField to a PropertyGrid as a PropertyDescriptor named by the field key.
 * GetAttributes turns the field's description, edit level and Hide flag into grid attributes.
 * GetValue and PropertyType map each field subclass to a CLR type, and SetValue converts back,
 * dropping out-of-range numbers without error. IsReadOnly combines the field's EditLevel, the
 * constructor's force flag and AppConfig.UserLevel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace AEDManager
{
    /// <summary>
    /// Adapter class that allows the AEDConfiguration structure to be presented to a PropertyGrid.
    /// </summary>
    public class AEDConfigurationProperty : PropertyDescriptor
    {
        XMLField _data;
        bool _forceReadOnly;

        /// <summary>
        /// The base constructor call needs the attribute array before this instance exists, which
        /// is why GetAttributes is static.
        /// </summary>
        public AEDConfigurationProperty(XMLField data, bool forceReadOnly) : base(data.Key, AEDConfigurationProperty.GetAttributes(data)) {
            _data = data;
            _forceReadOnly = forceReadOnly;
        }
        #region Custom Attributes
        static Attribute[] GetAttributes(XMLField field)
        {
            List<Attribute> attrs = new List<Attribute>();

            if(!string.IsNullOrEmpty(field.Desc))
                attrs.Add(new DescriptionAttribute(field.Desc));
            // The grid groups properties by category, so fields are grouped under the name of
            // their EditLevel.
            attrs.Add(new CategoryAttribute(field.EditLevel.ToString()));
            attrs.Add(new DisplayNameAttribute(field.Key));
            // Hidden fields still get a descriptor; Browsable(false) only keeps them out of the
            // grid.
            if (field.Hide)
                attrs.Add(new BrowsableAttribute(false));

            return attrs.ToArray();
        }
        #endregion

        #region PropertyDescriptor Methods
        /// <summary>
        /// Get the value stored within the underlying field.
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        public override object GetValue(object component)
        {
            // String fields return Value as stored, even when undefined; numeric and enumeration
            // fields return null while undefined, which matches the nullable types given by
            // PropertyType. Enumeration text goes through Enum.Parse, which throws
            // ArgumentException if it names no member of EnumType. Any other field subclass yields
            // null.
            if (_data is XMLFieldString)
                return _data.Value;
            else if (_data is XMLFieldInt)
            {
                if (_data.IsDefined)
                    return ((XMLFieldInt)_data).IntValue;
                else
                    return null;
            }
            else if (_data is XMLFieldUInt)
            {
                if (_data.IsDefined)
                    return ((XMLFieldUInt)_data).UIntValue;
                else
                    return null;
            }
            else if (_data is XMLFieldDouble)
            {
                if (_data.IsDefined)
                    return ((XMLFieldDouble)_data).DoubleValue;
                else
                    return null;
            }
            else if (_data is XMLFieldEnumeration)
            {
                if (_data.IsDefined)
                    return Enum.Parse(((XMLFieldEnumeration)_data).EnumType, _data.Value);
                else
                    return null;
            }
            else
                return null;
        }

        /// <summary>
        /// Set the value stored within field within the Configuration
        /// </summary>
        /// <param name="component"></param>
        /// <param name="value"></param>
        /// <remarks>Adheres to the expected value-range of numeric fields</remarks>
        public override void SetValue(object component, object value)
        {
            // A null value, or the literal string "NULL", clears the field. Other strings go to
            // string fields only if ValidateValue accepts them, and to any other field subclass
            // directly. Enum values are stored by member name, which GetValue parses back.
            if (value == null)
                _data.Value = null;
            else if (value is string)
            {
                if (((string)value) == "NULL")
                    _data.Value = null;
                else if (_data is XMLFieldString)
                {
                    if (((XMLFieldString)_data).ValidateValue((string)value))
                        _data.Value = (string)value;

                }
                else
                    _data.Value = (string)value;
            }
            else if (value is int && _data is XMLFieldInt)
            {

                int v = (int)value;
                XMLFieldInt d = (XMLFieldInt)_data;
                // Out-of-range values are dropped silently: with MinValue 1 and MaxValue 10,
                // setting 12 returns and keeps the old value. A value whose type matches no
                // branch, such as an int for a UInt field, is ignored as well.
                if (d.MinValue.HasValue && v < d.MinValue.Value)
                    return;
                if (d.MaxValue.HasValue && v > d.MaxValue.Value)
                    return;

                d.IntValue = v;
            }
            else if (value is uint && _data is XMLFieldUInt)
            {

                uint v = (uint)value;
                XMLFieldUInt d = (XMLFieldUInt)_data;
                if (d.MinValue.HasValue && v < d.MinValue.Value)
                    return;
                if (d.MaxValue.HasValue && v > d.MaxValue.Value)
                    return;

                d.UIntValue = v;
            }
            else if (value is double && _data is XMLFieldDouble)
            {

                double v = (double)value;
                XMLFieldDouble d = (XMLFieldDouble)_data;
                if (d.MinValue.HasValue && v < d.MinValue.Value)
                    return;
                if (d.MaxValue.HasValue && v > d.MaxValue.Value)
                    return;

                d.DoubleValue = v;
            }
            else if (value is Enum)
                _data.Value = value.ToString();
        }

        public override Type PropertyType
        {
            get
            {
                // Numeric fields report nullable types so that an undefined field can be shown as
                // empty.
                if (_data is XMLFieldEnumeration)
                    return ((XMLFieldEnumeration)_data).EnumType;
                else if (_data is XMLFieldInt)
                    return typeof(int?);
                else if (_data is XMLFieldUInt)
                    return typeof(uint?);
                else if (_data is XMLFieldDouble)
                    return typeof(double?);
                else
                    return typeof(string);
            }
        }

        /// <summary>
        /// Resetting is not supported: ResetValue does nothing and CanResetValue returns false.
        /// </summary>
        public override void ResetValue(object component)
        {
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override bool IsReadOnly
        {
            get
            {
                // Example: an ADMINISTRATOR field is editable for FACTORY and ADMINISTRATOR users
                // and read-only for any other user level, while a FACTORY field is editable only
                // by FACTORY users. Edit levels not tested here stay editable unless forceReadOnly
                // was set.
                if (_data.EditLevel == Permission.READ_ONLY || _forceReadOnly)
                    return true;
                else if (_data.EditLevel == Permission.FACTORY)
                    return AppConfig.UserLevel != Permission.FACTORY;
                else if (_data.EditLevel == Permission.ADMINISTRATOR)
                {
                    return (AppConfig.UserLevel != Permission.FACTORY && AppConfig.UserLevel != Permission.ADMINISTRATOR);
                }

                return false;
            }
        }

        public override Type ComponentType
        {
            get
            {
                return typeof(AEDConfiguration);
            }
        }
        #endregion
    }
}

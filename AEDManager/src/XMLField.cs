using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;
using System.Reflection.Emit;
using System.Text.RegularExpressions;
using System.Threading;
using System.Globalization;


namespace AEDManager
{
    [Serializable]
    [XmlInclude(typeof(XMLFieldString))]
    [XmlInclude(typeof(XMLFieldDateTime))]
    [XmlInclude(typeof(XMLFieldNumericEnumeration))]
    [XmlInclude(typeof(XMLFieldEnumeration))]
    [XmlInclude(typeof(XMLFieldUInt))]
    [XmlInclude(typeof(XMLFieldDouble))]
    [XmlInclude(typeof(XMLFieldInt))]
    public abstract class XMLField : XmlSerializable
    {
        [XmlElement]
        public string Key { get; set; }


        /// <summary>
        /// The placeholder for the 'Value' Property
        /// </summary>
        private string _value;

        /// <summary>
        /// Field contains value
        /// 
        /// This should always be data that can be written to XML.
        /// This means that object types need to be converted to their
        /// string equivalents.  This includes enumerations.
        /// </summary>
        [XmlElement]
        public virtual string Value
        {
            get { return this._value; }
            set { this._value = value; }
        }

        /// <summary>
        /// Original value
        /// This value is used to track whether or not a property has
        /// been changed.
        /// </summary>
        public string OrigValue;


        [XmlElement]
        public bool Hide;

        /// <summary>
        /// Default Value
        /// This value is used to set the 'Value'.
        /// </summary>
        [XmlElement]
        public string DefaultValue { get; set; }

        /// <summary>
        /// Value Modified
        /// This flag is used to determine if a property has been
        /// changed and if there is a need to write it to XML. 
        /// </summary>
        [XmlIgnore]
        public virtual bool Dirty
        {
            // Compares the raw strings, so a value that differs from the loaded one only in its
            // text form, for example "1.0" against "1", still counts as changed. A field whose
            // changes were never accepted and whose value is set counts as dirty, since its
            // original value is null.
            get { return this._value != this.OrigValue; }
        }

        public void SetToDefault()
        {
            this.Value = this.DefaultValue;
        }

        [XmlIgnore]
        public bool IsDefined
        {
            get { return this._value != null; }
        }

        public void AcceptChanges()
        {
            // Takes the current value as the new baseline, so Dirty reads false until the value is
            // changed again.
            this.OrigValue = this._value;
        }

        public void RevertChanges()
        {
            // Writes the backing field directly, so overrides of Value are bypassed when
            // restoring.
            this._value = this.OrigValue;
        }

        /// <summary>
        /// Edit Level
        /// This porperty tells if the field's value can be seen and/or
        /// changed based on authorization levels.
        /// </summary>
        [XmlElement]
        public Permission EditLevel { get; set; }

        /// <summary>
        /// Used to generate a user-friendly description of this property.
        /// Used in the builder only. </summary>
        [XmlIgnore]
        public string Desc
        {
            get { return this.Key; }
        }

        public XMLField() { }

        protected XMLField(string key, Permission editLevel)
        {
            this.Key = key;
            this.EditLevel = editLevel;
        }

        public T GetValueEnum<T>()
        {
            // Throws if Value is null or names no member of T.
            return (T)Enum.Parse(typeof(T), this.Value);
        }

        public void ModifyValueEnum<T>(T value)
        {
            this.Value = value.ToString();
        }

        public void Activate()
        {
            // Only fills in the default when the value is null; a value set earlier, including an
            // empty string, is kept.
            if (!this.IsDefined)
                this.SetToDefault();
        }

        public void Deactivate()
        {
            // Null marks the field as not defined; Activate later restores the default.
            this._value = null;
        }

        public abstract XMLField Clone();
    }

    [Serializable()]
    public class XMLFieldEnumeration : XMLField
    {
        public List<string> EnumValues { get; set; }

        /// <summary>
        /// Shared across all instances and threads with no locking, and keyed by the joined list of
        /// enum names.
        /// </summary>
        public static Dictionary<string, Type> createdEnums = new Dictionary<string, Type>();
        private string _key;

        private void UpdateKey()
        {
            StringBuilder sb = new StringBuilder();
            // Every name gets a trailing ';', so the list "A","B" gives the key "A;B;".
            foreach(string s in this.EnumValues)
                sb.Append(s + ";");
            this._key = sb.ToString();
        }

        /// <summary>
        /// Enum items localized to current language
        /// </summary>
        [XmlIgnore]
        public IEnumerable<LocalizedDisplayItem> LocalizedEnumValues
        {
            get
            {
                var items = new List<LocalizedDisplayItem>();
                foreach (string s in this.EnumValues)
                {
                    // Looks up the resource "Key.Name" and falls back to the raw name when no
                    // localized text exists.
                    string localizedValue = Localize.LoadString2(this.Key + "." + s, CultureInfo.CurrentUICulture);
                    if (localizedValue == null)
                        localizedValue = s;
                    items.Add(new LocalizedDisplayItem(s, localizedValue));
                }
                return items;
            }
        }

        /// <summary>
        /// Current Value's localized text
        /// </summary>
        [XmlIgnore]
        public string LocalizedValue
        {
            get
            {
                // With Value null the lookup key ends in "." and the fallback returns null.
                string localizedValue = Localize.LoadString2(this.Key + "." + this.Value, CultureInfo.CurrentUICulture);
                if (localizedValue == null)
                    localizedValue = this.Value;
                return localizedValue;
            }
        }

        public XMLFieldEnumeration()
        {
            _key = String.Empty;
            this.EnumValues = new List<string>();
        }

        /// <summary>
        /// Returns whether or not the value of this field is within its enumeration.
        /// This is used because, for historical reasons, an EnumType can take on
        /// values that are not predefined in its enumeration. </summary>
        [XmlIgnore]
        public bool ValueIsWithinEnumeration
        {
            get
            {
                // Exact, case-sensitive match against the list of names.
                return this.EnumValues.Contains(this.Value);
            }
        }

        [XmlIgnore]
        public Type EnumType
        {
            get
            {
                // The key is rebuilt on each read, so editing EnumValues yields a different cached
                // type.
                UpdateKey();
                if (createdEnums.ContainsKey(this._key)) return createdEnums[this._key];
                AppDomain myDomain = Thread.GetDomain();
                AssemblyName myAsmName = new AssemblyName();
                myAsmName.Name = "EnumAssembly";
                // Every cache miss defines a new in-memory dynamic assembly, and it stays loaded
                // for the life of the AppDomain.
                AssemblyBuilder myAsmBuilder = myDomain.DefineDynamicAssembly(myAsmName, AssemblyBuilderAccess.Run);
                ModuleBuilder myModBuilder = myAsmBuilder.DefineDynamicModule("EnumModule");
                // A random GUID name keeps each built enum type distinct. Duplicate or
                // non-identifier names in EnumValues make DefineLiteral or CreateType throw.
                EnumBuilder myEnumBuilder = myModBuilder.DefineEnum(Guid.NewGuid().ToString(), TypeAttributes.Public, typeof(Int32));
                int n = 0;
                foreach (string s in this.EnumValues)
                {
                    // Underlying values follow list order from 0, so "Low","High" become Low=0 and
                    // High=1.
                    myEnumBuilder.DefineLiteral(s, n);
                    n++;
                }
                Type enumeration = myEnumBuilder.CreateType();
                createdEnums[this._key] = enumeration;
                return enumeration;
            }
        }

        public override XMLField Clone()
        {
            // Copies by round-tripping through XML, so only serialized members survive; Dirty
            // tracking is not kept because OrigValue is not marked as an element.
            return FromXML<XMLFieldEnumeration>(this.ToXML().Value);
        }
    }

    [Serializable()]
    public class XMLFieldNumericEnumeration : XMLField
    {
        public List<int> EnumValues { get; set; }

        /// <summary>
        /// Enum items localized to current language
        /// </summary>
        [XmlIgnore]
        public IEnumerable<LocalizedDisplayItem> LocalizedEnumValues
        {
            get
            {
                var items = new List<LocalizedDisplayItem>();
                foreach (int n in EnumValues)
                {
                    // Resource keys use the number's text, for example "Key.5".
                    string localizedValue = Localize.LoadString2(Key + "." + n, CultureInfo.CurrentUICulture);
                    if (localizedValue == null)
                        localizedValue = n.ToString();
                    items.Add(new LocalizedDisplayItem(n.ToString(), localizedValue));
                }
                return items;
            }
        }

        public XMLFieldNumericEnumeration()
        {
            this.EnumValues = new List<int>();
        }

        [XmlIgnore]
        public int? IntValue
        {
            get
            {
                if (this.IsDefined)
                    return int.Parse(this.Value);
                else return null;
            }
            set
            {
                if (value == null)
                    this.Value = null;
                else this.Value = value.ToString();
            }
        }

        public override XMLField Clone()
        {
            return FromXML<XMLFieldNumericEnumeration>(this.ToXML().Value);
        }
    }

    [Serializable()]
    public class XMLFieldString : XMLField
    {

        public int? MaxLength { get; set; }

        public string ValidationRegex { get; set; }

        /// <summary>
        /// Default Empty Constructor
        /// </summary>
        public XMLFieldString() { }

        /// <summary>
        /// Parameterized Constructor
        /// </summary>
        public XMLFieldString(string key, Permission editLevel) : base(key, editLevel) { }

        /// <summary>
        /// Parameterized Constructor
        /// </summary>
        public XMLFieldString(string key, string value, Permission editLevel) : base(key, editLevel)
        {
            this.Value = value;
        }

        public override XMLField Clone()
        {
            return XMLFieldString.FromXML<XMLFieldString>(this.ToXML().Value);
        }

        /// <summary>
        /// Returns if a string is valid against the 
        /// MaxLength and ValidationRegex properties.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool ValidateValue(string value)
        {
            // A null or empty value always passes, whatever MaxLength or regex is set.
            if (!String.IsNullOrEmpty(value))
            {
                if (this.MaxLength != null && value.Length > this.MaxLength)
                    return false;

                if (!String.IsNullOrEmpty(this.ValidationRegex))
                {
                    // Anchored so the pattern must cover the whole value; "[0-9]{3}" accepts "123"
                    // but rejects "1234". The regex is compiled on every call.
                    Regex r = new Regex(@"^(?:" + this.ValidationRegex + ")$");
                    if (!r.IsMatch(value))
                        return false;
                }
            }

            return true;
        }
    }

    [Serializable()]
    public class XMLFieldInt : XMLField
    {
        /// <summary>
        /// Default Empty Constructor
        /// </summary>
        public XMLFieldInt() { }

        [XmlIgnore]
        public int? IntValue
        {
            get
            {
                if (this.IsDefined)
                    return int.Parse(this.Value);
                else return null;
            }
            set
            {
                if (value == null)
                    this.Value = null;
                else this.Value = value.Value.ToString();
            }
        }

        public int? MinValue { get; set; }

        public int? MaxValue { get; set; }

        public uint? Increment { get; set; }

        public uint? UIIncrement { get; set; }

        public override XMLField Clone()
        {
            return FromXML<XMLFieldInt>(this.ToXML().Value);
        }
    }

    [Serializable()]
    public class XMLFieldUInt : XMLField
    {
        /// <summary>
        /// Default Empty Constructor
        /// </summary>
        public XMLFieldUInt() { }

        [XmlIgnore]
        public uint? UIntValue
        {
            get
            {
                if (this.IsDefined)
                    return uint.Parse(this.Value);
                else return null;
            }
            set
            {
                if (value == null)
                    this.Value = null;
                else this.Value = value.Value.ToString();
            }
        }

        public uint? MinValue { get; set; }

        public uint? MaxValue { get; set; }

        public uint? Increment { get; set; }

        public uint? UIIncrement { get; set; }

        public override XMLField Clone()
        {
            return FromXML<XMLFieldUInt>(this.ToXML().Value);
        }
    }

    [Serializable]
    public class XMLFieldDouble : XMLField
    {
        public double? DoubleValue
        {
            get
            {
                if (this.IsDefined)
                    return double.Parse(this.Value, Globals.EnglishUSCulture.NumberFormat);
                else return null;
            }
            set
            {
                if (value == null)
                    this.Value = null;
                else this.Value = value.Value.ToString(Globals.EnglishUSCulture.NumberFormat);
            }
        }

        public override bool Dirty
        {
            get
            {
                // Compares parsed numbers, so "1.0" and "1" count as equal. A defined value whose
                // original value is null counts as dirty.
                if (this.IsDefined &&
                    (this.OrigValue == null ||
                     double.Parse(this.OrigValue, Globals.EnglishUSCulture.NumberFormat) != this.DoubleValue ||
                      this.DoubleValue == null))
                    return true;
                else
                    return false;
            }
        }

        public double? MinValue { get; set; }

        public double? MaxValue { get; set; }

        /// <summary>
        /// Default Empty Constructor
        /// </summary>
        public XMLFieldDouble() { }

        public override XMLField Clone()
        {
            return FromXML<XMLFieldDouble>(this.ToXML().Value);
        }
    }

    [Serializable]
    public class XMLFieldDateTime : XMLField
    {
        public DateTime DateTimeValue
        {
            get
            {
                // Parses with no null check, so an undefined value throws rather than returning a
                // default.
                return DateTime.Parse(this.Value, Globals.EnglishUSCulture.NumberFormat);
            }
            set
            {
                // Stores a sortable, culture-neutral form with second precision; fractional
                // seconds are dropped, so 12:00:00.7 reads back as 12:00:00.
                this.Value = value.ToString("yyyy-MM-ddTHH:mm:ss");
            }
        }

        public override bool Dirty
        {
            // Both values are parsed when set; if either is null, the field is dirty unless both are null.
            get { return (this.Value == null || this.OrigValue == null) ? this.Value != this.OrigValue : this.DateTimeValue != DateTime.Parse(this.OrigValue, Globals.EnglishUSCulture.NumberFormat); }
        }

        /// <summary>
        /// Default Empty Constructor
        /// </summary>
        public XMLFieldDateTime() { }

        public override XMLField Clone()
        {
            return FromXML<XMLFieldDateTime>(this.ToXML().Value);
        }
    }
}

/*
 * Reads one binary event-log record into the public fields of a derived class, using reflection to
 * pick a BinaryReader call for each field's type. Parse walks the fields in the order GetFields
 * returns them, so each subclass's fields must be declared in the record's byte order. Strings are
 * either fixed-width, sized by StringLengthAttribute, or take every byte left in the stream.
 * ParseMore lets a subclass read extra data after the fields. Any bad enum value, false ParseMore
 * result or exception clears the flag that IsValid reports.
 */
using System.IO;
using System;
using System.Text;
using System.Reflection;

namespace AEDManager
{
    public abstract class EventLogData
    {
        /// <summary>
        /// Reset at the start of every Parse. It stays false until a Parse runs.
        /// </summary>
        private bool validates;

        /// <summary>
        /// Hook that runs after the reflected fields. Returning false marks the record invalid
        /// without throwing.
        /// </summary>
        protected virtual bool ParseMore(BinaryReader br)
        {
            return true;
        }

        /// <summary>
        /// Errors are logged and recorded in IsValid instead of being thrown to the caller.
        /// </summary>
        public void Parse(BinaryReader br)
        {
            try
            {
                validates = true;
                Type thisType = this.GetType();
                FieldInfo[] finfo = thisType.GetFields();
                foreach (FieldInfo fi in finfo)
                {
                    Type fieldType = fi.FieldType;
                    if (fieldType.IsEnum)
                    {
                        // Enums are always read as four bytes, whatever their underlying type.
                        fi.SetValue(this, br.ReadInt32());
                        // An undefined value is logged and marks the record invalid, but the
                        // remaining fields are still read.
                        if (!Enum.IsDefined(fieldType, fi.GetValue(this)))
                        {
                            Logger.Instance.LogString("Error: Could not parse " + fi.Name + " \"" + fi.GetValue(this).ToString() + "\", not a valid value for the " + fieldType.ToString() + " enum");
                            validates = false;
                        }
                    }
                    else if (fieldType == typeof(string))
                    {
                        if (fi.IsDefined(typeof(StringLengthAttribute), false))
                        {
                            StringLengthAttribute sla = (StringLengthAttribute)fi.GetCustomAttributes(typeof(StringLengthAttribute), false)[0];
                            int size = sla.Length;
                            // Consumes exactly Length bytes. With Length 8 and bytes "AB" plus six
                            // NULs, the result is "AB". Only trailing NULs are trimmed, so
                            // "A\0B\0" becomes "A[00]B" after the replacement below.
                            string str = Encoding.ASCII.GetString(br.ReadBytes(size));
                            str = str.TrimEnd('\0');
                            str = ReplaceNonPrintableChars(str);
                            fi.SetValue(this, str);
                        }
                        else
                        {
                            // Takes the whole remainder of a seekable stream, so an unattributed
                            // string must be the last field. The text is cut at its first NUL.
                            int size = (int)(br.BaseStream.Length - br.BaseStream.Position);
                            string str = Encoding.ASCII.GetString(br.ReadBytes(size));
                            str = CropNullTerminatedString(str);
                            str = ReplaceNonPrintableChars(str);
                            fi.SetValue(this, str);
                        }
                    }
                    else if (fieldType == typeof(byte))
                    {
                        fi.SetValue(this, br.ReadByte());
                    }
                    else if (fieldType == typeof(sbyte))
                    {
                        fi.SetValue(this, br.ReadSByte());
                    }
                    else if (fieldType == typeof(Int16))
                    {
                        fi.SetValue(this, br.ReadInt16());
                    }
                    else if (fieldType == typeof(UInt16))
                    {
                        fi.SetValue(this, br.ReadUInt16());
                    }
                    else if (fieldType == typeof(Int32))
                    {
                        fi.SetValue(this, br.ReadInt32());
                    }
                    else if (fieldType == typeof(UInt32))
                    {
                        fi.SetValue(this, br.ReadUInt32());
                    }
                    else if (fieldType == typeof(Int64))
                    {
                        fi.SetValue(this, br.ReadInt64());
                    }
                    else if (fieldType == typeof(UInt64))
                    {
                        fi.SetValue(this, br.ReadUInt64());
                    }
                    else
                    {
                        // Thrown here and caught below, so an unsupported field type only
                        // invalidates the record.
                        throw new NotSupportedException("Unsupported field type " + fieldType.ToString());
                    }
                }
                if (!ParseMore(br))
                    validates = false;
            }
            catch (Exception e)
            {
                // Short input, such as an EndOfStreamException, also ends up here.
                Logger.Instance.LogString("Could not read EventLogEvent " + this.GetType().ToString() + ". Exception: " + e.ToString());
                validates = false;
            }
        }

        public bool IsValid
        {
            get
            {
                return this.validates;
            }
        }

        private string CropNullTerminatedString(string input)
        {
            StringBuilder sb = new StringBuilder();

            foreach (char c in input)
            {
                if (c == '\0')
                {
                    break;
                }
                sb.Append(c);
            }

            return sb.ToString();
        }

        private string ReplaceNonPrintableChars(string input)
        {
            StringBuilder sb = new StringBuilder();

            foreach (char c in input)
            {
                // Control characters 0x00–0x08, 0x0B–0x0C and 0x0E–0x1F become a hex tag; for
                // example, 0x07 becomes "[07]". Tab, LF and CR are kept as they are.
                if ((c >= '\x0000' && c <= '\x0008') || (c >= '\x000b' && c <= '\x000c') || (c >= '\x000e' && c <= '\x001f'))
                {
                    sb.Append("[" + ((byte)c).ToString("X2") + "]");
                }
                else
                {
                    sb.Append(c);
                }
            }

            return sb.ToString();
        }
    }

    [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
    public sealed class StringLengthAttribute : Attribute
    {
        /// <summary>
        /// With AllowMultiple false, the Parse lookup at index 0 is the only instance.
        /// </summary>
        readonly int length;

        public StringLengthAttribute(int length)
        {
            this.length = length;
        }

        public int Length
        {
            get { return length; }
        }
    }
}

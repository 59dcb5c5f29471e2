/*
 * Generic holder for one field of an ELF structure: its file offset, typed value and name, plus
 * optionally the enum type that decodes it and a display width in bytes. Enum-backed instances
 * parse the numeric value into an Enum at construction, which drives IsEnumValue, GetEnum and
 * GetEnumDescription; plain instances leave enumValue null. ValueString renders the value as
 * zero-padded uppercase hex, with a width taken from actualLength when it is set and from the
 * value's type otherwise.
 */
using System;

namespace ElfViewerConsole.ELFModel.ELFFormat
{
    /// <summary>
    /// Class represents a ELF structure member 
    /// </summary>
    class ELFElem<T> : IELFElem
    {
        protected long offset;
        protected T value;
        protected string name;
        protected Enum enumValue;
        protected Type enumType;
        /// <summary>
        /// Byte count used only for the display width; null means the width follows the type of T.
        /// </summary>
        protected int? actualLength;

        public ELFElem(long offset, T value, String name, int? actualSizeInBytes)
        {
            this.offset = offset;
            this.value = value;
            this.name = name;
            this.actualLength = actualSizeInBytes;
        }

        public ELFElem(long offset, T value, String name) : this(offset, value, name, (int?)null)
        {   
        }

        /** Constructor supporting enum values */
        public ELFElem(long offset, T value, String name, Type enumType)
        {
            this.offset = offset;
            this.value = value;
            this.name = name;
            this.enumType = enumType;
            // Enum.Parse accepts the number's decimal text even when no member has that value, so
            // undefined values still yield an Enum. GetEnumDescription then reports them as
            // Unknown.
            enumValue = (Enum)Enum.Parse(enumType, value.ToString());
        }

        public ELFElem(long offset, T value, String name, Type enumType, int? actualSizeInBytes)
        {
            this.offset = offset;
            this.value = value;
            this.name = name;
            this.enumType = enumType;
            enumValue = (Enum)Enum.Parse(enumType, value.ToString());
            actualLength = actualSizeInBytes;
        }

        /** Implementation of IElfElem Interface */
        public object ObjectValue
        {
            get
            {
                return value;
            }
        }

        public T Value
        {
            get
            {
                return value;
            }
        }

        public long Offset
        {
            get 
            {
                return offset;
            }
        }

        public String OffsetString
        {
            get
            {
                return String.Format("{0:X8}", offset);
            }
        }

        public String Name 
        {
            get 
            { 
                return name;
            }
        }

        public String ValueString()
        {
            if (actualLength.HasValue)
            {
                // Two hex digits per byte: actualLength 4 produces the format {0:X8}, so 0x1234
                // prints as 00001234.
                return String.Format("{0:X" + (actualLength.Value * 2) + "}", value);
            }
            else
            {
                 if (value is byte)
                {
                    return String.Format("{0:X2}", value);
                }
                 if (value is UInt16)
                 {
                     return String.Format("{0:X4}", value);
                 }
                 if (value is UInt32)
                 {
                     return String.Format("{0:X8}", value);
                 }
                 if (value is String)
                 {
                     return String.Format("{0}", value);
                 }
                 if (value is UInt64)
                 {
                     return String.Format("{0:X16}", value);
                 }
            }
            // Types not matched above fall back to object.ToString, which gives the type name.
            return base.ToString();
        }

        public int SizeInBytes()
        {
            if (value is byte)
            {
                return 1;
            }
            if (value is UInt16)
            {
                return 2;
            }
            if (value is UInt32)
            {
                return 4;
            }
            if (value is UInt64)
            {
                return 8;
            }
            // -1 marks a value with no fixed numeric size, such as a string.
            return -1;
        }

        /// <summary>
        /// Reads the integer's bytes low byte first, as characters. For example, UInt16 0x4241
        /// gives 'A' then 'B'. UInt64 and other types throw NotImplementedException.
        /// </summary>
        public String NumValAsAscii()
        {
            if (value is byte)
            {
                return Char.ToString((Char) Convert.ToByte(value));
            }
            if (value is UInt16)
            {
                UInt16 i = Convert.ToUInt16(value);
                return Char.ToString((Char)(i & 0xFF)) + Char.ToString((Char)((i) >> 8));
            }
            if (value is UInt32)
            {
                UInt32 i = Convert.ToUInt32(value);
                return Char.ToString((char) (i & 0xFF)) + Char.ToString((char)((i & 0xFF00) >> 8)) 
                    + Char.ToString((char)((i & 0xFF0000) >> 16)) + Char.ToString((char)((i & 0xFF000000) >> 24));
            }
            throw new NotImplementedException();
        }

        public bool IsEnumValue()
        {
            return enumValue != null;
        }

        public Enum GetEnum()
        {
            return enumValue;
        }

        public Type GetEnumType()
        {
            return enumType;
        }

        public bool HasEnumFlagsAttibrute()
        {
            // The FlagsAttribute lookup ignores inherited attributes. Non-enum elements return
            // false without reading enumType.
            return IsEnumValue() && GetEnumType().GetCustomAttributes(typeof(FlagsAttribute),false).Length > 0;
        }

        /// <summary>
        /// Flags enums get a friendly string only for EELFShFlags and EELFPFlags, and an empty
        /// string for any other flags type. Non-flags enums return the member's description when
        /// the value is defined and Unknown when it is not. Expects an enum-backed element, because
        /// it reads GetEnumType first.
        /// </summary>
        public String GetEnumDescription()
        {
            if(GetEnumType().GetCustomAttributes(typeof(FlagsAttribute),false).Length > 0)
            {
                if(GetEnumType().Equals(typeof(Enums.EELFShFlags)))
                {
                    return Enums.EELFShFlagsExtension.ToFriendlyString((Enums.EELFShFlags)GetEnum());
                }
                else if (GetEnumType().Equals(typeof(Enums.EELFPFlags)))
                {
                    return Enums.EELFPFlagsExtension.ToFriendlyString((Enums.EELFPFlags)GetEnum());
                }
                else
                {
                    return "";
                }
                
            }
            if(Enum.IsDefined(GetEnumType(),GetEnum()))
            {
                return Enums.EnumDescriptionExtension.ToDescriptionString(GetEnum());
            }
            else
            {
                return "Unknown";
            }
        }
    }
}

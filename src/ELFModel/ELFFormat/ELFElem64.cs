/*
 * 64-bit ELF field types. One is a plain UInt64 holder that can also take a display width or an
 * enum Type at run time. The other is a generic variant decoded through enum T.
 */
using System;

namespace ElfViewerConsole.ELFModel.ELFFormat
{
    /// <summary>
    /// Class represents a ELF structure member with 64 bits
    /// </summary>
    class ELFElem64 : ELFElem<UInt64>
    {

        public ELFElem64(long offset, UInt64 value, String name) : base(offset, value, name)
        {
        }

        /// <summary>
        /// actualSize makes the value print with actualSize*2 hex digits instead of 16; for
        /// example, 4 gives 8 digits.
        /// </summary>
        public ELFElem64(long offset, UInt64 value, String name, int? actualSize) : base(offset, value, name, actualSize)
        {
        }

        public ELFElem64(long offset, UInt64 value, String name, Type enumType)
            : base(offset, value, name, enumType)
        {

        }
    }

    class ELFElem64Enum<T> : ELFElem<UInt64> where T : struct, IConvertible
    {
        public ELFElem64Enum(long offset, UInt64 value, String name)
            : base(offset, value, name, typeof(T))
        {
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException("T must be an enumerated type");
            }
        }

        /// <summary>
        /// Decodes the value through T and limits its display width at the same time.
        /// </summary>
        public ELFElem64Enum(long offset, UInt64 value, String name, int? actualSize)
            : base(offset, value, name, typeof(T), actualSize)
        {
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException("T must be an enumerated type");
            }
        }


        public T GetEnumValue()
        {
            return (T)Convert.ChangeType(enumValue, typeof(T));

        }
    }
}

/*
 * 8-bit ELF field types: a plain byte holder whose hex form is two digits, and a variant decoded
 * through enum T whose GetEnumValue returns the parsed value typed as T.
 */
using System;

namespace ElfViewerConsole.ELFModel.ELFFormat
{
    /// <summary>
    /// Class represents a ELF structure member with 8 bits
    /// </summary>
    class ELFElem8 : ELFElem<byte>
    {
        public ELFElem8(long offset, byte value, String name) : base(offset, value, name)
        {
        }

    }

    class ELFElem8Enum<T> : ELFElem<byte> where T : struct, IConvertible
    {
        public ELFElem8Enum(long offset, byte value, String name)
            : base(offset, value, name, typeof(T))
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

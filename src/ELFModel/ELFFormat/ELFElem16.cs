/*
 * 16-bit ELF field types: a plain UInt16 holder, and a variant decoded through enum T whose
 * GetEnumValue returns the parsed value typed as T rather than as Enum.
 */
using System;

namespace ElfViewerConsole.ELFModel.ELFFormat
{
    class ELFElem16 : ELFElem<UInt16>
    {
        public ELFElem16(long offset, UInt16 value, String name) : base(offset, value, name)
        {
        }
    }

    class ELFElem16Enum<T> : ELFElem<UInt16> where T : struct, IConvertible
    {
        public ELFElem16Enum(long offset, UInt16 value, String name)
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

/*
 * 32-bit ELF field types: a plain UInt32 holder and a variant decoded through enum T. The
 * variant's IsEnum check runs after the base constructor has already parsed the value with
 * typeof(T).
 */
using System;

namespace ElfViewerConsole.ELFModel.ELFFormat
{
    class ELFElem32 : ELFElem<UInt32>
    {
        public ELFElem32(long offset, UInt32 value, String name) : base(offset, value, name)
        {
        }
    }

    class ELFElem32Enum<T> : ELFElem<UInt32> where T : struct, IConvertible
    {
        public ELFElem32Enum(long offset, UInt32 value, String name)
            : base(offset, value, name, typeof(T))
        {
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException("T must be an enumerated type");
            }
        }

        public T GetEnumValue()
        {
            return (T) Convert.ChangeType(enumValue, typeof(T));
              
        }
    }
}

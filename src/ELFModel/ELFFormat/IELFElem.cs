using System;

namespace ElfViewerConsole.ELFModel.ELFFormat
{
    /// <summary>
    /// One field of an ELF structure, as the console output and the tables show it.
    /// </summary>
    interface IELFElem
    {
        String Name { get; }

        String OffsetString { get; }

        String ValueString();

        bool IsEnumValue();

        bool HasEnumFlagsAttibrute();

        Enum GetEnum();

        String GetEnumDescription();
    }
}

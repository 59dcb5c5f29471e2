using System.ComponentModel;

namespace ElfViewerConsole.ELFModel.ELFFormat.Enums
{
    /// <summary>
    /// ELF File Type
    /// </summary>
    public enum EELFType
    {
        /// <summary>
        /// No file type
        /// </summary>
        [Description("No file type")]
        ET_NONE   = 0x00,

        /// <summary>
        /// Relocatable file
        /// </summary>
        [Description("Relocatable file")]
        ET_REL    = 0x01,

        /// <summary>
        /// Executable file
        /// </summary>
        [Description("Executable file")]
        ET_EXEC   = 0x02,

        /// <summary>
        /// Shared object file
        /// </summary>
        [Description("Shared object file")]
        ET_DYN    = 0x03,

        /// <summary>
        /// Core file
        /// </summary>
        [Description("Core file")]
        ET_CORE   = 0x04,

        /// <summary>
        /// OS specific
        /// </summary>
        [Description("OS specific")]
        ET_LOOS   = 0xfe00,

        /// <summary>
        /// OS specific
        /// </summary>
        [Description("OS specific")]
        ET_HIOS   = 0xfeff,

        /// <summary>
        /// Processor specific
        /// </summary>
        [Description("Processor specific")]
        ET_LOPROC = 0xff00,

        /// <summary>
        /// Processor specific
        /// </summary>
        [Description("Processor specific")]
        ET_HIPROC = 0xffff
    }
}

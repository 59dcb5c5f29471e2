using System.ComponentModel;

namespace ElfViewerConsole.ELFModel.ELFFormat.Enums
{
    /// <summary>
    /// Program Segment Type
    /// </summary>
    enum EELFPType
    {
        /// <summary>
        /// Unused entry
        /// </summary>
        [Description("Unused entry")]
        PT_NULL    = 0,

        /// <summary>
        /// Loadable segment
        /// </summary>
        [Description("Loadable segment")]
        PT_LOAD    = 1,

        /// <summary>
        /// Dynamic linking information
        /// </summary>
        [Description("Dynamic linking information")]
        PT_DYNAMIC = 2,

        /// <summary>
        /// Program interpreter path name
        /// </summary>
        [Description("Program interpreter path name")]
        PT_INTERP  = 3,

        /// <summary>
        /// Auxiliary information
        /// </summary>
        [Description("Auxiliary information")]
        PT_NOTE    = 4,

        /// <summary>
        /// Reserved
        /// </summary>
        [Description("Reserved")]
        PT_SHLIB   = 5,

        /// <summary>
        /// Program header table
        /// </summary>
        [Description("Program header table")]
        PT_PHDR    = 6,

        /// <summary>
        /// Thread-local storage template
        /// </summary>
        [Description("Thread-local storage template")]
        PT_TLS     = 7,

        /// <summary>
        /// OS specific
        /// </summary>
        [Description("OS specific")]
        PT_LOOS    = 0x60000000,

        /// <summary>
        /// OS specific
        /// </summary>
        [Description("OS specific")]
        PT_HIOS    = 0x6fffffff,

        /// <summary>
        /// Processor specific
        /// </summary>
        [Description("Processor specific")]
        PT_LOPROC  = 0x70000000,

        /// <summary>
        /// Processor specific
        /// </summary>
        [Description("Processor specific")]
        PT_HIPROC  = 0x7fffffff
    }
}

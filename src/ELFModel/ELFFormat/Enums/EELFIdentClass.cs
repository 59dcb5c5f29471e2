using System.ComponentModel;

namespace ElfViewerConsole.ELFModel.ELFFormat.Enums
{
    /// <summary>
    /// ELF File Class (EI_CLASS)
    /// </summary>
    enum EELFIdentClass
    {
        /// <summary>
        /// Invalid class
        /// </summary>
        [Description("Invalid class")]
        CLASSNONE = 0,

        /// <summary>
        /// ELF32
        /// </summary>
        [Description("ELF32")]
        CLASS32   = 1,

        /// <summary>
        /// ELF64
        /// </summary>
        [Description("ELF64")]
        CLASS64   = 2
    }
}

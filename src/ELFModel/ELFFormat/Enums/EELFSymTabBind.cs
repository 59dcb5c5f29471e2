using System.ComponentModel;

namespace ElfViewerConsole.ELFModel.ELFFormat.Enums
{
    /// <summary>
    /// Symbol Binding
    /// </summary>
    enum EELFSymTabBind
    {
        /// <summary>
        /// Local
        /// </summary>
        [Description("LOCAL")]
        STB_LOCAL  = 0,

        /// <summary>
        /// GLOBAL
        /// </summary>
        [Description("GLOBAL")]
        STB_GLOBAL = 1,

        /// <summary>
        /// Weak
        /// </summary>
        [Description("WEAK")]
        STB_WEAK   = 2,

        /// <summary>
        /// OS-specific
        /// </summary>
        [Description("LOOS")]
        STB_LOOS   = 10,

        /// <summary>
        /// OS-specific
        /// </summary>
        [Description("HIOS")]
        STB_HIOS   = 12,

        /// <summary>
        /// Processor-specific
        /// </summary>
        [Description("LOPROC")]
        STB_LOPROC = 13,

        /// <summary>
        /// Processor-specific
        /// </summary>
        [Description("HIPROC")]
        STB_HIPROC = 15
    }
}

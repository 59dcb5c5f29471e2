using System.ComponentModel;

namespace ElfViewerConsole.ELFModel.ELFFormat.Enums
{
    /// <summary>
    /// Symbol Type
    /// </summary>
    enum EELFSymTabType
    {
        /// <summary>
        /// Unspecified
        /// </summary>
        [Description("NOTYPE")]
        STT_NOTYPE  = 0,

        /// <summary>
        /// Data object
        /// </summary>
        [Description("OBJECT")]
        STT_OBJECT  = 1,

        /// <summary>
        /// Function
        /// </summary>
        [Description("FUNC")]
        STT_FUNC    = 2,

        /// <summary>
        /// Section
        /// </summary>
        [Description("SECTION")]
        STT_SECTION = 3,

        /// <summary>
        /// Source file
        /// </summary>
        [Description("FILE")]
        STT_FILE    = 4,

        /// <summary>
        /// Uninitialized common block
        /// </summary>
        [Description("COMMON")]
        STT_COMMON  = 5,

        /// <summary>
        /// Thread-Local Storage
        /// </summary>
        [Description("TLS")]
        STT_TLS     = 6,

        /// <summary>
        /// OS-specific
        /// </summary>
        [Description("LOOS")]
        STT_LOOS    = 10,

        /// <summary>
        /// OS-specific
        /// </summary>
        [Description("HIOS")]
        STT_HIOS    = 12,

        /// <summary>
        /// Processor-specific
        /// </summary>
        [Description("LOPROC")]
        STT_LOPROC  = 13,

        /// <summary>
        /// Processor-specific
        /// </summary>
        [Description("HIPROC")]
        STT_HIPROC  = 15
    }
}

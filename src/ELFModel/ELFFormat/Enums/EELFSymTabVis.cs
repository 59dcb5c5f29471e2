using System.ComponentModel;

namespace ElfViewerConsole.ELFModel.ELFFormat.Enums
{
    /// <summary>
    /// Symbol Visibility
    /// </summary>
    enum EELFSymTabVis
    {
        /// <summary>
        /// Default symbol visibility rules
        /// </summary>
        [Description("DEFAULT")]
        STV_DEFAULT   = 0,

        /// <summary>
        /// Processor specific hidden class
        /// </summary>
        [Description("INTERNAL")]
        STV_INTERNAL  = 1,

        /// <summary>
        /// Sym unavailable in other modules
        /// </summary>
        [Description("HIDDEN")]
        STV_HIDDEN    = 2,

        /// <summary>
        /// Not preemptible, not exported
        /// </summary>
        [Description("PROTECTED")]
        STV_PROTECTED = 3,

        /// <summary>
        /// Export symbol for binding 
        /// </summary>
        [Description("EXPORTED")]
        STV_EXPORTED  = 4,

        /// <summary>
        /// Singleton symbol
        /// </summary>
        [Description("SINGLETON")]
        STV_SINGLETON = 5,

        /// <summary>
        /// Elimination symbol
        /// </summary>
        [Description("ELIMINATE")]
        STV_ELIMINATE = 6
    }
}

using System.ComponentModel;

namespace ElfViewerConsole.ELFModel.ELFFormat.Enums
{
    /// <summary>
    /// Operating System and ABI (EI_OSABI)
    /// </summary>
    enum EELFOsAbi
    {
        /// <summary>
        /// UNIX - System V
        /// </summary>
        [Description("UNIX - System V")]
        ELFOSABI_NONE     = 0,

        /// <summary>
        /// UNIX - HP-UX
        /// </summary>
        [Description("UNIX - HP-UX")]
        ELFOSABI_HPUX     = 1,

        /// <summary>
        /// UNIX - NetBSD
        /// </summary>
        [Description("UNIX - NetBSD")]
        ELFOSABI_NETBSD   = 2,

        /// <summary>
        /// UNIX - GNU
        /// </summary>
        [Description("UNIX - GNU")]
        ELFOSABI_GNU      = 3,

        /// <summary>
        /// UNIX - Solaris
        /// </summary>
        [Description("UNIX - Solaris")]
        ELFOSABI_SOLARIS  = 6,

        /// <summary>
        /// UNIX - AIX
        /// </summary>
        [Description("UNIX - AIX")]
        ELFOSABI_AIX      = 7,

        /// <summary>
        /// SGI Irix
        /// </summary>
        [Description("SGI Irix")]
        ELFOSABI_IRIX     = 8,

        /// <summary>
        /// UNIX - FreeBSD
        /// </summary>
        [Description("UNIX - FreeBSD")]
        ELFOSABI_FREEBSD  = 9,

        /// <summary>
        /// UNIX - TRU64
        /// </summary>
        [Description("UNIX - TRU64")]
        ELFOSABI_TRU64    = 10,

        /// <summary>
        /// Novell - Modesto
        /// </summary>
        [Description("Novell - Modesto")]
        ELFOSABI_MODESTO  = 11,

        /// <summary>
        /// UNIX - OpenBSD
        /// </summary>
        [Description("UNIX - OpenBSD")]
        ELFOSABI_OPENBSD  = 12,

        /// <summary>
        /// VMS - OpenVMS
        /// </summary>
        [Description("VMS - OpenVMS")]
        ELFOSABI_OPENVMS  = 13,

        /// <summary>
        /// HP - Non-Stop Kernel
        /// </summary>
        [Description("HP - Non-Stop Kernel")]
        ELFOSABI_NSK      = 14,

        /// <summary>
        /// AROS
        /// </summary>
        [Description("AROS")]
        ELFOSABI_AROS     = 15,

        /// <summary>
        /// FenixOS
        /// </summary>
        [Description("FenixOS")]
        ELFOSABI_FENIXOS  = 16,

        /// <summary>
        /// Nuxi CloudABI
        /// </summary>
        [Description("Nuxi CloudABI")]
        ELFOSABI_CLOUDABI = 17,

        /// <summary>
        /// Stratus Technologies OpenVOS
        /// </summary>
        [Description("Stratus Technologies OpenVOS")]
        ELFOSABI_OPENVOS  = 18
    }
}

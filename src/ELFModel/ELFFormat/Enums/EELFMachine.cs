using System.ComponentModel;

namespace ElfViewerConsole.ELFModel.ELFFormat.Enums
{
    /// <summary>
    /// Target Machine Architecture
    /// </summary>
    enum EELFMachine
    {
        /// <summary>
        /// No machine
        /// </summary>
        [Description("No machine")]
        EM_NONE        = 0,

        /// <summary>
        /// AT&amp;T WE 32100
        /// </summary>
        [Description("AT&T WE 32100")]
        EM_M32         = 1,

        /// <summary>
        /// Sparc
        /// </summary>
        [Description("Sparc")]
        EM_SPARC       = 2,

        /// <summary>
        /// Intel 80386
        /// </summary>
        [Description("Intel 80386")]
        EM_386         = 3,

        /// <summary>
        /// Motorola 68000
        /// </summary>
        [Description("Motorola 68000")]
        EM_68K         = 4,

        /// <summary>
        /// Motorola 88000
        /// </summary>
        [Description("Motorola 88000")]
        EM_88K         = 5,

        /// <summary>
        /// Intel 80860
        /// </summary>
        [Description("Intel 80860")]
        EM_860         = 7,

        /// <summary>
        /// MIPS R3000
        /// </summary>
        [Description("MIPS R3000")]
        EM_MIPS        = 8,

        /// <summary>
        /// HPPA
        /// </summary>
        [Description("HPPA")]
        EM_PARISC      = 15,

        /// <summary>
        /// Sparc v8+
        /// </summary>
        [Description("Sparc v8+")]
        EM_SPARC32PLUS = 18,

        /// <summary>
        /// PowerPC
        /// </summary>
        [Description("PowerPC")]
        EM_PPC         = 20,

        /// <summary>
        /// PowerPC64
        /// </summary>
        [Description("PowerPC64")]
        EM_PPC64       = 21,

        /// <summary>
        /// IBM S/390
        /// </summary>
        [Description("IBM S/390")]
        EM_S390        = 22,

        /// <summary>
        /// ARM
        /// </summary>
        [Description("ARM")]
        EM_ARM         = 40,

        /// <summary>
        /// Renesas / SuperH SH
        /// </summary>
        [Description("Renesas / SuperH SH")]
        EM_SH          = 42,

        /// <summary>
        /// Sparc v9
        /// </summary>
        [Description("Sparc v9")]
        EM_SPARCV9     = 43,

        /// <summary>
        /// Intel IA-64
        /// </summary>
        [Description("Intel IA-64")]
        EM_IA_64       = 50,

        /// <summary>
        /// Advanced Micro Devices X86-64
        /// </summary>
        [Description("Advanced Micro Devices X86-64")]
        EM_X86_64      = 62,

        /// <summary>
        /// AArch64
        /// </summary>
        [Description("AArch64")]
        EM_AARCH64     = 183,

        /// <summary>
        /// RISC-V
        /// </summary>
        [Description("RISC-V")]
        EM_RISCV       = 243,

        /// <summary>
        /// Linux BPF
        /// </summary>
        [Description("Linux BPF")]
        EM_BPF         = 247,

        /// <summary>
        /// LoongArch
        /// </summary>
        [Description("LoongArch")]
        EM_LOONGARCH   = 258
    }
}

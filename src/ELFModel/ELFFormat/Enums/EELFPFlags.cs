using System;
using System.ComponentModel;

namespace ElfViewerConsole.ELFModel.ELFFormat.Enums
{
    /// <summary>
    /// Program Segment Flags
    /// </summary>
    [Flags]
    enum EELFPFlags : uint
    {
        /// <summary>
        /// Executable
        /// </summary>
        [Description("Executable")]
        PF_X        = 0x1,

        /// <summary>
        /// Writable
        /// </summary>
        [Description("Writable")]
        PF_W        = 0x2,

        /// <summary>
        /// Readable
        /// </summary>
        [Description("Readable")]
        PF_R        = 0x4,

        /// <summary>
        /// Reserved OS bit mask
        /// </summary>
        [Description("Reserved OS bit mask")]
        PF_MASKOS   = 0x0ff00000,

        /// <summary>
        /// Reserved processor-specific bit mask
        /// </summary>
        [Description("Reserved processor-specific bit mask")]
        PF_MASKPROC = 0xf0000000
    }

    /// <summary>
    /// Shows segment flags as readelf does: R, W and E, each or a space in its place.
    /// </summary>
    static class EELFPFlagsExtension
    {
        public static string ToFriendlyString(this EELFPFlags flags)
        {
            return (flags.HasFlag(EELFPFlags.PF_R) ? "R" : " ") + (flags.HasFlag(EELFPFlags.PF_W) ? "W" : " ") + (flags.HasFlag(EELFPFlags.PF_X) ? "E" : " ");
        }
    }
}

using System;
using System.ComponentModel;

namespace ElfViewerConsole.ELFModel.ELFFormat.Enums
{
    /// <summary>
    /// Section Flags
    /// </summary>
    [Flags]
    public enum EELFShFlags : uint
    {
        /// <summary>
        /// Contains writable data
        /// </summary>
        [Description("Contains writable data")]
	    SHF_WRITE            = 0x1,	

        /// <summary>
        /// Allocated in memory image
        /// </summary>
        [Description("Allocated in memory image")]
        SHF_ALLOC            = 0x2,	

        /// <summary>
        /// Contains executable instructions
        /// </summary>
        [Description("Contains executable instructions")]
        SHF_EXECINSTR        = 0x4,	

        /// <summary>
        /// Can be merge to eliminate duplicate 
        /// </summary>
        [Description("Can be merge to eliminate duplicate")]
        SHF_MERGE            = 0x10,	

        /// <summary>
        /// Contains null-terminated character strings
        /// </summary>
        [Description("Contains null-terminated character strings")]
        SHF_STRINGS          = 0x20,	

        /// <summary>
        /// Sh_info field has section header table index
        /// </summary>
        [Description("Sh_info field has section header table index")]
        SHF_INFO_LINK        = 0x40,	

        /// <summary>
        /// Contains special ordering requirements
        /// </summary>
        [Description("Contains special ordering requirements")]
        SHF_LINK_ORDER       = 0x80,	

        /// <summary>
        /// Requires requires special OS-specific processing
        /// </summary>
        [Description("Requires requires special OS-specific processing")]
        SHF_OS_NONCONFORMING = 0x100,	

        /// <summary>
        /// Member of a section group
        /// </summary>
        [Description("Member of a section group")]
        SHF_GROUP            = 0x200,	

        /// <summary>
        /// Contains thread-local storage
        /// </summary>
        [Description("Contains thread-local storage")]
        SHF_TLS              = 0x400,	

        /// <summary>
        /// Reserved OS bit mask
        /// </summary>
        [Description("Reserved OS bit mask")]
        SHF_MASKOS           = 0x0FF00000,	

        /// <summary>
        /// Has more than 2 Gbyte
        /// </summary>
        [Description("Has more than 2 Gbyte")]
        SHF_AMD64_LARGE      = 0x10000000,	

        /// <summary>
        /// This bit and SHF_AMD64_LARGE and SHF_EXCLUDE all fall inside SHF_MASKPROC (0xf0000000),
        /// so the processor mask overlaps named flags. For example, 0x40000000 &amp; 0xf0000000 is
        /// non-zero even when only this flag is set. The enum is uint because 0x80000000 and
        /// 0xf0000000 exceed the int range. Its description is "-", so displaying it yields only a
        /// dash rather than readable text.
        /// </summary>
        [Description("-")]
        SHF_ORDERED          = 0x40000000,	

        /// <summary>
        /// Can be discarded after linking
        /// </summary>
        [Description("Excluded")]
        SHF_EXCLUDE          = 0x80000000,	

        /// <summary>
        /// Reserved processor-specific bit mask
        /// </summary>
        [Description("Reserved processor-specific bit mask")]
        SHF_MASKPROC         = 0xf0000000	
    }

    /// <summary>
    /// Shows section flags as one letter each, in the manner of readelf's key.
    /// </summary>
    static class EELFShFlagsExtension
    {
        private static readonly (EELFShFlags Flag, char Letter)[] Letters =
        {
            (EELFShFlags.SHF_WRITE, 'W'), (EELFShFlags.SHF_ALLOC, 'A'), (EELFShFlags.SHF_EXECINSTR, 'X'),
            (EELFShFlags.SHF_MERGE, 'M'), (EELFShFlags.SHF_STRINGS, 'S'), (EELFShFlags.SHF_INFO_LINK, 'I'),
            (EELFShFlags.SHF_LINK_ORDER, 'L'), (EELFShFlags.SHF_OS_NONCONFORMING, 'O'), (EELFShFlags.SHF_GROUP, 'G'),
            (EELFShFlags.SHF_TLS, 'T'), (EELFShFlags.SHF_MASKOS, 'o'), (EELFShFlags.SHF_AMD64_LARGE, 'l'),
            (EELFShFlags.SHF_ORDERED, 'p'), (EELFShFlags.SHF_EXCLUDE, 'E')
        };

        public static string ToFriendlyString(this EELFShFlags flags)
        {
            string result = "";
            foreach (var (flag, letter) in Letters)
            {
                if ((flags & flag) != 0)
                {
                    result += letter;
                }
            }
            return result;
        }
    }
}

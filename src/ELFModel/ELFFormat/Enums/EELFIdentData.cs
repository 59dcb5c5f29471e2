using System.ComponentModel;

namespace ElfViewerConsole.ELFModel.ELFFormat.Enums
{
    /// <summary>
    /// ELF File Data Encoding (EI_DATA)
    /// </summary>
    enum EELFIdentData
    {
        /// <summary>
        /// Invalid data encoding
        /// </summary>
        [Description("Invalid data encoding")]
        DATANONE = 0,

        /// <summary>
        /// 2's complement, little endian
        /// </summary>
        [Description("2's complement, little endian")]
        DATA2LSB = 1,

        /// <summary>
        /// 2's complement, big endian
        /// </summary>
        [Description("2's complement, big endian")]
        DATA2MSB = 2
    }
}

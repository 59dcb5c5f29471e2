namespace ElfViewerConsole.ELFModel.ELFFormat.Enums
{
    /// <summary>
    /// Display sizes in bytes of ELF fields that are narrower than the value holding them.
    /// </summary>
    static class ELFLengthEnum
    {
        /// <summary>
        /// 32-bit word
        /// </summary>
        public const int WORD = 4;
    }
}

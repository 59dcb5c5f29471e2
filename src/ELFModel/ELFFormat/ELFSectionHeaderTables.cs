namespace ElfViewerConsole.ELFModel.ELFFormat
{
    using System.Collections;

    /// <summary>
    /// Holds all section header entries of the file, indexed by their position in the table.
    /// </summary>
    internal class ELFSectionHeaderTables
    {
        // Reference to Elf File
        private ELFFile ElfFile = null;

        // Table Holding Section Header Tables; empty until the table is read
        private ELFSectionHeaderTable[] SectionHeaderTable = new ELFSectionHeaderTable[0];

        /// <summary>
        /// Returns true if Section Header Tables exists, false otherwise.
        /// </summary>
        public bool Exists { get; private set; }

        public ELFSectionHeaderTables(ELFFile elfFile)
        {
            ElfFile = elfFile;
        }

        internal void Read()
        {
            // The table is parsed only when it has a nonzero offset and ends within the file.
            ulong fileSize = (ulong)ElfFile.FileSize;
            ulong tableStart = ElfFile.ElfFileHeader.E_Shoff.Value;
            ulong tableSize = (ulong)ElfFile.ElfFileHeader.E_ShNum.Value * ElfFile.ElfFileHeader.E_ShEntSize.Value;
            this.Exists = tableStart != 0 && tableStart <= fileSize && tableSize <= fileSize - tableStart;
            if (this.Exists)
            {
                this.SectionHeaderTable = new ELFSectionHeaderTable[ElfFile.ElfFileHeader.E_ShNum.Value];

                for (int i = 0; i < this.SectionHeaderTable.Length; ++i)
                {
                    this.SectionHeaderTable[i] = new ELFSectionHeaderTable(i, ElfFile);
                    this.SectionHeaderTable[i].Read(ElfFile.FileData);
                }
            }
        }

        public ELFSectionHeaderTable this[int key]
        {
            get { return SectionHeaderTable[key]; }
        }

        /// <summary>
        /// Returns the string at nameIndex of the string table section at tableIndex, or an empty
        /// string when either lies outside its table.
        /// </summary>
        internal string GetString(int tableIndex, uint nameIndex)
        {
            if (tableIndex >= SectionHeaderTable.Length || nameIndex >= SectionHeaderTable[tableIndex].Sh_Size.Value)
            {
                return string.Empty;
            }
            ELFSectionHeaderTable stringTable = SectionHeaderTable[tableIndex];
            return ElfFile.FileData.ReadAscii((uint)(stringTable.Sh_Offset.Value + nameIndex), (int)(stringTable.Sh_Size.Value - nameIndex));
        }

        public IEnumerator GetEnumerator()
        {
            foreach (ELFSectionHeaderTable sectionHeaderTable in this.SectionHeaderTable)
            {
                yield return sectionHeaderTable;
            }
        }
    }
}

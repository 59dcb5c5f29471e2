namespace ElfViewerConsole.ELFModel.ELFFormat
{
    using System.Collections.Generic;

    /// <summary>
    /// The symbols of one SYMTAB or DYNSYM section.
    /// </summary>
    internal class ELFSymbolTable
    {
        /// <summary>
        /// Back reference used for file data and word size.
        /// </summary>
        private ELFFile ElfFile;

        private List<ELFSymbolTableEntry> symbolTableEntries;

        public ELFSectionHeaderTable SectionHeaderTable { get; private set; }

        public ELFSymbolTable(ELFFile elfFile, ELFSectionHeaderTable secTableHeader)
        {
            SectionHeaderTable = secTableHeader;
            ElfFile = elfFile;
        }

        /// <summary>
        /// Reads as many entries as the section size holds entry sizes.
        /// </summary>
        internal void Read()
        {
            symbolTableEntries = new List<ELFSymbolTableEntry>();
            ulong numOfEntries = SectionHeaderTable.Sh_Size.Value / SectionHeaderTable.Sh_Entsize.Value;
            for (int i = 0; (ulong)i < numOfEntries; ++i)
            {
                ELFSymbolTableEntry entry = new ELFSymbolTableEntry(i, ElfFile, SectionHeaderTable);
                entry.Read(ElfFile.FileData);
                symbolTableEntries.Add(entry);
            }
        }

        public IEnumerable<ELFSymbolTableEntry> GetSymbolTableEntries()
        {
            return symbolTableEntries;
        }
    }
}

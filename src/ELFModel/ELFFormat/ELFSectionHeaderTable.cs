namespace ElfViewerConsole.ELFModel.ELFFormat
{
    using System.Collections;

    using ElfViewerConsole.ELFModel.ELFFormat.Enums;
    using ELFViewerConsole.ELFModel;

    /// <summary>
    /// Section Header Table entry
    /// </summary>
    internal class ELFSectionHeaderTable
    {
        /// <summary>
        /// Back reference supplying the header offsets, word size and section names.
        /// </summary>
        private ELFFile ElfFile;

        // Index of this header in the Section Header Table
        public int HeaderTableIndex { get; private set; }

        public ELFElem32 Sh_name { get; private set; }

        public ELFElem32Enum<EELFShType> Sh_type { get; private set; }

        public ELFElem64Enum<EELFShFlags> Sh_flags { get; private set; }

        public ELFElem64 Sh_Addr { get; private set; }

        public ELFElem64 Sh_Offset { get; private set; }

        public ELFElem64 Sh_Size { get; private set; }

        public ELFElem32 Sh_Link { get; private set; }

        public ELFElem32 Sh_Info { get; private set; }

        public ELFElem64 Sh_Addralign { get; private set; }

        public ELFElem64 Sh_Entsize { get; private set; }

        /// <summary>
        /// The notes of a note section; set by ELFFile.
        /// </summary>
        public ELFNoteTable NoteSection { get; set; }

        public ELFSectionHeaderTable(int index, ELFFile elfFile)
        {
            ElfFile = elfFile;
            HeaderTableIndex = index;
        }

        /// <summary>
        /// Reads entry HeaderTableIndex. Both classes have the same field order; flags,
        /// addresses, offsets and sizes are 4 bytes wide in 32-bit files and 8 in 64-bit ones.
        /// </summary>
        internal void Read(IFileAccess fDataReader)
        {
            fDataReader.Position = (uint)(ElfFile.ElfFileHeader.E_Shoff.Value + (ulong)(HeaderTableIndex * ElfFile.ElfFileHeader.E_ShEntSize.Value));

            this.Sh_name = new ELFElem32(fDataReader.Position, fDataReader.ReadUInt32(), "SH_NAME");
            this.Sh_type = new ELFElem32Enum<EELFShType>(fDataReader.Position, fDataReader.ReadUInt32(), "SH_TYPE");
            if (ElfFile.Is64Bit())
            {
                this.Sh_flags = new ELFElem64Enum<EELFShFlags>(fDataReader.Position, fDataReader.ReadUInt64(), "SH_FLAGS");
            }
            else
            {
                this.Sh_flags = new ELFElem64Enum<EELFShFlags>(fDataReader.Position, fDataReader.ReadUInt32(), "SH_FLAGS", ELFLengthEnum.WORD);
            }
            this.Sh_Addr = ElfFile.ReadWordElem(fDataReader, "SH_ADDR");
            this.Sh_Offset = ElfFile.ReadWordElem(fDataReader, "SH_OFFSET");
            this.Sh_Size = ElfFile.ReadWordElem(fDataReader, "SH_SIZE");
            this.Sh_Link = new ELFElem32(fDataReader.Position, fDataReader.ReadUInt32(), "SH_LINK");
            this.Sh_Info = new ELFElem32(fDataReader.Position, fDataReader.ReadUInt32(), "SH_INFO");
            this.Sh_Addralign = ElfFile.ReadWordElem(fDataReader, "SH_ADDRALIGN");
            this.Sh_Entsize = ElfFile.ReadWordElem(fDataReader, "SH_ENTSIZE");
        }

        /// <summary>
        /// Returns the name from the section name string table, or an empty string when the file
        /// has none.
        /// </summary>
        public string GetSectionName()
        {
            if (!ElfFile.ExistsSectionNameStringTable())
            {
                return string.Empty;
            }
            return ElfFile.SectionHeaderTables.GetString(ElfFile.GetSectionNameStringTableIndex(), Sh_name.Value);
        }

        public bool IsNoteSection()
        {
            return Sh_type.GetEnumValue() == EELFShType.SHT_NOTE;
        }

        /// <summary>
        /// Fields are yielded in file order.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            yield return Sh_name;
            yield return Sh_type;
            yield return Sh_flags;
            yield return Sh_Addr;
            yield return Sh_Offset;
            yield return Sh_Size;
            yield return Sh_Link;
            yield return Sh_Info;
            yield return Sh_Addralign;
            yield return Sh_Entsize;
        }
    }
}

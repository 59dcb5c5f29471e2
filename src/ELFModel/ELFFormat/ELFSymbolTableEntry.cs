namespace ElfViewerConsole.ELFModel.ELFFormat
{
    using System;
    using System.Collections;

    using ElfViewerConsole.ELFModel.ELFFormat.Enums;
    using ELFViewerConsole.ELFModel;

    /// <summary>
    /// One symbol of a symbol table section.
    /// </summary>
    internal class ELFSymbolTableEntry
    {
        /// <summary>
        /// Back reference used for word size and the string table.
        /// </summary>
        private ELFFile ElfFile;

        /// <summary>
        /// The symbol section; its sh_link names the string table holding the symbol names.
        /// </summary>
        private ELFSectionHeaderTable SymbolSection;

        // Index of this symbol in its table
        public int EntryIndex { get; private set; }

        public ELFElem32 St_name { get; private set; }

        public ELFElem64 St_value { get; private set; }

        public ELFElem64 St_size { get; private set; }

        public ELFElem8 St_info { get; private set; }

        public ELFElem8 St_other { get; private set; }

        public ELFElem16 St_shndx { get; private set; }

        public ELFSymbolTableEntry(int index, ELFFile elfFile, ELFSectionHeaderTable symbolSection)
        {
            EntryIndex = index;
            ElfFile = elfFile;
            SymbolSection = symbolSection;
        }

        /// <summary>
        /// Value and size come before info, other and section index in 32-bit files, and after
        /// them in 64-bit files.
        /// </summary>
        internal void Read(IFileAccess fDataReader)
        {
            fDataReader.Position = (uint)(SymbolSection.Sh_Offset.Value + (ulong)EntryIndex * SymbolSection.Sh_Entsize.Value);

            this.St_name = new ELFElem32(fDataReader.Position, fDataReader.ReadUInt32(), "ST_NAME");
            if (!ElfFile.Is64Bit())
            {
                this.St_value = ElfFile.ReadWordElem(fDataReader, "ST_VALUE");
                this.St_size = ElfFile.ReadWordElem(fDataReader, "ST_SIZE");
            }
            this.St_info = new ELFElem8(fDataReader.Position, fDataReader.ReadByte(), "ST_INFO");
            this.St_other = new ELFElem8(fDataReader.Position, fDataReader.ReadByte(), "ST_OTHER");
            this.St_shndx = new ELFElem16(fDataReader.Position, fDataReader.ReadUInt16(), "ST_SHNDX");
            if (ElfFile.Is64Bit())
            {
                this.St_value = ElfFile.ReadWordElem(fDataReader, "ST_VALUE");
                this.St_size = ElfFile.ReadWordElem(fDataReader, "ST_SIZE");
            }
        }

        public string GetSymbolName()
        {
            return ElfFile.SectionHeaderTables.GetString((int)SymbolSection.Sh_Link.Value, St_name.Value);
        }

        /// <summary>
        /// Binding is the high nibble of st_info.
        /// </summary>
        public int GetBindingInfo()
        {
            return St_info.Value >> 4;
        }

        /// <summary>
        /// Type is the low nibble of st_info.
        /// </summary>
        public int GetTypeInfo()
        {
            return St_info.Value & 0x0F;
        }

        /// <summary>
        /// Visibility is the low two bits of st_other.
        /// </summary>
        public int GetVisibilityInfo()
        {
            return St_other.Value & 0x03;
        }

        public string GetBindingInfoAsString()
        {
            return GetDescription(typeof(EELFSymTabBind), GetBindingInfo());
        }

        public string GetTypeInfoAsString()
        {
            return GetDescription(typeof(EELFSymTabType), GetTypeInfo());
        }

        public string GetVisibilityInfoAsString()
        {
            return GetDescription(typeof(EELFSymTabVis), GetVisibilityInfo());
        }

        /// <summary>
        /// The member's description, or "Unknown" for a value the enum lacks.
        /// </summary>
        private static string GetDescription(Type enumType, int value)
        {
            if (Enum.IsDefined(enumType, value))
            {
                return ((Enum)Enum.ToObject(enumType, value)).ToDescriptionString();
            }
            return "Unknown";
        }

        /// <summary>
        /// Fields are yielded in file order.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            yield return St_name;
            if (!ElfFile.Is64Bit())
            {
                yield return St_value;
                yield return St_size;
            }
            yield return St_info;
            yield return St_other;
            yield return St_shndx;
            if (ElfFile.Is64Bit())
            {
                yield return St_value;
                yield return St_size;
            }
        }
    }
}

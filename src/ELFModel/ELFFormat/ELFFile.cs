namespace ElfViewerConsole.ELFModel.ELFFormat
{
    using System.Collections;
    using System.Collections.Generic;

    using ElfViewerConsole.ELFModel.ELFFormat.Enums;
    using ELFViewerConsole.ELFModel;

    /// <summary>
    /// ELF File class to access elf header and sections.
    /// </summary>
    internal class ELFFile : BinaryFile
    {
        /// <summary>
        /// Gets ELF File header object.
        /// </summary>
        public ELFHeader ElfFileHeader { get; private set; }

        /// <summary>
        /// Program Header Tables
        /// </summary>
        internal ELFProgramHeaderTables ProgramHeaderTables;

        /// <summary>
        /// SectionHeader Tables
        /// </summary>
        internal ELFSectionHeaderTables SectionHeaderTables;

        /// <summary>
        /// Symbol Tables
        /// </summary>
        internal List<ELFSymbolTable>  SymbolTables;           
        
        /// <summary>
        /// Is file valid flag.
        /// </summary>
        public bool Valid { get; set; }

        /// <summary>
        /// Initializesa a new instance of the <see cref="ELFFile"/> class based on the specified file name.
        /// </summary>
        /// <param name="filename">File path to read.</param>
        public ELFFile(string filename)
            : base(filename)
        {
        }

        /// <summary>
        /// Sets endianess, parses elf hader and parses section headers.
        /// </summary>
        public override void LoadFile()
        {
            // The base load must run first because the header reads from FileData, which it fills.
            base.LoadFile();

            // Initial to be valid
            Valid = true;

            // Read header information
            ElfFileHeader = new ELFHeader(this);
            // Read may clear Valid on a bad signature, leaving every field after the magic null.
            ElfFileHeader.Read(FileData);

            // Tables are parsed only for a valid signature; otherwise ProgramHeaderTables,
            // SectionHeaderTables and SymbolTables stay null.
            if (Valid)
            {
                ProgramHeaderTables = new ELFProgramHeaderTables(this);
                ProgramHeaderTables.Read();

                // Read Section Header Tables
                SectionHeaderTables = new ELFSectionHeaderTables(this);
                // Section headers must be read before symbols and notes, since both loops walk
                // SectionHeaderTables.
                SectionHeaderTables.Read();

                // Process Symbol Tables
                ProcessSymbolTables();

                // Process Note Table
                ProcessNoteTables();
            }
        }

        /// <summary>
        /// Returns true if the ELF file is 32 bit otherwise false.
        /// </summary>
        /// <returns>True or false</returns>
        public bool Is32Bit()
        {
            // Needs a header that got past the signature check; E_ident_class is null otherwise.
            return (EELFIdentClass)ElfFileHeader.E_ident_class.GetEnum() == EELFIdentClass.CLASS32;
        }

        /// <summary>
        /// Returns true if the ELF file is 64 bit otherwise false.
        /// </summary>
        /// <returns>True or false</returns>
        public bool Is64Bit()
        {
            return (EELFIdentClass)ElfFileHeader.E_ident_class.GetEnum() == EELFIdentClass.CLASS64;
        }

        /// <summary>
        /// Reads an address, offset or size field at the reader's position: 8 bytes in a 64-bit
        /// file, 4 bytes shown as 8 hex digits in a 32-bit file.
        /// </summary>
        internal ELFElem64 ReadWordElem(IFileAccess fDataReader, string name)
        {
            if (Is64Bit())
            {
                return new ELFElem64(fDataReader.Position, fDataReader.ReadUInt64(), name);
            }
            return new ELFElem64(fDataReader.Position, fDataReader.ReadUInt32(), name, ELFLengthEnum.WORD);
        }

        /// <summary>
        /// False both before loading and when the header offsets point past the end of the file.
        /// </summary>
        public bool ExistsProgramHeaderTable()
        {
            return ProgramHeaderTables != null && ProgramHeaderTables.Exists;
        }

        public bool ExistsSectionHeaderTables()
        {
            return SectionHeaderTables != null && SectionHeaderTables.Exists;
        }

        /// <summary>
        /// Like the other getters this checks existence, so it yields nothing on an invalid file
        /// or when the table array was never built.
        /// </summary>
        public IEnumerable<ELFProgramHeaderTable> GetProgramHeaderTables()
        {
            if (ExistsProgramHeaderTable())
            {
                foreach (ELFProgramHeaderTable programHeaderTable in ProgramHeaderTables)
                {
                    yield return programHeaderTable;
                }
            }
        }

        public IEnumerable<ELFSectionHeaderTable> GetSectionHeaderTables()
        {
            // Guarded so callers get an empty sequence instead of a null reference on invalid
            // files.
            if (ExistsSectionHeaderTables())
            {
                foreach (ELFSectionHeaderTable sectionHeaderTable in SectionHeaderTables)
                {
                    yield return sectionHeaderTable;
                }
            }
        }

        public IEnumerable<ELFSymbolTable> GetSymbolTables()
        {
            if (ExistsSymbolTables())
            {
                foreach (ELFSymbolTable symbolTable in SymbolTables)
                {
                    yield return symbolTable;
                }
            }
        }

        /// <summary>
        /// Returns the number of sections.
        /// </summary>
        public int GetNumOfSections()
        {
            // A null header means LoadFile has not run, so zero sections is reported.
            if (ElfFileHeader != null)
            {
                return ElfFileHeader.E_ShNum.Value;
            }

            return 0;
        }

        #region SymbolTables

        /// <summary>
        /// Index 0 is the reserved null section, so 0 here means no section name string table.
        /// </summary>
        public bool ExistsSectionNameStringTable()
        {
            return ElfFileHeader.E_ShStrndx.Value != 0;
        }

        /// <summary>
        /// Returns the Table index to the Section Header Table holding the String values of the Section names.
        /// </summary>
        /// <returns></returns>
        public int GetSectionNameStringTableIndex()
        {
            return ElfFileHeader.E_ShStrndx.Value;
        }

        public bool ExistsSymbolTables()
        {
            return SymbolTables != null && SymbolTables.Count > 0;
        }

        /// <summary>
        /// Builds one symbol table per SYMTAB or DYNSYM section, in section order; the list is
        /// empty, not null, when none exist.
        /// </summary>
        private void ProcessSymbolTables()
        {
            SymbolTables = new List<ELFSymbolTable>();
            foreach (ELFSectionHeaderTable sTblHdr in SectionHeaderTables)
            {
                if (sTblHdr.Sh_type.GetEnumValue() == EELFShType.SHT_SYMTAB ||
                    sTblHdr.Sh_type.GetEnumValue() == EELFShType.SHT_DYNSYM)
                {
                    // Create Symbol Table Entry
                    ELFSymbolTable sTbl = new ELFSymbolTable(this, sTblHdr);
                    sTbl.Read();
                    SymbolTables.Add(sTbl);
                }
            }
        }

        /// <summary>
        /// Notes are attached to their section header rather than kept in a list on the file.
        /// </summary>
        private void ProcessNoteTables()
        {
            foreach (ELFSectionHeaderTable sTblHdr in SectionHeaderTables)
            {
                if (sTblHdr.Sh_type.GetEnumValue() == EELFShType.SHT_NOTE)
                {
                    // Create Note Table Entry
                    ELFNoteTable nTbl = new ELFNoteTable(this, sTblHdr);
                    nTbl.Read();

                    sTblHdr.NoteSection = nTbl;
                }
            }
        }
        #endregion
    }
}

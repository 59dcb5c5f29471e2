/*
 * Reads one program header entry from a file whose header has already been parsed. Read finds the
 * entry at E_Phoff plus the index times E_PhEntSize, picks the 64-bit or 32-bit field layout from
 * the header's class, and puts the reader back where it was afterwards, even if a read throws.
 * Values from 32-bit files are widened into the same 64-bit element types, so users handle both
 * classes alike. GetEnumerator yields the fields in one fixed order.
 */
namespace ElfViewerConsole.ELFModel.ELFFormat
{    
    using System;
    using System.Collections;

    using ElfViewerConsole.ELFModel.ELFFormat.Enums;
    using ELFViewerConsole.ELFModel;

    /// <summary>
    /// Program Header Table entry
    /// </summary>
    internal class ELFProgramHeaderTable : IDisposable
    {
        private ELFFile ElfFile;

        // Index of this header in the Program Header Table
        public int HeaderTableIndex { get; private set; }

        public ELFElem32Enum<EELFPType> P_Type { get; private set; }

        public ELFElem32Enum<EELFPFlags> P_Flags { get; private set; }

        public ELFElem64 P_Off { get; private set; }

        public ELFElem64 P_VAddr { get; private set; }

        public ELFElem64 P_PAddr { get; private set; }

        public ELFElem64 P_FileSz { get; private set; }

        public ELFElem64 P_MemSz { get; private set; }

        public ELFElem64 P_Align { get; private set; }

        /// <summary>
        /// The index fixes where Read looks in the table, so it must match this entry's position in
        /// the table.
        /// </summary>
        public ELFProgramHeaderTable(int index, ELFFile elfFile)
        {
            ElfFile = elfFile;
            HeaderTableIndex = index;
        }

        #region IDisposable
        public void Dispose()
        {
        }
        #endregion
        internal void Read(IFileAccess fDataReader)
        {
            // Declared outside the try so that the finally block can restore it.
            uint initPosition = 0;
            try
            {
                initPosition = fDataReader.Position;
                // Example: E_Phoff 64, E_PhEntSize 56 and index 2 give 64 + 2 * 56 = 176. Using
                // the header's entry size rather than the sum of the fields skips any extra bytes
                // at the end of each entry.
                fDataReader.Position = (uint)((long)ElfFile.ElfFileHeader.E_Phoff.Value + (HeaderTableIndex * ElfFile.ElfFileHeader.E_PhEntSize.Value));

                // The place of the the Flag Segment is different in 32 Bit as in 64 Bit!!!!!!!!!!!!!!!!!!!!!
                // Flags could be on a different position!
                if (ElfFile.Is64Bit())
                {
                    this.P_Type = new ELFElem32Enum<EELFPType>(fDataReader.Position, fDataReader.ReadUInt32(), "P_TYPE");

                    // Program Segment Flag Notice here, because in 32 bit it is at the end of the header!
                    this.P_Flags = new ELFElem32Enum<EELFPFlags>(fDataReader.Position, fDataReader.ReadUInt32(), "P_FLAGS");

                    // The 64-bit entry is 4 + 4 + 6 * 8 = 56 bytes: the type and flags words, then
                    // six 8-byte fields.
                    this.P_Off = new ELFElem64(fDataReader.Position, fDataReader.ReadUInt64(), "P_OFF");
                    this.P_VAddr = new ELFElem64(fDataReader.Position, fDataReader.ReadUInt64(), "P_VADDR");
                    this.P_PAddr = new ELFElem64(fDataReader.Position, fDataReader.ReadUInt64(), "P_PADDR");
                    this.P_FileSz = new ELFElem64(fDataReader.Position, fDataReader.ReadUInt64(), "P_FILESZ");
                    this.P_MemSz = new ELFElem64(fDataReader.Position, fDataReader.ReadUInt64(), "P_MEMSZ");
                    this.P_Align = new ELFElem64(fDataReader.Position, fDataReader.ReadUInt64(), "P_ALIGN");

                }
                else
                {
                    this.P_Type = new ELFElem32Enum<EELFPType>(fDataReader.Position, fDataReader.ReadUInt32(), "P_TYPE");
                    // The 32-bit entry is eight 4-byte words, 32 bytes in all; each wide field is
                    // read as 4 bytes and kept with WORD length.
                    this.P_Off = new ELFElem64(fDataReader.Position, fDataReader.ReadUInt32(), "P_OFF", ELFLengthEnum.WORD);
                    this.P_VAddr = new ELFElem64(fDataReader.Position, fDataReader.ReadUInt32(), "P_VADDR", ELFLengthEnum.WORD);
                    this.P_PAddr = new ELFElem64(fDataReader.Position, fDataReader.ReadUInt32(), "P_PADDR", ELFLengthEnum.WORD);
                    this.P_FileSz = new ELFElem64(fDataReader.Position, fDataReader.ReadUInt32(), "P_FILESZ", ELFLengthEnum.WORD);
                    this.P_MemSz = new ELFElem64(fDataReader.Position, fDataReader.ReadUInt32(), "P_MEMSZ", ELFLengthEnum.WORD);

                    // Program Segment Flag Notice here, because in 32 bit it is at the end of the header!
                    this.P_Flags = new ELFElem32Enum<EELFPFlags>(fDataReader.Position, fDataReader.ReadUInt32(), "P_FLAGS");

                    this.P_Align = new ELFElem64(fDataReader.Position, fDataReader.ReadUInt32(), "P_ALIGN", ELFLengthEnum.WORD);
                }
            }
            finally
            {
                fDataReader.Position = initPosition;
            }
        }

        /// <summary>
        /// Flags comes second here in both classes, so the listing follows the 64-bit layout rather
        /// than the 32-bit file order.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            yield return P_Type;
            yield return P_Flags;
            yield return P_Off;
            yield return P_VAddr;
            yield return P_PAddr;
            yield return P_FileSz;
            yield return P_MemSz;
            yield return P_Align;
        }
    }
}

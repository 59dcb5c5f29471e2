/*
 * Builds and holds every program header entry of the file once the file header has been read. Read
 * checks that the table lies inside the file, then creates one entry for each of E_PhNum indexes
 * and reads them in index order.
 */
namespace ElfViewerConsole.ELFModel.ELFFormat
{
    using System.Collections;

    internal class ELFProgramHeaderTables
    {
        // Reference to Elf File
        private ELFFile ElfFile = null;

        // Table Holding Program Header Tables
        private ELFProgramHeaderTable[] ProgramHeaderTable;

        /// <summary>
        /// Returns true if Program Header Tables exists, false otherwise.
        /// </summary>
        public bool Exists { get; private set; }

        /// <summary>
        /// Returns the number of Program Header Tables in the ELF File.
        /// </summary>
        public int NumOfProgramHeaderTables { get; private set; }

        public ELFProgramHeaderTables(ELFFile elfFile)
        {
            ElfFile = elfFile;
        }

        internal void Read()
        {
            // A zero E_Phoff means there is no table; e.g. offset 64 with 9 entries of 56 bytes
            // ends at 568, which must not exceed the file size.
            if (ElfFile.ElfFileHeader.E_Phoff.Value != 0 && 
                (ulong)((long)ElfFile.ElfFileHeader.E_Phoff.Value + (ElfFile.ElfFileHeader.E_PhNum.Value * ElfFile.ElfFileHeader.E_PhEntSize.Value)) <= (ulong)ElfFile.FileSize)
            {
                this.ProgramHeaderTable = new ELFProgramHeaderTable[ElfFile.ElfFileHeader.E_PhNum.Value];

                for (int i = 0; i < ElfFile.ElfFileHeader.E_PhNum.Value; ++i)
                {
                    this.ProgramHeaderTable[i] = new ELFProgramHeaderTable(i, ElfFile);
                    this.ProgramHeaderTable[i].Read(ElfFile.FileData);
                }

                this.Exists = true;
                this.NumOfProgramHeaderTables = ElfFile.ElfFileHeader.E_PhNum.Value;
            }
            else
            {
                this.Exists = false;
                // The count is kept even when the table is not read, so it can be nonzero while
                // Exists is false.
                this.NumOfProgramHeaderTables = ElfFile.ElfFileHeader.E_PhNum.Value;
            }
        }

        public ELFProgramHeaderTable this[int key]
        {
            get { return ProgramHeaderTable[key]; }
        }

        /// <summary>
        /// The array exists only when Read passed the bounds check, which is why ELFFile tests
        /// Exists before enumerating.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            foreach (ELFProgramHeaderTable programHeaderTable in this.ProgramHeaderTable)
            {
                yield return programHeaderTable;
            }
        }
    }
}

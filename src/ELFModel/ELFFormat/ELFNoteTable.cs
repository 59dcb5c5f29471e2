/*
 * Parses one note section into a list of name, type and descriptor records. Read clamps the
 * section's offset and size to the file, walks records of three 4-byte words followed by a name
 * and a descriptor each padded to 4 bytes, and stops at the first record that would run past the
 * section end. The shared file reader is moved while parsing and put back at the end. Read must
 * run before GetEnumerator, because Read creates the list.
 */
namespace ElfViewerConsole.ELFModel.ELFFormat
{
    using System.Collections;
    using System.Collections.Generic;
    using ElfViewerConsole.ELFModel.ELFFormat.Enums;

    /// <summary>
    /// This class holds note information of the ELF File.
    /// </summary>
    internal class ELFNoteTable
    {   
        private ELFFile ElfFile;

        private List<ELFNote> noteEntries;    
        
        public ELFSectionHeaderTable SectionHeaderTable { get; private set; }         

        public ELFNoteTable(ELFFile elfFile, ELFSectionHeaderTable secTableHeader)
        {                   
            SectionHeaderTable = secTableHeader;
            ElfFile = elfFile;
        }

        internal void Read()
        {
            uint initPos = ElfFile.FileData.Position;

            noteEntries = new List<ELFNote>();

            ulong fileSize = (ulong)ElfFile.FileSize;
            ulong sectionStart = SectionHeaderTable.Sh_Offset.Value;
            ulong sectionSize = SectionHeaderTable.Sh_Size.Value;
            // An offset past the end is moved to the end. This keeps fileSize - sectionStart below
            // from wrapping around, and the range becomes empty.
            if (sectionStart > fileSize)
            {
                sectionStart = fileSize;
            }

            // Example: in a 1000-byte file with offset 900 and size 200, only 100 bytes are left
            // and 200 > 100, so the end becomes 1000; with size 50 it is 950.
            ulong sectionEnd = sectionSize > fileSize - sectionStart ? fileSize : sectionStart + sectionSize;

            ElfFile.FileData.Position = (uint)sectionStart;

            // At least the 12 bytes of the three size and type words must remain; the name and
            // descriptor are checked against the section end right after.
            while ((ulong)ElfFile.FileData.Position + 12 <= sectionEnd)
            {
                uint namesz = ElfFile.FileData.ReadUInt32();
                uint descrsz = ElfFile.FileData.ReadUInt32();
                uint type = ElfFile.FileData.ReadUInt32();

                ulong remaining = sectionEnd - ElfFile.FileData.Position;
                // Rounds the name length up to a multiple of 4, e.g. 5 becomes 8 and 4 stays 4,
                // matching the padding skipped below; a record that does not fit ends the loop
                // instead of being read.
                ulong alignedNameSize = ((ulong)namesz + 3) & ~3UL;
                if (alignedNameSize + descrsz > remaining)
                {
                    break;
                }
               
                string name = string.Empty;

                if (namesz > 0)
                {
                    name = ElfFile.FileData.ReadAscii(ElfFile.FileData.Position, (int)namesz);

                    // The position is advanced here by hand past the name bytes, before the
                    // padding is skipped.
                    ElfFile.FileData.Position += namesz;

                    // Alignment of 4
                    while ((namesz & 0x03) != 0)
                    {
                        namesz++;
                        ElfFile.FileData.Position++;
                    }
                }

                ELFElemByteArray descr;
                if (descrsz > 0)
                {                    
                    descr = new ELFElemByteArray(ElfFile.FileData.Position, ElfFile.FileData.ReadByteArray(descrsz), descrsz, "Desc");                    
                    
                    // Fill Buffers to Alignment of 4
                    while ((descrsz & 0x03) != 0)
                    {
                        descrsz++;
                        ElfFile.FileData.Position++;
                    }  
                }
                else
                {
                    // An empty descriptor still gets a one-byte array at offset 0, so every note
                    // has a non-null Description.
                    descr = new ELFElemByteArray(0, new byte[1], 1, "Empty");                    
                }               

                this.noteEntries.Add(new ELFNote(name, type, descr));
            }
            ElfFile.FileData.Position = initPos;
        }

        public IEnumerator GetEnumerator()
        {
            foreach (ELFNote note in noteEntries)
            {
                yield return note;
            }
        }
    }
}

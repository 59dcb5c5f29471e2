namespace ElfViewerConsole.ELFModel.ELFFormat
{
    using System;
    using System.Collections.Generic;

    using ElfViewerConsole.ELFModel.ELFFormat.Enums;
    using ELFViewerConsole.ELFModel;

    /// <summary>
    /// This type contains the file header of an ELF file.
    /// </summary>
    internal class ELFHeader : IDisposable
    {
        /// <summary>
        /// Back reference used to flag the file invalid and to ask its word size while reading.
        /// </summary>
        private ELFFile ElfFile;

        /// <summary>
        /// Gets or sets ELF File Identification Magic value
        /// </summary>
        public ELFElem32 E_ident_mag { get; private set; }

        /// <summary>
        /// Gets or sets ELF File Identification Class Value
        /// </summary>
        public ELFElem8Enum<EELFIdentClass> E_ident_class { get; private set; }

        /// <summary>
        /// Gets or sets ELF File Identification Data Value
        /// </summary>
        public ELFElem8Enum<EELFIdentData> E_ident_data { get; private set; }

        /// <summary>
        /// Gets or sets ELF File Identification Version Value
        /// </summary>
        public ELFElem8Enum<EELFVersion> E_ident_version { get; private set; }

        /// <summary>
        /// Gets or sets ELF File OS Identification Value
        /// </summary>
        public ELFElem8Enum<EELFOsAbi> E_ident_osabi { get; private set; }

        /// <summary>
        /// Gets or sets ELF File OSAbi Version Value
        /// </summary>
        public ELFElem8 E_ident_osabiver { get; private set; }

        /// <summary>
        /// Gets or sets ELF File OSAbi Padding Value
        /// </summary>
        public ELFElemByteArray E_ident_pad { get; private set; }

        /// <summary>
        /// Gets or sets ELF Binary File Type Value
        /// </summary>
        public ELFElem16Enum<EELFType> E_type { get; private set; }

        /// <summary>
        /// Gets or sets Target Machine Type Value
        /// </summary>
        public ELFElem16Enum<EELFMachine> E_machine { get; private set; }

        /// <summary>
        /// Gets or sets ELF File Version Value
        /// </summary>
        public ELFElem32Enum<EELFVersion> E_version { get; private set; }

        /// <summary>
        /// Gets or sets Program Entry Point Value
        /// </summary>
        public ELFElem64 E_Entry { get; private set; }

        /// <summary>
        /// Gets or sets Program Header Table Value
        /// </summary>
        public ELFElem64 E_Phoff { get; private set; }

        /// <summary>
        /// Gets or sets Section Header Table Value 
        /// </summary>
        public ELFElem64 E_Shoff { get; private set; }

        /// <summary>
        /// Gets or sets Processor Flags Value
        /// </summary> 
        public ELFElem32 E_Flags { get; private set; }

        /// <summary>
        /// Gets or sets ELF File Header Size Value
        /// </summary> 
        public ELFElem16 E_Ehsize { get; private set; }

        /// <summary>
        /// Gets or sets Program Header Entry Size Value
        /// </summary> 
        public ELFElem16 E_PhEntSize { get; private set; }

        /// <summary>
        /// Gets or sets Program Header Entries Value
        /// </summary> 
        public ELFElem16 E_PhNum { get; private set; }

        /// <summary>
        /// Gets or sets Section Header Entry Size Value
        /// </summary> 
        public ELFElem16 E_ShEntSize { get; private set; }

        /// <summary>
        /// Gets or sets Section Header Entries Value
        /// </summary> 
        public ELFElem16 E_ShNum { get; private set; }

        /// <summary>
        /// Gets or sets Section Header String Index Value
        /// </summary> 
        public ELFElem16 E_ShStrndx { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ELFHeader"/> class.
        /// </summary>
        /// <param name="elfFile"></param>
        public ELFHeader(ELFFile elfFile)
        {
            ElfFile = elfFile;
        }

        /// <summary>
        /// Read method
        /// </summary>
        /// <param name="fDataReader"></param>
        internal void Read(IFileAccess fDataReader)
        {
            // All header offsets are absolute, so reading starts at byte 0.
            fDataReader.Position = 0;

            // Check if ELF File Signature - Magic
            ELFElem8 E_ident_mag0 = new ELFElem8(fDataReader.Position, fDataReader.ReadByte(fDataReader.Position), "EI_MAG0");
            // The four signature bytes are read by explicit offset without moving Position, so all
            // of them record offset 0 as their position.
            ELFElem8 E_ident_mag1 = new ELFElem8(fDataReader.Position, fDataReader.ReadByte(fDataReader.Position + 1), "EI_MAG1");
            ELFElem8 E_ident_mag2 = new ELFElem8(fDataReader.Position, fDataReader.ReadByte(fDataReader.Position + 2), "EI_MAG2");
            ELFElem8 E_ident_mag3 = new ELFElem8(fDataReader.Position, fDataReader.ReadByte(fDataReader.Position + 3), "EI_MAG3");
            // This read advances Position past the four signature bytes, so the ident fields that
            // follow start at offset 4.
            E_ident_mag = new ELFElem32(fDataReader.Position, fDataReader.ReadUInt32(), "EI_MAG");

            // The signature is 0x7f followed by the ASCII letters E, L, F; any other bytes stop
            // parsing here.
            if (E_ident_mag0.Value != 0x7f || E_ident_mag1.Value != 0x45 || E_ident_mag2.Value != 0x4c || E_ident_mag3.Value != 0x46)
            {
                ElfFile.Valid = false;
                return;
            }

            //// **************************************
            //// Initial Position is the 4th Byte
            //// **************************************

            E_ident_class = new ELFElem8Enum<EELFIdentClass>(fDataReader.Position, fDataReader.ReadByte(), "EI_CLASS");
            // Byte order must be set before any multi-byte read below; only big-endian data
            // switches, every other value falls back to little-endian.
            E_ident_data = new ELFElem8Enum<EELFIdentData>(fDataReader.Position, fDataReader.ReadByte(), "EI_DATA");
            if ((EELFIdentData)E_ident_data.GetEnum() == EELFIdentData.DATA2MSB)
            {
                fDataReader.SetEndianess(IFileAccessEndianess.BIG_ENDIAN);
            }
            else
            {
                fDataReader.SetEndianess(IFileAccessEndianess.LITTLE_ENDIAN);
            }

            E_ident_version = new ELFElem8Enum<EELFVersion>(fDataReader.Position, fDataReader.ReadByte(), "EI_VERSION");
            E_ident_osabi = new ELFElem8Enum<EELFOsAbi>(fDataReader.Position, fDataReader.ReadByte(), "EI_OSABI");
            E_ident_osabiver = new ELFElem8(fDataReader.Position, fDataReader.ReadByte(), "EI_OSABIVER");
            // Seven padding bytes bring the identification block to 16 bytes, where E_TYPE starts.
            E_ident_pad = new ELFElemByteArray(fDataReader.Position, fDataReader.ReadByteArray(7), 7, "EI_PAD");

            E_type = new ELFElem16Enum<EELFType>(fDataReader.Position, fDataReader.ReadUInt16(), "E_TYPE");

            E_machine = new ELFElem16Enum<EELFMachine>(fDataReader.Position, fDataReader.ReadUInt16(), "E_MACHINE");

            E_version = new ELFElem32Enum<EELFVersion>(fDataReader.Position, fDataReader.ReadUInt32(), "E_VERSION");

            // Is64Bit reads E_ident_class, so the class field must already be set at this point.
            if (ElfFile.Is64Bit())
            {
                E_Entry = new ELFElem64(fDataReader.Position, fDataReader.ReadUInt64(), "E_ENTRY");
                E_Phoff = new ELFElem64(fDataReader.Position, fDataReader.ReadUInt64(), "E_PHOFF");
                E_Shoff = new ELFElem64(fDataReader.Position, fDataReader.ReadUInt64(), "E_SHOFF");
            }
            else
            {
                // In 32-bit files these three fields are 4 bytes each, widened to 64-bit values so
                // callers need one type; the length argument keeps the displayed size at 4.
                E_Entry = new ELFElem64(fDataReader.Position, fDataReader.ReadUInt32(), "E_ENTRY", ELFLengthEnum.WORD);    // Convert uint to ulong
                E_Phoff = new ELFElem64(fDataReader.Position, fDataReader.ReadUInt32(), "E_PHOFF", ELFLengthEnum.WORD);
                E_Shoff = new ELFElem64(fDataReader.Position, fDataReader.ReadUInt32(), "E_SHOFF", ELFLengthEnum.WORD);
            }

            //// If ELF Class is 32/64 Bit this position is the 36/48 byte
            ////*****************************************************************

            E_Flags = new ELFElem32(fDataReader.Position, fDataReader.ReadUInt32(), "E_FLAGS");

            //// If ELF Class is 32/64 Bit this position is the 40/52 byte
            ////*****************************************************************
            
            E_Ehsize = new ELFElem16(fDataReader.Position, fDataReader.ReadUInt16(), "E_EHSIZE");
            // From here field sizes are the same for both classes; 32-bit headers end at byte 52
            // and 64-bit headers at byte 64.
            E_PhEntSize = new ELFElem16(fDataReader.Position, fDataReader.ReadUInt16(), "E_PHENTSIZE");
            E_PhNum = new ELFElem16(fDataReader.Position, fDataReader.ReadUInt16(), "E_PHNUM");
            E_ShEntSize = new ELFElem16(fDataReader.Position, fDataReader.ReadUInt16(), "E_SHENTSIZE");
            E_ShNum = new ELFElem16(fDataReader.Position, fDataReader.ReadUInt16(), "E_SHNUM");

            // Index into the section table of the section holding section names; 0 means none.
            E_ShStrndx = new ELFElem16(fDataReader.Position, fDataReader.ReadUInt16(), "E_SHSTRNDX");
            return;
        }

        /// <summary>
        /// Yields fields in file order for display; the individual magic bytes are not included.
        /// </summary>
        public IEnumerator<IELFElem> GetEnumerator()
        {
            yield return E_ident_mag;
            yield return E_ident_class;
            yield return E_ident_data;
            yield return E_ident_version;
            yield return E_ident_osabi;
            yield return E_ident_osabiver;
            yield return E_ident_pad;
            yield return E_type;
            yield return E_machine;
            yield return E_version;
            yield return E_Entry;
            yield return E_Phoff;
            yield return E_Shoff;
            yield return E_Flags;
            yield return E_Ehsize;
            yield return E_PhEntSize;
            yield return E_PhNum;
            yield return E_ShEntSize;
            yield return E_ShNum;
            yield return E_ShStrndx;
        }
        #region IDisposable
        public void Dispose()
        {
        }
        #endregion
    }
}

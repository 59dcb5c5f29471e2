using System;

namespace ELFViewerConsole.ELFModel
{
    /// <summary>
    /// Byte order that multi-byte reads follow.
    /// </summary>
    enum IFileAccessEndianess
    {
        LITTLE_ENDIAN = 0,
        BIG_ENDIAN = 1
    }

    /// <summary>
    /// Random access to the bytes of a loaded file. Reads without an offset start at Position and
    /// move it on; reads with an explicit offset leave Position alone.
    /// </summary>
    interface IFileAccess
    {
        uint Position { get; set; }

        long Length { get; }

        /// <summary>
        /// The whole file content.
        /// </summary>
        byte[] RawData { get; }

        void SetEndianess(IFileAccessEndianess endianess);

        byte ReadByte();

        byte ReadByte(uint offset);

        UInt16 ReadUInt16();

        UInt32 ReadUInt32();

        UInt64 ReadUInt64();

        byte[] ReadByteArray(uint count);

        /// <summary>
        /// Reads up to length bytes at offset as ASCII, stopping at the first NUL.
        /// </summary>
        string ReadAscii(uint offset, int length);
    }
}

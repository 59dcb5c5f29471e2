/*
 * Loads a file's bytes into one array and serves reads from it, either at the moving Position or
 * at an explicit offset. Every read first passes CheckRange, so a read that would run past the
 * data throws before anything is returned or Position changes. UInt16, UInt32, UInt64 and the
 * Position-based ReadByte all go through ReadNumber. ReadNumber builds the value in the byte order
 * set by SetEndianess, which is little endian until that is called. Callers must therefore set the
 * order before reading multi-byte fields.
 */
using System;
using System.IO;
using System.Text;

namespace ELFViewerConsole.ELFModel
{
    /// <summary>
    /// Holds the whole file in memory, so the reader it is built from can be closed right after.
    /// A read past the end throws FileDataAccessException.
    /// </summary>
    class FileDataHandler : IFileAccess
    {
        private byte[] data;
        private IFileAccessEndianess endianess = IFileAccessEndianess.LITTLE_ENDIAN;

        public FileDataHandler(BinaryReader reader, long fileSize)
        {
            // BinaryReader.ReadBytes returns fewer bytes when the stream ends early, so Length
            // reports the bytes actually held, not fileSize.
            data = reader.ReadBytes((int)fileSize);
        }

        public uint Position { get; set; }

        public long Length
        {
            get
            {
                return data.Length;
            }
        }

        public byte[] RawData
        {
            get
            {
                return data;
            }
        }

        public void SetEndianess(IFileAccessEndianess endianess)
        {
            this.endianess = endianess;
        }

        public byte ReadByte()
        {
            return (byte)ReadNumber(1);
        }

        public byte ReadByte(uint offset)
        {
            CheckRange(offset, 1);
            return data[offset];
        }

        public UInt16 ReadUInt16()
        {
            return (UInt16)ReadNumber(2);
        }

        public UInt32 ReadUInt32()
        {
            return (UInt32)ReadNumber(4);
        }

        public UInt64 ReadUInt64()
        {
            return ReadNumber(8);
        }

        public byte[] ReadByteArray(uint count)
        {
            CheckRange(Position, count);
            byte[] result = new byte[count];
            Array.Copy(data, Position, result, 0, count);
            Position += count;
            return result;
        }

        public string ReadAscii(uint offset, int length)
        {
            CheckRange(offset, (uint)length);
            // The NUL search covers only the requested span, and with no NUL the whole span is
            // decoded; for "ab\0cd", offset 0 length 5 yields "ab", while offset 3 length 2 finds
            // no NUL and yields "cd".
            int end = Array.IndexOf(data, (byte)0, (int)offset, length);
            return Encoding.ASCII.GetString(data, (int)offset, (end < 0 ? (int)offset + length : end) - (int)offset);
        }

        /// <summary>
        /// Reads size bytes at Position as one number in the set byte order.
        /// </summary>
        private UInt64 ReadNumber(int size)
        {
            CheckRange(Position, (uint)size);
            UInt64 result = 0;
            for (int i = 0; i < size; i++)
            {
                // For i counted from the most significant byte, big endian takes data[Position+i]
                // and little endian takes data[Position+size-1-i]; bytes 01 02 as UInt16 give
                // 0x0102 big endian and 0x0201 little endian.
                int index = endianess == IFileAccessEndianess.BIG_ENDIAN ? i : size - 1 - i;
                result = (result << 8) | data[Position + index];
            }
            // Position moves only after all bytes are read, so a failed range check leaves it
            // where it was.
            Position += (uint)size;
            return result;
        }

        private void CheckRange(uint offset, uint count)
        {
            // Widening to ulong keeps offset plus count from wrapping; in uint, offset 0xFFFFFFFF
            // with count 2 would wrap to 1 and pass.
            if ((ulong)offset + count > (ulong)data.Length)
            {
                throw new FileDataAccessException("Read of " + count + " bytes at offset " + offset + " is past the end of the file.");
            }
        }
    }
}

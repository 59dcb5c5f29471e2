/*
 * Checks FileDataHandler on small in-memory byte arrays: byte order and Position movement,
 * NUL-terminated ASCII reads, and reads past the end.
 */
using System.IO;
using ELFViewerConsole.ELFModel;
using Xunit;

namespace ELFViewerConsole.Tests
{
    public class FileDataHandlerTests
    {
        private static FileDataHandler Load(params byte[] data)
        {
            return new FileDataHandler(new BinaryReader(new MemoryStream(data)), data.Length);
        }

        [Fact]
        public void ReadsFollowByteOrderAndPosition()
        {
            FileDataHandler handler = Load(1, 2, 3, 4, 5, 6, 7, 8, 9);
            // With the default little endian order, bytes 1 to 8 read least significant first give
            // 0x0807060504030201.
            Assert.Equal(0x0807060504030201UL, handler.ReadUInt64());
            handler.Position = 0;
            handler.SetEndianess(IFileAccessEndianess.BIG_ENDIAN);
            Assert.Equal(0x0102030405060708UL, handler.ReadUInt64());
            // An offset read leaves Position at 8, where ReadUInt64 left it, so the array read
            // gets the ninth byte.
            Assert.Equal(0x03, handler.ReadByte(2));
            Assert.Equal(8u, handler.Position);
            Assert.Equal(new byte[] { 9 }, handler.ReadByteArray(1));
        }

        [Fact]
        public void ReadAsciiStopsAtNulOrLength()
        {
            FileDataHandler handler = Load((byte)'a', (byte)'b', 0, (byte)'c', (byte)'d');
            Assert.Equal("ab", handler.ReadAscii(0, 5));
            Assert.Equal("cd", handler.ReadAscii(3, 2));
        }

        [Fact]
        public void ReadsPastTheEndThrow()
        {
            FileDataHandler handler = Load(1, 2, 3);
            Assert.Throws<FileDataAccessException>(() => handler.ReadUInt32());
            // The failed read must not have moved Position.
            Assert.Equal(0u, handler.Position);
            // Offset 2 plus length 2 exceeds three bytes, so ReadAscii throws instead of returning
            // a shorter string.
            Assert.Throws<FileDataAccessException>(() => handler.ReadAscii(2, 2));
            Assert.Throws<FileDataAccessException>(() => handler.ReadByte(3));
        }
    }
}

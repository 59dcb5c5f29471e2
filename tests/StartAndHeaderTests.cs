/*
 * Runs the program's entry point through ProgramRunner on sample files and on changed copies, and
 * checks the printed text. It covers usage, the messages for a missing file, an unknown option,
 * non-ELF input and truncated input, and general info with hashes. It also covers header fields in
 * 64-bit, 32-bit and big-endian files, and the Unknown text for values the enums lack.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Xunit;
using static ELFViewerConsole.Tests.ProgramRunner;

namespace ELFViewerConsole.Tests
{
    public class StartAndHeaderTests
    {
        [Fact]
        public void NoArgumentsPrintsUsageWithAllOptions()
        {
            string output = Run();
            Assert.Contains("Usage: ELFViewerConsole <filename> <options>", output);
            foreach (string option in new[] { "-g", "-hs", "-hd", "-ps", "-pd", "-ss", "-sd", "-ys", "-yd", "-n", "-as", "-ad" })
            {
                // " -g" padded to four gives " -g   : ", so each option must be printed in that
                // fixed-width form.
                Assert.Contains(" " + option.PadRight(4) + " : ", output);
            }
        }

        [Fact]
        public void MissingFileIsReported()
        {
            string output = Run("no-such-file.elf", "-g");
            // Removing \r lets the expected text match where the console writes CRLF line endings.
            Assert.Equal("Specified file does not exist: no-such-file.elf\nBye...\n", output.Replace("\r", ""));
        }

        [Fact]
        public void UnknownOptionIsReported()
        {
            string output = Run(Data("sample64"), "-hs", "-x");
            Assert.Equal("Invalid argument specified: -x\nBye...\n", output.Replace("\r", ""));
        }

        [Fact]
        public void TextFileIsNotElf()
        {
            Assert.Contains("File is not a valid ELF file. Aborting...", Run(Data("sample.s"), "-hs"));
            // Loading a non-ELF file directly must not throw, and must leave the program header
            // list empty.
            var ef = new ElfViewerConsole.ELFModel.ELFFormat.ELFFile(Data("sample.s"));
            ef.LoadFile();
            Assert.Empty(ef.GetProgramHeaderTables());
        }

        [Fact]
        public void TruncatedElfReportsLoadErrorWithStackTrace()
        {
            // Only the first 40 bytes are kept, short of the 64-byte ELF64 header, so
            // ELFHeader.Read runs off the end and its stack trace is printed in place of the
            // header.
            string path = ChangedCopy("sample64", data => data[..40]);
            string output = Run(path, "-hs");
            Assert.StartsWith("Error occured during file loading: \n", output.Replace("\r", ""));
            Assert.Contains("ELFHeader.Read", output);
            Assert.DoesNotContain("ELF header:", output);
        }

        [Fact]
        public void GeneralInfoShowsFileAndHashes()
        {
            byte[] data = File.ReadAllBytes(Data("sample32"));
            string output = Run(Data("sample32"), "-g");
            Assert.Matches(@"File name:\s+sample32\s", output);
            Assert.Matches(@"Size \(bytes\):\s+" + data.Length + @"\s", output);
            // Convert.ToHexString gives uppercase hex and the regex is case-sensitive, so the
            // hashes must be printed in uppercase.
            Assert.Matches(@"MD5 Hash\s+" + Convert.ToHexString(MD5.HashData(data)), output);
            Assert.Matches(@"SHA-1 Hash\s+" + Convert.ToHexString(SHA1.HashData(data)), output);
            Assert.Matches(@"SHA-256 Hash\s+" + Convert.ToHexString(SHA256.HashData(data)), output);
        }

        /// <summary>
        /// Entry and section header offset print at word width, 16 hex digits for 64-bit and 8 for
        /// 32-bit; the section header entry size is 0x40 in 64-bit files and 0x28 in 32-bit ones;
        /// sampleppc covers big-endian input.
        /// </summary>
        [Theory]
        [InlineData("sample64", "CLASS64", "DATA2LSB", "003E\\s+EM_X86_64\\s+Advanced Micro Devices X86-64", "0000000000401000", "0000000000002168", "0040")]
        [InlineData("sample32", "CLASS32", "DATA2LSB", "0003\\s+EM_386\\s+Intel 80386", "08049000", "0000211C", "0028")]
        [InlineData("sampleppc", "CLASS32", "DATA2MSB", "0014\\s+EM_PPC\\s+PowerPC", "100000B8", "0000021C", "0028")]
        public void HeaderShortAndDetailedAgreeWithReadelf(string file, string elfClass, string data, string machine, string entry, string shoff, string shentsize)
        {
            string output = Run(Data(file), "-hs", "-hd");
            Assert.Matches(@"EI_CLASS\s+" + elfClass + "\n", output);
            Assert.Matches(@"EI_DATA\s+" + data + "\n", output);
            Assert.Matches(@"E_TYPE\s+ET_EXEC\n", output);
            Assert.Matches(@"E_ENTRY\s+" + entry + "\n", output);
            Assert.Matches(@"E_SHOFF\s+" + shoff + "\n", output);
            Assert.Matches(@"E_SHENTSIZE\s+" + shentsize + "\n", output);
            Assert.Matches(@"E_SHNUM\s+0008\n", output);
            Assert.Matches(@"E_SHSTRNDX\s+0007\n", output);
            // Detailed lines show the field offset, the raw value, the enum name and the
            // description; EI_OSABI sits at offset 7 and E_MACHINE at 0x12.
            Assert.Matches(@"EI_OSABI\s+00000007\s+00\s+ELFOSABI_NONE\s+UNIX - System V", output);
            Assert.Matches(@"EI_VERSION\s+00000006\s+01\s+EV_CURRENT\s+EV_CURRENT", output);
            Assert.Matches(@"E_MACHINE\s+00000012\s+" + machine, output);
        }

        [Fact]
        public void ValuesMissingFromTheEnumsShowUnknown()
        {
            // E_MACHINE 0x1234 and symbol 4 with binding 3
            string path = ChangedCopy("sample64", data =>
            {
                // The file is little endian, so 0x34 then 0x12 at offset 0x12 store E_MACHINE
                // 0x1234, which is 4660 and absent from EELFMachine.
                data[0x12] = 0x34;
                data[0x13] = 0x12;
                // 0x2008 + 4*24 addresses symbol 4 when entries are 24 bytes, and +4 is st_info in
                // the 64-bit layout; 0x32 gives binding 3 from the high nibble, which is
                // undefined, and type 2 from the low nibble, which prints as FUNC.
                data[0x2008 + 4 * 24 + 4] = 0x32;
                return data;
            });
            string output = Run(path, "-hd", "-ys");
            Assert.Matches(@"E_MACHINE\s+00000012\s+1234\s+4660\s+Unknown", output);
            // The binding column shows Unknown through GetDescription's fallback, while the other
            // columns keep their normal names.
            Assert.Matches(@"4\s+0000000000401000\s+0000000000000004\s+FUNC\s+Unknown\s+DEFAULT\s+0003\s+_start", output);
        }
    }
}

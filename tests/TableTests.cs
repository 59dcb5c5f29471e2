/*
 * Checks the program and section header listings of the samples in short and detailed form. Each
 * test matches expected rows with regular expressions, and the program header tests also check the
 * row count. One test also calls the ELFFile model directly. The last test patches a copy of
 * sample64 so its section table cannot be read, then checks the messages printed for sections and
 * notes.
 */
using System.Text.RegularExpressions;
using Xunit;
using static ELFViewerConsole.Tests.ProgramRunner;

namespace ELFViewerConsole.Tests
{
    public class TableTests
    {
        [Theory]
        [InlineData("sample64", 5, @"PT_LOAD\s+0000000000001000\s+0000000000401000\s+0000000000401000\s+0000000000000008\s+0000000000000008\s+R E\s+0000000000001000")]
        [InlineData("sample64", 5, @"Unknown\s+0000000000000000\s+0000000000000000\s+0000000000000000\s+0000000000000000\s+0000000000000000\s+RW\s+0000000000000010")]
        [InlineData("sample32", 4, @"PT_LOAD\s+00002000\s+0804A000\s+0804A000\s+00000008\s+00000008\s+RW\s+00001000\s")]
        [InlineData("sampleppc", 3, @"PT_NOTE\s+00000094\s+10000094\s+10000094\s+00000024\s+00000024\s+R\s+00000001\s*\n")]
        public void ProgramHeadersShortAgreeWithReadelf(string file, int rows, string row)
        {
            string output = Run(Data(file), "-ps");
            Assert.Matches(row, output);
            // Each printed row starts with a PT_ name or Unknown, so counting those line starts
            // gives the number of program headers shown.
            Assert.Equal(rows, Regex.Matches(output, @"^(PT_|Unknown)", RegexOptions.Multiline).Count);
        }

        /// <summary>
        /// Both samples print P_TYPE, P_FLAGS and P_OFF in that order, but only sample64's offsets
        /// rise with them. There, P_FLAGS at 0x7C sits between 0x78 and 0x80, while sampleppc's
        /// P_FLAGS at 0x4C comes after P_OFF at 0x38.
        /// </summary>
        [Theory]
        [InlineData("sample64", @"P_TYPE\s+00000078\s+00000001\s+PT_LOAD\s+Loadable segment\s+P_FLAGS\s+0000007C\s+00000005\s+R E\s+P_OFF\s+00000080\s+0000000000001000")]
        [InlineData("sampleppc", @"P_TYPE\s+00000034\s+00000001\s+PT_LOAD\s+Loadable segment\s+P_FLAGS\s+0000004C\s+00000005\s+R E\s+P_OFF\s+00000038\s+00000000")]
        public void ProgramHeadersDetailedShowFieldsWithOffsets(string file, string firstExecutableHeader)
        {
            Assert.Matches(firstExecutableHeader, Run(Data(file), "-pd"));
        }

        [Fact]
        public void RelocatableObjectHasNoProgramHeaders()
        {
            Assert.Contains("Program header tables do not exist.", Run(Data("sample64.o"), "-ps"));
            // The model is loaded with LoadFile before GetProgramHeaderTables is queried, and for
            // an object file it returns an empty collection.
            var ef = new ElfViewerConsole.ELFModel.ELFFormat.ELFFile(Data("sample64.o"));
            ef.LoadFile();
            Assert.Empty(ef.GetProgramHeaderTables());
        }

        /// <summary>
        /// The last symtab column is the entry size: 0xD8 / 0x18 = 9 for sample64, 0x90 / 0x10 = 9
        /// for sample32 and 0xD0 / 0x10 = 13 for sampleppc. These match the symbol counts expected
        /// by SymbolsShortAgreeWithReadelf.
        /// </summary>
        [Theory]
        [InlineData("sample64", @"3\s+\.text\s+SHT_PROGBITS\s+AX\s+0000000000401000\s+0000000000001000\s+0000000000000008\s+00000000\s+00000000\s+0000000000000001\s+0000000000000000", @"5\s+\.symtab\s+SHT_SYMTAB\s+0000000000000000\s+0000000000002008\s+00000000000000D8\s+00000006\s+00000004\s+0000000000000008\s+0000000000000018")]
        [InlineData("sample32", @"4\s+\.data\s+SHT_PROGBITS\s+WA\s+0804A000\s+00002000\s+00000008\s+", @"5\s+\.symtab\s+SHT_SYMTAB\s+00000000\s+00002008\s+00000090\s+00000006\s+00000004\s+00000004\s+00000010")]
        [InlineData("sampleppc", @"1\s+\.note\.single\s+SHT_NOTE\s+A\s+10000094\s+00000094\s+00000014\s+", @"5\s+\.symtab\s+SHT_SYMTAB\s+00000000\s+000000C8\s+000000D0\s+00000006\s+00000008\s+00000004\s+00000010")]
        [InlineData("sample64.o", @"1\s+\.text\s+SHT_PROGBITS\s+AX\s+0000000000000000\s+0000000000000040\s+0000000000000008\s+", @"6\s+\.symtab\s+SHT_SYMTAB\s+0000000000000000\s+0000000000000078\s+0000000000000078\s+00000007\s+00000003\s+0000000000000008\s+0000000000000018")]
        public void SectionHeadersShortAgreeWithReadelf(string file, string sectionRow, string symtabRow)
        {
            string output = Run(Data(file), "-ss");
            Assert.Matches(sectionRow, output);
            Assert.Matches(symtabRow, output);
        }

        /// <summary>
        /// The .*\n skips one line between the name and the SH_NAME row.
        /// </summary>
        [Theory]
        [InlineData("sample64", @"Section header table 3\nName: \.text\n.*\nSH_NAME\s+00002228\s+00000034\s.*\nSH_TYPE\s+0000222C\s+00000001\s+SHT_PROGBITS\s+Defined by program\s*\nSH_FLAGS\s+00002230\s+0000000000000006\s+AX\s*\nSH_ADDR\s+00002238\s+0000000000401000")]
        [InlineData("sampleppc", @"Section header table 3\nName: \.text\n.*\nSH_NAME\s+00000294\s+00000034\s.*\nSH_TYPE\s+00000298\s+00000001\s+SHT_PROGBITS\s+Defined by program\s*\nSH_FLAGS\s+0000029C\s+00000006\s+AX\s*\nSH_ADDR\s+000002A0\s+100000B8")]
        public void SectionHeadersDetailedShowNamesAndFields(string file, string textSection)
        {
            Assert.Matches(textSection, Run(Data(file), "-sd"));
        }

        [Theory]
        [InlineData(0L)]
        [InlineData(0x2200L)]
        public void MissingSectionTableIsReported(long sectionTableOffset)
        {
            string path = ChangedCopy("sample64", data =>
            {
                // GetBytes yields 8 bytes in host byte order, written over offset 0x28, which
                // holds the section header table offset in a 64-bit ELF header. Both 0 and 0x2200
                // are expected to leave the table unreadable.
                System.BitConverter.GetBytes(sectionTableOffset).CopyTo(data, 0x28);
                return data;
            });
            string output = Run(path, "-ss", "-sd", "-n");
            // -ss and -sd each print the message once, so two matches are expected. Without a
            // section table, the note listing reports no notes either.
            Assert.Equal(2, Regex.Matches(output, "Section header tables do not exist.").Count);
            Assert.Contains("Note tables do not exist.", output);
        }
    }
}

/*
 * Runs the viewer on sample ELF files with symbol, note and all-parts options, and checks the
 * printed text against expected rows, field offsets and section order. Each test passes a sample
 * path and options to Run, then matches the output with substrings or regular expressions.
 * AssertInOrder checks that headings appear one after another.
 */
using System.Text.RegularExpressions;
using Xunit;
using static ELFViewerConsole.Tests.ProgramRunner;

namespace ELFViewerConsole.Tests
{
    public class SymbolAndNoteTests
    {
        /// <summary>
        /// Each row gives a sample, its symbol count, and one global and one local row. The \s+
        /// between columns ignores padding, and the 32-bit samples print 8-digit values where
        /// sample64 prints 16.
        /// </summary>
        [Theory]
        [InlineData("sample64", 9, @"4\s+0000000000401000\s+0000000000000004\s+FUNC\s+GLOBAL\s+DEFAULT\s+0003\s+_start\s", @"3\s+0000000000402004\s+0000000000000004\s+OBJECT\s+LOCAL\s+DEFAULT\s+0004\s+local_data\s")]
        [InlineData("sample32", 9, @"4\s+08049000\s+00000004\s+FUNC\s+GLOBAL\s+DEFAULT\s+0003\s+_start\s", @"3\s+0804A004\s+00000004\s+OBJECT\s+LOCAL\s+DEFAULT\s+0004\s+local_data\s")]
        [InlineData("sampleppc", 13, @"8\s+100000B8\s+00000004\s+FUNC\s+GLOBAL\s+DEFAULT\s+0003\s+_start\s", @"5\s+00000000\s+00000000\s+FILE\s+LOCAL\s+DEFAULT\s+FFF1\s+sampleppc\.o\s")]
        public void SymbolsShortAgreeWithReadelf(string file, int symbols, string globalRow, string localRow)
        {
            string output = Run(Data(file), "-ys");
            Assert.Contains("Symbol section header table 5", output);
            Assert.Matches(globalRow, output);
            Assert.Matches(localRow, output);
            // Counts lines that begin with an index and 8 hex digits. A 16-digit value also starts
            // with 8 hex digits, so one pattern counts rows of both widths while skipping
            // headings.
            Assert.Equal(symbols, Regex.Matches(output, @"^\d+\s+[0-9A-F]{8}", RegexOptions.Multiline).Count);
        }

        /// <summary>
        /// The two samples list the same fields in different orders, each with rising offsets. In
        /// sample64 the name is at 0x2068, info +4, other +1, shndx at 0x206E, value +2 at 0x2070
        /// and size +8. In sample32 the value and size come right after the name.
        /// </summary>
        [Theory]
        [InlineData("sample64", @"Index: 4 - Name: _start\nST_NAME\s+00002068\s+0000002F\s.*\nST_INFO\s+0000206C\s+12\s.*\nST_OTHER\s+0000206D\s+00\s.*\nST_SHNDX\s+0000206E\s+0003\s.*\nST_VALUE\s+00002070\s+0000000000401000\s.*\nST_SIZE\s+00002078\s+0000000000000004\s")]
        [InlineData("sample32", @"Index: 4 - Name: _start\nST_NAME\s+00002048\s+0000002F\s.*\nST_VALUE\s+0000204C\s+08049000\s.*\nST_SIZE\s+00002050\s+00000004\s.*\nST_INFO\s+00002054\s+12\s.*\nST_OTHER\s+00002055\s+00\s.*\nST_SHNDX\s+00002056\s+0003\s")]
        public void SymbolsDetailedShowFieldsInFileOrder(string file, string start)
        {
            string output = Run(Data(file), "-yd");
            // Without Singleline, .* stops at the line break, so this only finishes the last field
            // line; the binding, type and visibility lines must follow it directly.
            Assert.Matches(start + @".*\nBinding: 1 - GLOBAL\nType: 2 - FUNC\nVisibility: 0 - DEFAULT\n", output);
        }

        [Fact]
        public void StrippedFileHasNoSymbolsOrNotes()
        {
            string output = Run(Data("sample64-stripped"), "-ys", "-n");
            Assert.Contains("Symbol tables do not exist.", output);
            Assert.Contains("Note tables do not exist.", output);
        }

        [Fact]
        public void NotesOfEverySectionArePrinted()
        {
            // Carriage returns are removed so the \n-joined expected blocks match either line
            // ending.
            string output = Run(Data("sample64"), "-n").Replace("\r", "");
            Assert.Contains("Note table found: .note.single\nName: GNU\nType: 1\nDescription: [DE AD BE EF]\n", output);
            Assert.Contains("Note table found: .note.empty\nName: abc\nType: 2\nDescription: [00]\n", output);
        }

        [Fact]
        public void AllShortPrintsEveryPartInFixedOrder()
        {
            string output = Run(Data("sample32"), "-as");
            AssertInOrder(output, "General file info:", "ELF header:\n-----------\nEI_MAG ", "Type        Offset", "Number  Name", "Number  Value", "Note table found: .note.single");
            // Short mode must not print the heading that -hd adds after the detailed header.
            Assert.DoesNotContain("Name            Offset", output);
        }

        [Fact]
        public void AllDetailedPrintsEveryPartAndLaterOptionsAdd()
        {
            string output = Run(Data("sampleppc"), "-ad");
            AssertInOrder(output, "General file info:", "ELF header:\n-----------\nName ", "Prorgram header table 0", "Section header table 0", "Index: 0 - Name:", "Note table found: .note.single");
            Assert.DoesNotContain("Number  Name", output);

            // Options apply in order: -as after -hd replaces the detailed header, while -hd after
            // -as adds its table back after the EI_MAG row.
            Assert.DoesNotContain("Name            Offset", Run(Data("sampleppc"), "-hd", "-as"));
            AssertInOrder(Run(Data("sampleppc"), "-as", "-hd"), "EI_MAG                        464C457F", "Name            Offset");
        }

        private static void AssertInOrder(string output, params string[] parts)
        {
            int position = 0;
            foreach (string part in parts)
            {
                // Each search starts at the end of the previous match, which enforces order. For
                // output "xAyB" and parts A, B, A is found at 1, the search restarts at 2, and B
                // is found at 3. With parts B, A, the second search from 4 fails.
                int found = output.IndexOf(part, position);
                Assert.True(found >= 0, "Missing after position " + position + ": " + part);
                position = found + part.Length;
            }
        }
    }
}

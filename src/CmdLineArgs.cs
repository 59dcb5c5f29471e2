/*
 * Parses the command line into a file path and a set of switches. The first argument must name an
 * existing file. Each later argument must be a known switch, and each switch turns on the matching
 * entry in a dictionary of flags. The "all" switches turn on a whole group and turn off the
 * opposite group. Later switches are applied on top of that, so order matters: "-as -hd" leaves
 * both ELF header views on, while "-hd -as" clears the detailed one. Callers run ProcessArgs first
 * and then read the flags through GetOptions.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ElfViewerConsole
{
    class CmdLineArgs
    {
        /// <summary>
        /// These strings serve as both dictionary keys and command-line tokens, and both matches
        /// are exact and case-sensitive, so "-G" is rejected.
        /// </summary>
        public static readonly String OptStrGeneralFileInfo = "-g";
        public static readonly String OptStrELFHeaderShort = "-hs";
        public static readonly String OptStrELFHeaderDetailed = "-hd";
        public static readonly String OptStrProgramHeaderTableShort = "-ps";
        public static readonly String OptStrProgramHeaderTableDetailed = "-pd";
        public static readonly String OptStrSectionHeaderTableShort = "-ss";
        public static readonly String OptStrSectionHeaderTableDetailed = "-sd";
        public static readonly String OptStrSymbolTablesShort = "-ys";
        public static readonly String OptStrSymbolTablesDetailed = "-yd";
        public static readonly String OptStrNoteTables = "-n";
        public static readonly String OptStrAllShort = "-as";
        public static readonly String OptStrAllDetailed = "-ad";

        /// <summary>
        /// Every flag starts inactive. PrintUsage lists whatever keys this dictionary holds, so an
        /// entry added here shows up in the usage text.
        /// </summary>
        private Dictionary<String, CmdLineOpt> cmdOptions = new Dictionary<string, CmdLineOpt>() {
            {OptStrGeneralFileInfo, new CmdLineOpt("General file information", false)},
            {OptStrELFHeaderShort, new CmdLineOpt("ELF header information (normal)", false)},
            {OptStrELFHeaderDetailed, new CmdLineOpt("ELF header information (detailed)", false)},
            {OptStrProgramHeaderTableShort, new CmdLineOpt("Program header table information (normal)", false)},
            {OptStrProgramHeaderTableDetailed, new CmdLineOpt("Program header table information (detailed)", false)},
            {OptStrSectionHeaderTableShort, new CmdLineOpt("Section header table information (normal)", false)},
            {OptStrSectionHeaderTableDetailed, new CmdLineOpt("Section header table information (detailed)", false)},
            {OptStrSymbolTablesShort, new CmdLineOpt("Symbol header table information (normal)", false)},
            {OptStrSymbolTablesDetailed, new CmdLineOpt("Symbol header table information (detailed)", false)},
            {OptStrNoteTables, new CmdLineOpt("Note table information", false)},
            {OptStrAllShort, new CmdLineOpt("All available information (normal)", false)},
            {OptStrAllDetailed, new CmdLineOpt("All available information (detailed)", false)}
        };

        public string FileName { get; private set; }
        public string InvalidArg { get; private set; }

        public enum CMDLINEARGS_RESULT
        {
            CMDLINEARGS_OK = 0,
            CMDLINEARGS_FILENOTFOUND = 1,
            CMDLINEARGS_NONE = 2,
            CMDLINEARGS_INVALID = 3
        }

        /// <summary>
        /// Returns false only for a string that is not a key, and that leaves the caller to report
        /// it; any recognised switch is accepted.
        /// </summary>
        private bool HandleCmdOption(String option)
        {
            // For example, "-as" turns on every short view plus general info and notes, and turns
            // off every detailed view, including any set by earlier arguments.
            if (OptStrAllShort.Equals(option))
            {
                cmdOptions[OptStrELFHeaderShort].active = true;
                cmdOptions[OptStrProgramHeaderTableShort].active = true;
                cmdOptions[OptStrSectionHeaderTableShort].active = true;
                cmdOptions[OptStrSymbolTablesShort].active = true;
                cmdOptions[OptStrGeneralFileInfo].active = true;
                cmdOptions[OptStrNoteTables].active = true;
                cmdOptions[OptStrAllShort].active = true;
                // Disable detailed
                cmdOptions[OptStrELFHeaderDetailed].active = false;
                cmdOptions[OptStrProgramHeaderTableDetailed].active = false;
                cmdOptions[OptStrSectionHeaderTableDetailed].active = false;
                cmdOptions[OptStrSymbolTablesDetailed].active = false;
                cmdOptions[OptStrAllDetailed].active = false;
                return true;
            }
            else if (OptStrAllDetailed.Equals(option))
            {
                cmdOptions[OptStrELFHeaderDetailed].active = true;
                cmdOptions[OptStrProgramHeaderTableDetailed].active = true;
                cmdOptions[OptStrSectionHeaderTableDetailed].active = true;
                cmdOptions[OptStrSymbolTablesDetailed].active = true;
                cmdOptions[OptStrGeneralFileInfo].active = true;
                cmdOptions[OptStrNoteTables].active = true;
                cmdOptions[OptStrAllDetailed].active = true;
                // Disable short
                cmdOptions[OptStrELFHeaderShort].active = false;
                cmdOptions[OptStrProgramHeaderTableShort].active = false;
                cmdOptions[OptStrSectionHeaderTableShort].active = false;
                cmdOptions[OptStrSymbolTablesShort].active = false;
                cmdOptions[OptStrAllShort].active = false;
                return true;
            }
            else if (cmdOptions.ContainsKey(option))
            {
                cmdOptions[option].active = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The caller must pass a non-null array, because args.Length is read at once. With no
        /// arguments the result is NONE. A missing file gives FILENOTFOUND without looking at any
        /// options. A file alone gives OK with every flag off. For ["a.elf","-g","-x","-n"], "-g"
        /// is set, InvalidArg becomes "-x" and "-n" is never examined.
        /// </summary>
        public CMDLINEARGS_RESULT ProcessArgs(String[] args)
        {
            CMDLINEARGS_RESULT result = CMDLINEARGS_RESULT.CMDLINEARGS_OK;

            if (args.Length == 0)
            {
                result = CMDLINEARGS_RESULT.CMDLINEARGS_NONE;
            }
            else
            {
                String filename = args[0];
                // FileName is set whenever a file is named, so a missing file can be reported.
                // InvalidArg is set only on an INVALID result and stays null otherwise.
                FileName = filename;
                // File.Exists also returns false for a directory or an inaccessible path, so those
                // are reported as not found too.
                if (!File.Exists(filename))
                {
                    result = CMDLINEARGS_RESULT.CMDLINEARGS_FILENOTFOUND;
                }
                else
                {
                    // Starts at 1 because index 0 holds the file name.
                    for (var argIdx=1; argIdx<args.Length; ++argIdx)
                    {
                        var opt = args[argIdx];
                        if (!HandleCmdOption(opt))
                        {
                            InvalidArg = opt;
                            result = CMDLINEARGS_RESULT.CMDLINEARGS_INVALID;
                            break;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Padding each key to four characters lines up the colons, since the longest key is three
        /// characters, as in "-g  " and "-hs ".
        /// </summary>
        public void PrintUsage()
        {
            Console.Out.WriteLine("Contoso's ELF Viewer");
            Console.Out.WriteLine("Version: 1.0");
            Console.Out.WriteLine("---------------------");
            Console.Out.WriteLine("Usage: ELFViewerConsole <filename> <options>");
            Console.Out.WriteLine("<Options>:");
            foreach (var opt in cmdOptions.Keys)
            { 
                Console.Out.WriteLine(" " + opt.PadRight(4, ' ')+ " : " + cmdOptions[opt].description);
            }
            Console.Out.WriteLine();
            // The example is built from the constants, so it stays valid if a switch string
            // changes.
            Console.Out.WriteLine("Example: ELFViewerConsole test.elf " + OptStrGeneralFileInfo + " " + OptStrProgramHeaderTableDetailed);
        }

        /// <summary>
        /// Returns the live dictionary rather than a copy, so any change made by a caller alters
        /// the parsed state.
        /// </summary>
        public Dictionary<String, CmdLineOpt> GetOptions()
        {
            return cmdOptions;
        }

        /// <summary>
        /// Holds the usage text and the on/off state for one switch. HandleCmdOption changes active
        /// after the object is built.
        /// </summary>
        public class CmdLineOpt
        {
            public String description;
            public bool active;

            public CmdLineOpt(String desc, bool active)
            {
                this.description = desc;
                this.active = active;
            }
        }
    }
}

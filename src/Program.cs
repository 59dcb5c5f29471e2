/*
 * Console entry point. It parses the arguments with CmdLineArgs and prints a message for each
 * failure result before exiting. Otherwise it loads the named file as an ELFFile and prints each
 * report whose flag is active. Reports always come out in a fixed order that does not depend on
 * the order of the arguments.
 */
using System;
using System.IO;
using ElfViewerConsole;
using ElfViewerConsole.ELFModel.ELFFormat;

namespace ELFViewerConsole
{
    class Program
    {
        static void Main(string[] args)
        {
            CmdLineArgs argsCheck = new CmdLineArgs();
            var result = argsCheck.ProcessArgs(args);
            // No arguments at all shows the usage text instead of an error.
            if (result == CmdLineArgs.CMDLINEARGS_RESULT.CMDLINEARGS_NONE)
            {
                argsCheck.PrintUsage();
                return;
            }
            else if (result == CmdLineArgs.CMDLINEARGS_RESULT.CMDLINEARGS_FILENOTFOUND)
            {
                Console.Out.WriteLine("Specified file does not exist: " + argsCheck.FileName);
                Console.Out.WriteLine("Bye...");
                return;
            }
            else if (result == CmdLineArgs.CMDLINEARGS_RESULT.CMDLINEARGS_INVALID)
            {
                Console.Out.WriteLine("Invalid argument specified: " + argsCheck.InvalidArg);
                Console.Out.WriteLine("Bye...");
                return;
            }

            // Reached only when ProcessArgs returned OK, so FileName names an existing file.
            ShowElfFileInfo(argsCheck);
        }

        private static void ShowElfFileInfo(CmdLineArgs cmdArgs)
        {
            var ef = new ELFFile(cmdArgs.FileName);
            try
            {
                ef.LoadFile();
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine("Error occured during file loading: \n" + ex.StackTrace);
                return;
            }

            // Checked only after a successful load, because Valid depends on the loaded data.
            if (!ef.Valid)
            {
                Console.Out.WriteLine("File is not a valid ELF file. Aborting...");
                return;
            }

            ConsoleOutput consoleOutput = new ConsoleOutput(ef);

            // The "all" switches have no branch of their own, because HandleCmdOption already set
            // the individual flags. The order of these checks sets the output order, so "-pd -g"
            // still prints general info first.
            var cmdOptions = cmdArgs.GetOptions();
            if (cmdOptions[CmdLineArgs.OptStrGeneralFileInfo].active)
            {
                consoleOutput.PrintGeneralFileInfo();
            }
            if (cmdOptions[CmdLineArgs.OptStrELFHeaderShort].active)
            {
                consoleOutput.PrintElfHeaderShort();
            }
            if (cmdOptions[CmdLineArgs.OptStrELFHeaderDetailed].active)
            {
                consoleOutput.PrintElfHeaderDetailed();
            }
            if (cmdOptions[CmdLineArgs.OptStrProgramHeaderTableShort].active)
            {
                consoleOutput.PrintProgramHeaderTableShort();
            }
            if (cmdOptions[CmdLineArgs.OptStrProgramHeaderTableDetailed].active)
            {
                consoleOutput.PrintProgramHeaderTableDetailed();
            }
            if (cmdOptions[CmdLineArgs.OptStrSectionHeaderTableShort].active)
            {
                consoleOutput.PrintSectionHeaderTableShort();
            }
            if (cmdOptions[CmdLineArgs.OptStrSectionHeaderTableDetailed].active)
            {
                consoleOutput.PrintSectionHeaderTableDetailed();
            }
            if (cmdOptions[CmdLineArgs.OptStrSymbolTablesShort].active)
            {
                consoleOutput.PrintSymbolTablesShort();
            }
            if (cmdOptions[CmdLineArgs.OptStrSymbolTablesDetailed].active)
            {
                consoleOutput.PrintSymbolTablesDetailed();
            }
            if (cmdOptions[CmdLineArgs.OptStrNoteTables].active)
            {
                consoleOutput.PrintNoteTables();
            }
        }
    }
}

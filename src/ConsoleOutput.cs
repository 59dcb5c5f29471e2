/*
 * Renders a parsed ELF file to the console as text: general file facts and hashes, the ELF header,
 * program headers, section headers, symbol tables and note sections. Most structures have two
 * views. The detailed view prints one row per field with offset, hex value, enum name and
 * description. The short view is a table built from fixed-width format strings. Each row goes
 * through the IELFElem interface, whose IsEnumValue and HasEnumFlagsAttibrute choose how a value
 * is shown. The only state is the ELFFile passed to the constructor, which every print method
 * reads, so the methods can be called in any order.
 */
using System;
using ElfViewerConsole.ELFModel.ELFFormat;
using ElfViewerConsole.ELFModel.ELFFormat.Enums;


namespace ElfViewerConsole
{
    class ConsoleOutput
    {
        #region Static Attributes

        /// <summary>
        /// Column widths for the detailed per-field rows: name, offset, numeric value, enum name
        /// and description. Negative widths left-align, so text longer than a width pushes later
        /// columns right instead of being cut.
        /// </summary>
        private static readonly string FormatString_Default = "{0,-16}{1,-18}{2,-18}{3,-18}{4,-28}";
        /// <summary>
        /// Only the name and offset are placeholders here; PrintLineByteArray appends the byte list
        /// after them, so the list has no fixed width.
        /// </summary>
        private static readonly string FormatString_ByteArray = "{0,-16}{1,8}    ";
        private static readonly string FormatString_Default_Short = "{0,-16}{1,22}";                                  // Z. B. e_ehsize, type 
        /// <summary>
        /// Eleven columns matching the header row in PrintSectionHeaderTableShort. The 18-wide name
        /// column is fed by NormalizeLength(..., 17), so a name always leaves at least one space
        /// before the next column.
        /// </summary>
        private static readonly string FormatString_SecTab_Short = "{0,-8}{1,-18}{2,-18}{3,-8}{4,-18}{5,-18}{6,-18}{7,-12}{8,-12}{9,-18}{10,-12}";
        private static readonly string FormatString_SymTab_Short = "{0,-8}{1,-18}{2,-18}{3,-12}{4,-12}{5,-12}{6,-12}{7,-40}";
        private static readonly string FormatString_ProgTab_Short = "{0,-12}{1,-18}{2,-18}{3,-18}{4,-18}{5,-18}{6,-18}{7,-12}";

        #endregion 

        #region Constructors and decorated members

        /// <summary>
        /// The file every print method reads; it is set once in the constructor.
        /// </summary>
        private ELFFile ef;

        public ConsoleOutput(ELFFile elffile)
        {
            ef = elffile;
        }

        #endregion

        #region Output to console methods

        /// <summary>
        /// Prints file system metadata and three digests of the file's raw bytes. Timestamps use
        /// the general 'G' date/time pattern of the current culture.
        /// </summary>
        public void PrintGeneralFileInfo()
        {
            Console.WriteLine("General file info:");
            Console.WriteLine("------------------");
            Console.WriteLine("{0, -15}{1, -80}","File name:", ef.FileName);
            Console.WriteLine("{0, -15}{1, -80}","Full path:", ef.FilePath);
            Console.WriteLine("{0, -15}{1, -80}","Size (bytes):", ef.FileSize );
            Console.WriteLine("{0, -15}{1, -80}","Creation:", String.Format("{0:G}",ef.FileInfo.CreationTime));
            Console.WriteLine("{0, -15}{1, -80}","Last access:", String.Format("{0:G}", ef.FileInfo.LastAccessTime));
            Console.WriteLine("{0, -15}{1, -80}","Last write:", String.Format("{0:G}", ef.FileInfo.LastWriteTime));
            Console.WriteLine("{0, -15}{1, -80}","MD5 Hash", FileUtil.GetMD5Hash(ef));
            Console.WriteLine("{0, -15}{1, -80}","SHA-1 Hash", FileUtil.GetSHA1Hash(ef));
            Console.WriteLine("{0, -15}{1, -80}","SHA-256 Hash", FileUtil.GetSHA256Hash(ef));
        }

        public void PrintElfHeaderDetailed()
        {
            Console.Out.WriteLine();
            Console.Out.WriteLine("ELF header:");
            Console.Out.WriteLine("-----------");
            PrintLine("Name", "Offset", "NumValue", "Value", "Description");


            // Enum-backed fields get their decoded name and description. Other fields, including
            // byte arrays, go through PrintLine(IELFElem).
            foreach (IELFElem elfElem in ef.ElfFileHeader)
            {
                if (elfElem.IsEnumValue()) PrintLineWithEnum(elfElem);
                else PrintLine(elfElem);
            }

        }
        /// <summary>
        /// Compact two-column view: enum fields show only the enum name, and other fields show only
        /// their hex value string.
        /// </summary>
        public void PrintElfHeaderShort()
        {
            Console.Out.WriteLine();
            Console.Out.WriteLine("ELF header:");
            Console.Out.WriteLine("-----------");

            foreach (IELFElem elfElem in ef.ElfFileHeader)
            {
                if (elfElem.IsEnumValue()) PrintLineWithEnumShort(elfElem);
                else PrintLineShort(elfElem);
            }
        }

        public void PrintProgramHeaderTableDetailed()
        {
            Console.Out.WriteLine();
            Console.Out.WriteLine("ELF Program Header Tables:");
            Console.Out.WriteLine("--------------------------");

            // Checked first, so a file without program headers prints a notice instead of an empty
            // list.
            if (!ef.ExistsProgramHeaderTable())
            {
                Console.Out.WriteLine("Program header tables do not exist.");
                return;
            }

            foreach (ELFProgramHeaderTable header in ef.GetProgramHeaderTables())
            {
                Console.WriteLine("{0,10}", "Prorgram header table " + header.HeaderTableIndex);
                PrintLine("Name", "Offset", "NumValue", "Value", "Description");
                foreach (IELFElem elfElem in header)
                {

                    if (elfElem.IsEnumValue()) PrintLineWithEnum(elfElem);
                    else PrintLine(elfElem);
                }
                Console.WriteLine();
            }
        }

        public void PrintProgramHeaderTableShort()
        {
            Console.Out.WriteLine();
            Console.Out.WriteLine("ELF Program Header Tables:");
            Console.Out.WriteLine("--------------------------");

            if (!ef.ExistsProgramHeaderTable())
            {
                Console.Out.WriteLine("Program header tables do not exist.");
                return;
            }

            Console.WriteLine(FormatString_ProgTab_Short, "Type", "Offset", "VirtAddr", "PhysAddr", "Filesize", "Memsize", "Flags", "Align");


            foreach (ELFProgramHeaderTable header in ef.GetProgramHeaderTables())
            {
                // Undefined p_type values are labelled Unknown instead of being passed as an enum.
                // The value is cast to int before the IsDefined check. Apart from the first
                // column, both branches print the same row.
                if (Enum.IsDefined(header.P_Type.GetEnumType(), (int) header.P_Type.Value))
                {
                    Console.WriteLine(FormatString_ProgTab_Short, header.P_Type.GetEnum(), header.P_Off.ValueString(), header.P_VAddr.ValueString(), header.P_PAddr.ValueString(), header.P_FileSz.ValueString(), header.P_MemSz.ValueString(), header.P_Flags.GetEnumDescription(), header.P_Align.ValueString());
                }
                else 
                {
                    Console.WriteLine(FormatString_ProgTab_Short, "Unknown", header.P_Off.ValueString(), header.P_VAddr.ValueString(), header.P_PAddr.ValueString(), header.P_FileSz.ValueString(), header.P_MemSz.ValueString(), header.P_Flags.GetEnumDescription(), header.P_Align.ValueString());
                }       

            }
        }

        public void PrintSectionHeaderTableDetailed()
        {
            Console.Out.WriteLine();
            Console.Out.WriteLine("ELF Section Header Tables:");
            Console.Out.WriteLine("--------------------------");

            if (!ef.ExistsSectionHeaderTables())
            {
                Console.Out.WriteLine("Section header tables do not exist.");
                return;
            }

            foreach (ELFSectionHeaderTable header in ef.GetSectionHeaderTables())
            {   
                Console.WriteLine("{0,10}", "Section header table " + header.HeaderTableIndex);
                Console.Out.WriteLine("Name: " + header.GetSectionName());
                PrintLine("Name", "Offset", "NumValue", "Value", "Description");
                foreach (IELFElem elfElem in header)
                {
                    if (elfElem.IsEnumValue()) PrintLineWithEnum(elfElem);
                    else PrintLine(elfElem);
                }
                Console.WriteLine();
            }
        }

        public void PrintSectionHeaderTableShort()
        {
            Console.Out.WriteLine();
            Console.Out.WriteLine("ELF Section Header Tables:");
            Console.Out.WriteLine("--------------------------");

            if (!ef.ExistsSectionHeaderTables())
            {
                Console.Out.WriteLine("Section header tables do not exist.");
                return;
            }

            Console.WriteLine(FormatString_SecTab_Short, "Number", "Name", "Type", "Flags", "Addr", "Offset", "Size", "Link", "Info", "Addr align", "Entry size");


            foreach (ELFSectionHeaderTable header in ef.GetSectionHeaderTables())
            {   
                // Sh_type is passed as its typed enum value, which formats as the member name when
                // one is defined. Sh_flags uses the friendly combined-flags string.
                Console.WriteLine(FormatString_SecTab_Short, header.HeaderTableIndex, NormalizeLength(header.GetSectionName(),17), header.Sh_type.GetEnumValue(), header.Sh_flags.GetEnumDescription(), header.Sh_Addr.ValueString(), 
                                header.Sh_Offset.ValueString(), header.Sh_Size.ValueString(), header.Sh_Link.ValueString(), header.Sh_Info.ValueString(), header.Sh_Addralign.ValueString(), header.Sh_Entsize.ValueString());
            }
        }


        public void PrintSymbolTablesDetailed()
        {
            Console.Out.WriteLine();
            Console.Out.WriteLine("ELF Program Symbol Tables:");
            Console.Out.WriteLine("--------------------------");

            if (!ef.ExistsSymbolTables())
            {
                Console.Out.WriteLine("Symbol tables do not exist.");
                return;
            }

            foreach (ELFSymbolTable symTable in ef.GetSymbolTables())
            {
                // Each symbol table is identified by the index of the section header that holds
                // it.
                Console.WriteLine("{0,10}", "Symbol section header table " + symTable.SectionHeaderTable.HeaderTableIndex);
                Console.WriteLine("Name: " + symTable.SectionHeaderTable.GetSectionName());
                PrintLine("Name", "Offset", "NumValue", "Value", "Description");
                foreach (ELFSymbolTableEntry symTabEntry in symTable.GetSymbolTableEntries())
                {
                    Console.WriteLine("Index: " + symTabEntry.EntryIndex + " - Name: " + symTabEntry.GetSymbolName());
                    foreach (IELFElem elfElem in symTabEntry)
                    {
                        if (elfElem.IsEnumValue()) PrintLineWithEnum(elfElem);
                        else PrintLine(elfElem);
                    }
                    // After the raw fields, binding, type and visibility are each printed twice:
                    // as the value the entry returns and as its text form.
                    Console.WriteLine("Binding: " + symTabEntry.GetBindingInfo() + " - " + symTabEntry.GetBindingInfoAsString());
                    Console.WriteLine("Type: " + symTabEntry.GetTypeInfo() + " - " + symTabEntry.GetTypeInfoAsString());
                    Console.WriteLine("Visibility: " + symTabEntry.GetVisibilityInfo() + " - " + symTabEntry.GetVisibilityInfoAsString());
                    Console.WriteLine();
                }
            }
        }
        public void PrintSymbolTablesShort()
        {
            Console.Out.WriteLine();
            Console.Out.WriteLine("ELF Program Symbol Tables:");
            Console.Out.WriteLine("--------------------------");

            if (!ef.ExistsSymbolTables())
            {
                Console.Out.WriteLine("Symbol tables do not exist.");
                return;
            }

            foreach (ELFSymbolTable symTable in ef.GetSymbolTables())
            {
                Console.WriteLine("{0,10}", "Symbol section header table " + symTable.SectionHeaderTable.HeaderTableIndex);
                Console.WriteLine(FormatString_SymTab_Short, "Number", "Value", "Size", "Type", "Binding", "Visibility","Index", "Name");

                foreach (ELFSymbolTableEntry symTabEntry in symTable.GetSymbolTableEntries())
                {   
                    // One row per symbol. St_shndx is shown as raw hex, and the name is resolved
                    // by the entry itself.
                    Console.WriteLine(FormatString_SymTab_Short, symTabEntry.EntryIndex, symTabEntry.St_value.ValueString(), 
                                symTabEntry.St_size.ValueString(), symTabEntry.GetTypeInfoAsString(), symTabEntry.GetBindingInfoAsString(), 
                                symTabEntry.GetVisibilityInfoAsString(),
                                symTabEntry.St_shndx.ValueString(), symTabEntry.GetSymbolName());
                }
            }
        }

        /// <summary>
        /// Scans every section header and prints the notes of each one for which IsNoteSection is
        /// true. hasNoteTable records whether any matched, so the 'do not exist' message appears
        /// only when none did.
        /// </summary>
        public void PrintNoteTables() 
        {
            Console.Out.WriteLine();
            Console.Out.WriteLine("ELF Note Tables:");
            Console.Out.WriteLine("----------------");

            bool hasNoteTable = false;

            foreach (ELFSectionHeaderTable sHeader in ef.GetSectionHeaderTables())
            {
                if (sHeader.IsNoteSection())
                {
                    Console.Out.WriteLine();
                    Console.Out.WriteLine("Note table found: " + sHeader.GetSectionName());

                    foreach (ELFNote note in sHeader.NoteSection)
                    {
                        Console.Out.WriteLine("Name: " + note.Name);
                        Console.Out.WriteLine("Type: " + note.Type);
                        Console.Out.WriteLine("Description: " + note.Description.ValueString());
                    }
                    hasNoteTable = true;
                }
            }

            if (!hasNoteTable)
            {
                Console.Out.WriteLine("Note tables do not exist.");
                return;
            }
        }

        #endregion

        #region Private static methods

        /// <summary>
        /// Used both for the column header row and for data rows, so headers and values share the
        /// same widths.
        /// </summary>
        private static void PrintLine(String name, String offsetval, String strValue, String enumVal, String enumDesc)
        {
            Console.WriteLine(FormatString_Default, name, offsetval, strValue, enumVal, enumDesc);
        }

        private static void PrintLineShort(IELFElem elfElem)
        {
            Console.WriteLine(FormatString_Default_Short, elfElem.Name, elfElem.ValueString());
        }

        private static void PrintLineWithEnumShort(IELFElem elfElem)
        {
            Console.WriteLine(FormatString_Default_Short, elfElem.Name, elfElem.GetEnum().ToString());
        }

        /// <summary>
        /// Uses an exact runtime type check. ELFElemByteArray has a variable-length value that does
        /// not fit the fixed numeric column, so it gets its own layout. Other non-enum fields get
        /// '-' in the enum name and description columns.
        /// </summary>
        private static void PrintLine(IELFElem elfElem)
        {
            if (elfElem.GetType() == typeof(ELFElemByteArray)) PrintLineByteArray(elfElem);
            else PrintLine(elfElem.Name, elfElem.OffsetString, elfElem.ValueString(), "-", "-");
        }

        private static void PrintLineByteArray(IELFElem elfElem)
        {     
            // The hex list is concatenated into the format string itself. It contains only hex
            // digits, spaces and square brackets.
            Console.WriteLine(FormatString_ByteArray + elfElem.ValueString(), elfElem.Name, elfElem.OffsetString);   
        }

        /// <summary>
        /// Cuts a string to at most maxLength characters and leaves shorter ones untouched. For
        /// example, a 20-character section name with maxLength 17 keeps its first 17 characters.
        /// </summary>
        private static String NormalizeLength(String value, int maxLength)
        {
            return value.Substring(0,Math.Min(value.Length, maxLength));
        }


        /// <summary>
        /// Flags enums put the friendly combined-flags text in the value column and leave the
        /// description blank. Plain enums show the member name followed by its description.
        /// </summary>
        private static void PrintLineWithEnum(IELFElem elfElem)
        {
            if(elfElem.HasEnumFlagsAttibrute())
            {
                PrintLine(elfElem.Name, elfElem.OffsetString, elfElem.ValueString(),elfElem.GetEnumDescription(),"");
            }
            else
            {
                PrintLine(elfElem.Name, elfElem.OffsetString, elfElem.ValueString(),elfElem.GetEnum().ToString(), elfElem.GetEnumDescription());
            }
        }
        #endregion
    }

}

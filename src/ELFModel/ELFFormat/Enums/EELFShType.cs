using System.ComponentModel;

namespace ElfViewerConsole.ELFModel.ELFFormat.Enums
{
    /// <summary>
    /// Section Type
    /// </summary>
    enum EELFShType
    {
        /// <summary>
        /// Unused section header
        /// </summary>
        [Description("Unused section header")]
        SHT_NULL          = 0,

        /// <summary>
        /// Defined by program
        /// </summary>
        [Description("Defined by program")]
        SHT_PROGBITS      = 1,

        /// <summary>
        /// Linker symbol table
        /// </summary>
        [Description("Linker symbol table")]
        SHT_SYMTAB        = 2,

        /// <summary>
        /// String table
        /// </summary>
        [Description("String table")]
        SHT_STRTAB        = 3,

        /// <summary>
        /// Relocation table
        /// </summary>
        [Description("Relocation table")]
        SHT_RELA          = 4,

        /// <summary>
        /// Symbol hash table
        /// </summary>
        [Description("Symbol hash table")]
        SHT_HASH          = 5,

        /// <summary>
        /// Dynamic linking table
        /// </summary>
        [Description("Dynamic linking table")]
        SHT_DYNAMIC       = 6,

        /// <summary>
        /// Note information
        /// </summary>
        [Description("Note information")]
        SHT_NOTE          = 7,
        
        /// <summary>
        /// Uninitialized space
        /// </summary>
        [Description("Uninitialized space")]
        SHT_NOBITS        = 8,

        /// <summary>
        /// Relocation table
        /// </summary>
        [Description("Relocation table")]
        SHT_REL           = 9,

        /// <summary>
        /// Reserved table
        /// </summary>
        [Description("Reserved table")]
        SHT_SHLIB         = 10,

        /// <summary>
        /// Dynamic loader symbol table
        /// </summary>
        [Description("Dynamic loader symbol table")]
        SHT_DYNSYM        = 11,

        /// <summary>
        /// Array of pointers to initialization functions table
        /// </summary>
        [Description("Array of pointers to initialization functions table")]
        SHT_INIT_ARRAY    = 14,

        /// <summary>
        /// Array of pointers to termination functions table
        /// </summary>
        [Description("Array of pointers to termination functions table")]
        SHT_FINI_ARRAY    = 15,

        /// <summary>
        /// Array of pointers to pre-initialization functions table
        /// </summary>
        [Description("Array of pointers to pre-initialization functions table")]
        SHT_PREINIT_ARRAY = 16,
        
        /// <summary>
        /// Section Group
        /// </summary>
        [Description("Section Group")]
        SHT_GROUP         = 17,

        /// <summary>
        /// Extended section indices
        /// </summary>
        [Description("Extended section indices")]
        SHT_SYMTAB_SHNDX  = 18
    }
}

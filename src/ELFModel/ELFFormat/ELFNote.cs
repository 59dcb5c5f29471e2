/*
 * Holds one parsed note record: its name, its numeric type and its descriptor bytes, all set once
 * by the constructor.
 */
namespace ElfViewerConsole.ELFModel.ELFFormat
{
    internal class ELFNote
    {
        public string Name { get; private set; }

        public uint Type { get; private set; }

        public ELFElemByteArray Description { get; private set; }       

        public ELFNote(string name, uint type, ELFElemByteArray description)
        {
            Name = name;
            Type = type;
            Description = description;
        }
    }
}

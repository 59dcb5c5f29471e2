/*
 * Names the ELF format versions: zero for none, one for current.
 */
namespace ElfViewerConsole.ELFModel.ELFFormat.Enums
{
    enum EELFVersion
    {
        EV_NONE    = 0x00,
        EV_CURRENT = 0x01
    }
}

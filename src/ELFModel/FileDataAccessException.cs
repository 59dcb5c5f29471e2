/*
 * An IOException subtype whose two constructors only forward to the base constructors.
 */
using System.IO;

namespace ELFViewerConsole.ELFModel
{
    public class FileDataAccessException : IOException
    {
        public FileDataAccessException() : base()
        {
        }

        public FileDataAccessException(string message) : base(message)
        {
        }
    }
}

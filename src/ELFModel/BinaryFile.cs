/*
 * Represents a file on disk whose contents are loaded on request. The constructor only stores the
 * path, and fi and fdata stay null until LoadFile runs, so every property except the constructor's
 * stored path needs LoadFile first. LoadFile opens the file read-only and lets other readers share
 * it. It hands a BinaryReader and the file length to FileDataHandler, which callers then reach
 * through FileData as IFileAccess.
 */
using System;
using System.IO;

namespace ELFViewerConsole.ELFModel
{
    class BinaryFile
    {
        private string filename;
        private FileDataHandler fdata;
        private FileInfo fi;

        public string FileName
        {
            get
            {
                return fi.Name;
            }
        }
        public string FilePath
        {
            get
            {
                return fi.FullName;
            }
        }
        /// <summary>
        /// Throws InvalidOperationException when the length from FileInfo differs from the length
        /// held by the loaded data.
        /// </summary>
        public long FileSize
        {
            get
            {
                if (fi.Length != fdata.Length)
                {
                    throw new InvalidOperationException();
                }
                return fi.Length;
            }
        }
        public IFileAccess FileData
        {
            get
            {
                return fdata;
            }
        }
        public FileInfo FileInfo
        {
            get
            {
                return fi;
            }
        }

        public BinaryFile(string filename)
        {
            this.filename = filename;
        }

        /// <summary>
        /// A null path throws ArgumentNullException, and a path that does not exist throws
        /// ArgumentException naming it. The method is virtual, so derived types can extend loading.
        /// </summary>
        public virtual void LoadFile()
        {
            if (filename == null)
            {
                throw new ArgumentNullException();
            }
            if (!File.Exists(filename))
            {
                throw new ArgumentException(filename + " does not exist.");
            }

            fi = new FileInfo(filename);
            FileStream fs = new FileStream(filename,
                                     FileMode.Open,
                                     FileAccess.Read,
                                     FileShare.Read);
            long fileSize = new FileInfo(filename).Length;
            BinaryReader br = new BinaryReader(fs);
            fdata = new FileDataHandler(br, fileSize);

            // The stream and reader are closed right after FileDataHandler is built, so any later
            // read through br would fail.
            fs.Close();
            fs.Dispose();
            br.Close();
        }
    }
}

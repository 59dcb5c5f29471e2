/*
 * IELFElem implementation for a raw run of bytes. It carries no enum, so the enum members return
 * false, null or '-', and ConsoleOutput routes it to its own byte-list layout.
 */
using System;
using System.Text;

namespace ElfViewerConsole.ELFModel.ELFFormat
{
    class ELFElemByteArray : IELFElem
    {
        private long offset;
        /// <summary>
        /// Number of bytes shown and reported by SizeInBytes. Bytes are read from data by index up
        /// to this count, so it is expected not to exceed data.Length.
        /// </summary>
        private long length;
        private string name;
        private byte[] data;

        public ELFElemByteArray(long offset, byte[] data, long length, String name)
        {
            this.offset = offset;
            this.length = length;
            this.name = name;
            this.data = data;
        }

        /** Implements IELFElem interface */
        public object ObjectValue
        {
            get
            {
                return data;
            }
        }

        public long Offset
        {
            get
            {
                return offset;
            }
        }

        public String Name
        {
            get
            {
                return name;
            }
        }

        /// <summary>
        /// Writes '[', then each of the first length bytes as two hex digits plus a space, then
        /// turns the final space into ']'. For example, bytes 01 A0 give [01 A0]. With length 0 the
        /// last character is '[', so nothing is replaced and the result is '['.
        /// </summary>
        public String ValueString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("[");
            for (int i = 0; i < length; i++)
            {
                sb.Append(string.Format("{0:X2} ", data[i]));
            }
            sb.Replace(' ', ']', sb.Length - 1, 1);
            
            return sb.ToString();
        }

        public String NumValAsAscii()
        {
            return null;
        }

        public String OffsetString
        {
            get
            {
                return string.Format("{0:X8}", offset);
            }
        }

        public int SizeInBytes()
        {
            return (int) length;
        }

        public bool IsEnumValue()
        {
            return false;
        }

        public bool HasEnumFlagsAttibrute()
        {
            return false;
        }

        public Enum GetEnum()
        {
            return null;
        }

        public String GetEnumDescription()
        {
            return "-";
        }
    }
}

namespace MelneLinFileReader
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// Reads the section of one file into its object.
    /// </summary>
    internal unsafe delegate void ArchiveReader(CK2Archive* ar);

    /// <summary>
    /// The archive the legacy files are written with: a read cursor over the file's bytes. A file
    /// starts with the name of the class it holds ("Solution", "Project", "Process", "CodeModule"),
    /// then that object's section. Numbers are little-endian: 32-bit for int, BOOL and COLORREF,
    /// 64-bit for long and double; a string is a 32-bit count of UTF-16 units and the units; a blob
    /// is a 32-bit length and the bytes.
    /// </summary>
    internal unsafe struct CK2Archive
    {
        private byte* m_Buffer;
        private int m_Length;
        private int m_Position;

        /// <summary>
        /// Opens the file and hands its section to the reader. False when the file cannot be read,
        /// holds another class, or ends before its section does.
        /// </summary>
        internal static bool Load(string fileName, string className, ArchiveReader read)
        {
            byte[] data;
            try
            {
                data = File.ReadAllBytes(fileName);
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            fixed (byte* buffer = data)
            {
                CK2Archive ar = new CK2Archive();
                ar.m_Buffer = buffer;
                ar.m_Length = data.Length;
                try
                {
                    if (ar.ReadString() != className)
                        return false;
                    read(&ar);
                }
                catch (EndOfStreamException)
                {
                    return false;
                }
            }
            return true;
        }

        private byte* Take(int count)
        {
            if (count < 0 || count > m_Length - m_Position)
                throw new EndOfStreamException();
            byte* p = m_Buffer + m_Position;
            m_Position += count;
            return p;
        }

        internal int ReadInt()
        {
            byte* p = Take(4);
            return p[0] | (p[1] << 8) | (p[2] << 16) | (p[3] << 24);
        }

        internal long ReadLong()
        {
            uint low = (uint)ReadInt();
            return low | ((long)ReadInt() << 32);
        }

        internal bool ReadBool()
        {
            return ReadInt() != 0;
        }

        internal double ReadDouble()
        {
            return BitConverter.Int64BitsToDouble(ReadLong());
        }

        internal string ReadString()
        {
            int count = ReadInt();
            return Encoding.Unicode.GetString(Take(count * 2), count * 2);
        }

        internal byte[] ReadBytes()
        {
            int count = ReadInt();
            byte[] bytes = new byte[count];
            Marshal.Copy((IntPtr)Take(count), bytes, 0, count);
            return bytes;
        }

        /// <summary>
        /// A COLORREF: red in the low byte, then green, then blue.
        /// </summary>
        internal Color ReadColor()
        {
            int c = ReadInt();
            return Color.FromArgb(c & 0xFF, (c >> 8) & 0xFF, (c >> 16) & 0xFF);
        }

        /// <summary>
        /// An icon file as a blob; an empty blob means no icon.
        /// </summary>
        internal Icon ReadIcon()
        {
            byte[] bytes = ReadBytes();
            return bytes.Length == 0 ? null : new Icon(new MemoryStream(bytes));
        }

        /// <summary>
        /// A file named by its owner, relative to the folder of the owner's file.
        /// </summary>
        internal string ReadFileName(string ownerFileName)
        {
            return Path.Combine(Path.GetDirectoryName(Path.GetFullPath(ownerFileName)), ReadString());
        }
    }
}

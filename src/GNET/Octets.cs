using System;
using System.Text;

namespace GNET.Common
{
    /// <summary>
    /// A byte buffer: its first size() bytes are the data, and buffer() may hold spare room beyond
    /// them. Protocol data travels in Octets; OctetsStream marshals values into one.
    /// </summary>
    public class Octets
    {
        protected byte[] m_buffer;
        protected int m_count;

        public Octets()
        {
            m_buffer = new byte[0];
        }

        /// <summary>A copy of data; null gives an empty buffer.</summary>
        public Octets(byte[] data) : this(data, 0, data == null ? 0 : data.Length)
        {
        }

        /// <summary>A copy of the size bytes of data from pos.</summary>
        public Octets(byte[] data, int pos, int size)
        {
            m_buffer = new byte[size];
            if (size > 0) Array.Copy(data, pos, m_buffer, 0, size);
            m_count = size;
        }

        /// <summary>A copy of o's data; null gives an empty buffer.</summary>
        public Octets(Octets o) : this(o == null ? null : o.m_buffer, 0, o == null ? 0 : o.m_count)
        {
        }

        /// <summary>The array behind the buffer; only its first size() bytes are data.</summary>
        public byte[] buffer() { return m_buffer; }

        public int size() { return m_count; }

        /// <summary>A copy of the data, exactly size() bytes long.</summary>
        public byte[] getBytes()
        {
            byte[] b = new byte[m_count];
            Array.Copy(m_buffer, b, m_count);
            return b;
        }

        /// <summary>Makes room for at least size bytes, keeping the data.</summary>
        public void reserve(int size)
        {
            if (size <= m_buffer.Length) return;
            byte[] b = new byte[Math.Max(size, m_buffer.Length * 2)];
            Array.Copy(m_buffer, b, m_count);
            m_buffer = b;
        }

        /// <summary>The data becomes a copy of data (null: empty); returns this buffer.</summary>
        public Octets replace(byte[] data)
        {
            int n = data == null ? 0 : data.Length;
            m_buffer = new byte[n];
            if (n > 0) Array.Copy(data, m_buffer, n);
            m_count = n;
            return this;
        }

        /// <summary>Appends the size bytes of data from pos.</summary>
        public Octets append(byte[] data, int pos, int size)
        {
            reserve(m_count + size);
            Array.Copy(data, pos, m_buffer, m_count, size);
            m_count += size;
            return this;
        }

        /// <summary>The data read as a UTF-16 (little-endian) string.</summary>
        public string getStringUnicode()
        {
            return Encoding.Unicode.GetString(m_buffer, 0, m_count);
        }

        /// <summary>The data becomes s as UTF-16 (little-endian).</summary>
        public void setStringUnicode(string s)
        {
            replace(Encoding.Unicode.GetBytes(s));
        }
    }
}

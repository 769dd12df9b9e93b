namespace GNET.Common
{
    /// <summary>
    /// A byte buffer: its first size() bytes are the data, buffer() may hold spare room beyond.
    /// Only the members that LuaBinaryReader and LuaBinaryWriter call (the full class belongs to
    /// the protocol streams' issue).
    /// </summary>
    public class Octets
    {
        byte[] m_buffer = new byte[0];
        int m_count;

        /// <summary>A copy of the size bytes of data from pos.</summary>
        public Octets(byte[] data, int pos, int size)
        {
            m_buffer = new byte[size];
            System.Array.Copy(data, pos, m_buffer, 0, size);
            m_count = size;
        }

        public byte[] buffer() { return m_buffer; }

        public int size() { return m_count; }
    }
}

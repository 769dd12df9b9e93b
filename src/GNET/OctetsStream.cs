using System;

namespace GNET.Common
{
    /// <summary>A read past the end of a stream, or bytes that are no compact value.</summary>
    public class MarshalException : Exception
    {
        public MarshalException(string message) : base(message) { }
    }

    /// <summary>
    /// Marshals values into its buffer and reads them back from a read position: marshal_X
    /// appends at the end, unmarshal_X reads at position and moves it on. Numbers go in network
    /// order (big-endian); Octets go as their compact size, then their bytes. A short read throws
    /// MarshalException and leaves position where it was.
    /// </summary>
    public class OctetsStream : Octets
    {
        int m_pos;

        public OctetsStream()
        {
        }

        /// <summary>A stream over a copy of o's data (null: empty), read from the start.</summary>
        public OctetsStream(Octets o) : base(o)
        {
        }

        /// <summary>
        /// A stream that reads o's own bytes, with no copy, from the start; null for null. What
        /// the stream appends is not added to o.
        /// </summary>
        public static OctetsStream wrap(Octets o)
        {
            if (o == null) return null;
            OctetsStream s = new OctetsStream();
            s.m_buffer = o.buffer();
            s.m_count = o.size();
            return s;
        }

        /// <summary>The read position: how many bytes have been read.</summary>
        public int position
        {
            get { return m_pos; }
            set { m_pos = value; }
        }

        /// <summary>How many bytes are left to read.</summary>
        public int remain() { return m_count - m_pos; }

        void Need(int n, string what)
        {
            if (n < 0 || remain() < n) throw new MarshalException("unmarshal_" + what + ": " + n + " bytes needed, " + remain() + " left");
        }

        void Put(ulong v, int n)
        {
            reserve(m_count + n);
            for (int i = n - 1; i >= 0; i--) m_buffer[m_count++] = (byte)(v >> (8 * i));
        }

        ulong Get(int n, string what)
        {
            Need(n, what);
            ulong v = 0;
            for (int i = 0; i < n; i++) v = (v << 8) | m_buffer[m_pos++];
            return v;
        }

        public void marshal_byte(byte v) { Put(v, 1); }
        public void marshal_sbyte(sbyte v) { Put((byte)v, 1); }
        public void marshal_boolean(bool v) { Put(v ? 1UL : 0UL, 1); }
        public void marshal_short(short v) { Put((ushort)v, 2); }
        public void marshal_ushort(ushort v) { Put(v, 2); }
        public void marshal_int(int v) { Put((uint)v, 4); }
        public void marshal_uint(uint v) { Put(v, 4); }
        public void marshal_ulong(ulong v) { Put(v, 8); }
        public void marshal_float(float v) { Put((uint)BitConverter.SingleToInt32Bits(v), 4); }
        public void marshal_double(double v) { Put((ulong)BitConverter.DoubleToInt64Bits(v), 8); }

        public byte unmarshal_byte() { return (byte)Get(1, "byte"); }
        public sbyte unmarshal_sbyte() { return (sbyte)Get(1, "sbyte"); }
        public bool unmarshal_boolean() { return Get(1, "boolean") != 0; }
        public short unmarshal_short() { return (short)Get(2, "short"); }
        public ushort unmarshal_ushort() { return (ushort)Get(2, "ushort"); }
        public int unmarshal_int() { return (int)Get(4, "int"); }
        public uint unmarshal_uint() { return (uint)Get(4, "uint"); }
        public ulong unmarshal_ulong() { return Get(8, "ulong"); }
        public float unmarshal_float() { return BitConverter.Int32BitsToSingle((int)Get(4, "float")); }
        public double unmarshal_double() { return BitConverter.Int64BitsToDouble((long)Get(8, "double")); }

        /// <summary>o's size as a compact value, then its bytes; null goes as empty.</summary>
        public void marshal_Octets(Octets o)
        {
            int n = o == null ? 0 : o.size();
            compact_uint32((uint)n);
            if (n > 0) append(o.buffer(), 0, n);
        }

        public Octets unmarshal_Octets()
        {
            int start = m_pos;
            uint n = uncompact_uint32();
            if (n > (uint)remain())
            {
                MarshalException e = new MarshalException("unmarshal_Octets: " + n + " bytes needed, " + remain() + " left");
                m_pos = start;
                throw e;
            }
            Octets o = new Octets(m_buffer, m_pos, (int)n);
            m_pos += (int)n;
            return o;
        }

        /// <summary>
        /// v in 1, 2, 4 or 5 bytes, as small as it fits; the first byte's high bits tell the
        /// length: 0xxxxxxx one byte (below 0x80), 10xxxxxx two (below 0x4000), 110xxxxx four
        /// (below 0x20000000), and 0xE0 before the four bytes of any larger value.
        /// </summary>
        public OctetsStream compact_uint32(uint v)
        {
            if (v < 0x80) Put(v, 1);
            else if (v < 0x4000) Put(v | 0x8000, 2);
            else if (v < 0x20000000) Put(v | 0xC0000000, 4);
            else { Put(0xE0, 1); Put(v, 4); }
            return this;
        }

        public uint uncompact_uint32()
        {
            Need(1, "compact_uint32");
            byte b = m_buffer[m_pos];
            if (b < 0x80) return (uint)Get(1, "compact_uint32");
            if (b < 0xC0) return (uint)Get(2, "compact_uint32") & 0x3FFF;
            if (b < 0xE0) return (uint)Get(4, "compact_uint32") & 0x1FFFFFFF;
            if (b != 0xE0) throw new MarshalException("uncompact_uint32: 0x" + b.ToString("X2") + " starts no compact value");
            Need(5, "compact_uint32");
            m_pos++;
            return (uint)Get(4, "compact_uint32");
        }

        /// <summary>v zigzagged (0, -1, 1, -2 ... to 0, 1, 2, 3 ...), then as compact_uint32.</summary>
        public OctetsStream compact_sint32(int v)
        {
            return compact_uint32((uint)((v << 1) ^ (v >> 31)));
        }

        public int uncompact_sint32()
        {
            uint u = uncompact_uint32();
            return (int)(u >> 1) ^ -(int)(u & 1);
        }
    }
}

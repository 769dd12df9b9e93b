using GNET.Common;

namespace GNET
{
    /// <summary>
    /// One protocol: its type and its data. The data is the protocol itself, a stream read from
    /// the start, so a script unmarshals a received protocol's fields from it directly.
    /// </summary>
    public class CommonData : OctetsStream
    {
        readonly int m_type;

        /// <summary>A protocol of type nType over a copy of data's bytes (null: no data).</summary>
        public CommonData(int nType, Octets data) : base(data)
        {
            m_type = nType;
        }

        public int getProtocolType() { return m_type; }
    }
}

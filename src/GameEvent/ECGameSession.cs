using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using GNET;
using GNET.Common;

namespace GameEvent
{
    /// <summary>
    /// The client side of the game's connection. On the wire each protocol is its type as a
    /// compact value, then its data as Octets (compact size, then bytes). Tick gathers what
    /// arrived into whole protocols, which GetProtocols hands over in order of arrival.
    /// The handshake: the server's Challenge carries a nonce, answered by a Response with the
    /// account and an HMAC-MD5 of the nonce keyed with MD5(account + password); the server's
    /// KeyExchange carries its key half, answered by a KeyExchange with the client's half, and
    /// both sides take HMAC-MD5(server half + client half) with the same key as the session key.
    /// </summary>
    public class ECGameSession
    {
        public const int PRTC_CHALLENGE = 1;
        public const int PRTC_RESPONSE = 2;
        public const int PRTC_KEYEXCHANGE = 3;

        static ECGameSession s_instance;

        TcpClient m_client;
        string m_account = "";
        string m_password = "";
        OctetsStream m_recv = new OctetsStream();
        readonly List<CommonData> m_protocols = new List<CommonData>();
        readonly byte[] m_readBuffer = new byte[4096];

        public static ECGameSession Instance()
        {
            if (s_instance == null) s_instance = new ECGameSession();
            return s_instance;
        }

        /// <summary>The key both sides hold after the key exchange; null before it.</summary>
        public byte[] SessionKey { get; private set; }

        /// <summary>
        /// Ends any connection there is and connects to host:port, to log in as account with
        /// password; a refused connection throws.
        /// </summary>
        public void ConnectToServer(string host, int port, string account, string password)
        {
            Close();
            m_account = account ?? "";
            m_password = password ?? "";
            m_recv = new OctetsStream();
            m_protocols.Clear();
            SessionKey = null;
            TcpClient client = new TcpClient();
            client.NoDelay = true;
            client.Connect(host, port);
            m_client = client;
        }

        /// <summary>Ends the connection; protocols already received stay for GetProtocols.</summary>
        public void Close()
        {
            if (m_client == null) return;
            m_client.Close();
            m_client = null;
        }

        /// <summary>Sends cd: its type, then its data.</summary>
        public void SendNetData(CommonData cd)
        {
            if (m_client == null) throw new InvalidOperationException("ECGameSession: not connected");
            OctetsStream os = new OctetsStream();
            os.compact_uint32((uint)cd.getProtocolType());
            os.marshal_Octets(cd);
            m_client.Client.Send(os.buffer(), 0, os.size(), SocketFlags.None);
        }

        /// <summary>
        /// Reads what has arrived, without waiting, and adds each whole protocol to the list; a
        /// protocol not yet whole waits for later bytes. A connection the server closed (or reset)
        /// ends.
        /// </summary>
        public void Tick(float fDelta)
        {
            if (m_client == null) return;
            Socket s = m_client.Client;
            bool closed = false;
            try
            {
                while (!closed && s.Poll(0, SelectMode.SelectRead))
                {
                    int n = s.Receive(m_readBuffer);
                    if (n == 0) closed = true;
                    else m_recv.append(m_readBuffer, 0, n);
                }
            }
            catch (SocketException)
            {
                closed = true;
            }
            while (m_recv.remain() > 0)
            {
                int start = m_recv.position;
                try
                {
                    int type = (int)m_recv.uncompact_uint32();
                    m_protocols.Add(new CommonData(type, m_recv.unmarshal_Octets()));
                }
                catch (MarshalException)
                {
                    m_recv.position = start;
                    break;
                }
            }
            m_recv = new OctetsStream(new Octets(m_recv.buffer(), m_recv.position, m_recv.remain()));
            if (closed) Close();
        }

        /// <summary>The protocols received and not yet taken; the caller empties the list.</summary>
        public List<CommonData> GetProtocols()
        {
            return m_protocols;
        }

        /// <summary>
        /// Answers the server's Challenge (its nonce, as Octets) with a Response; false if os holds
        /// no whole nonce.
        /// </summary>
        public bool OnPrtc_Challenge(OctetsStream os)
        {
            Octets nonce = ReadOctets(os);
            if (nonce == null) return false;
            OctetsStream r = new OctetsStream();
            r.marshal_Octets(new Octets(Encoding.UTF8.GetBytes(m_account)));
            r.marshal_Octets(new Octets(Digest(nonce.getBytes())));
            SendNetData(new CommonData(PRTC_RESPONSE, r));
            return true;
        }

        /// <summary>
        /// Answers the server's KeyExchange (its key half, as Octets) with the client's half and
        /// takes the session key; false if os holds no whole key half.
        /// </summary>
        public bool OnPrtc_KeyExchange(OctetsStream os)
        {
            Octets serverHalf = ReadOctets(os);
            if (serverHalf == null) return false;
            byte[] clientHalf = RandomNumberGenerator.GetBytes(16);
            OctetsStream r = new OctetsStream();
            r.marshal_Octets(new Octets(clientHalf));
            SendNetData(new CommonData(PRTC_KEYEXCHANGE, r));
            OctetsStream both = new OctetsStream(serverHalf);
            both.append(clientHalf, 0, clientHalf.Length);
            SessionKey = Digest(both.getBytes());
            return true;
        }

        static Octets ReadOctets(OctetsStream os)
        {
            if (os == null) return null;
            try
            {
                return os.unmarshal_Octets();
            }
            catch (MarshalException)
            {
                return null;
            }
        }

        /// <summary>HMAC-MD5 of message, keyed with MD5(account + password).</summary>
        byte[] Digest(byte[] message)
        {
            byte[] key = MD5.HashData(Encoding.UTF8.GetBytes(m_account + m_password));
            return HMACMD5.HashData(key, message);
        }
    }
}

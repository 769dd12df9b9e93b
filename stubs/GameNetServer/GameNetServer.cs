// A plain stand-in for the game server (not the server's code), for tests and the example: it
// listens on 127.0.0.1 at a port the system picks and serves one client at a time. It sends a
// Challenge, checks the Response against its one account, sends a KeyExchange and takes the
// client's half; then it answers each Hello (100: a name as unicode Octets, a count, that many
// ints) with a HelloRe (101: "Hello, " + name as unicode Octets, the ints' sum). A wrong Response
// gets an ErrorInfo (4: a unicode text); it, or anything else (a Hello before the connection's
// own key exchange too), ends the connection.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using GNET;
using GNET.Common;

public sealed class GameNetServer : IDisposable
{
    readonly TcpListener m_listener = new TcpListener(IPAddress.Loopback, 0);
    readonly Thread m_thread;
    readonly string m_account;
    readonly byte[] m_key;
    TcpClient m_client;

    public readonly int Port;
    /// <summary>The session key of the last key exchange.</summary>
    public volatile byte[] SessionKey;

    public GameNetServer(string account, string password)
    {
        m_account = account;
        m_key = MD5.HashData(Encoding.UTF8.GetBytes(account + password));
        m_listener.Start();
        Port = ((IPEndPoint)m_listener.LocalEndpoint).Port;
        m_thread = new Thread(Run) { IsBackground = true };
        m_thread.Start();
    }

    void Run()
    {
        while (true)
        {
            try { m_client = m_listener.AcceptTcpClient(); }
            catch (SocketException) { return; }
            try { Serve(m_client.GetStream()); }
            catch (Exception e) when (e is IOException || e is MarshalException || e is ObjectDisposedException) { }
            m_client.Close();
        }
    }

    void Serve(NetworkStream ns)
    {
        OctetsStream input = new OctetsStream();
        byte[] nonce = RandomNumberGenerator.GetBytes(16), serverHalf = null, key = null;
        Send(ns, 1, Nonce(nonce));
        for (CommonData p; (p = Read(ns, input)) != null;)
        {
            int type = p.getProtocolType();
            if (type == 2 && serverHalf == null)
            {
                string account = Encoding.UTF8.GetString(p.unmarshal_Octets().getBytes());
                if (account != m_account || !Same(p.unmarshal_Octets().getBytes(), HMACMD5.HashData(m_key, nonce)))
                {
                    Send(ns, 4, Text("wrong account or password"));
                    return;
                }
                serverHalf = RandomNumberGenerator.GetBytes(16);
                Send(ns, 3, Nonce(serverHalf));
            }
            else if (type == 3 && serverHalf != null)
            {
                OctetsStream both = new OctetsStream(new Octets(serverHalf));
                byte[] clientHalf = p.unmarshal_Octets().getBytes();
                both.append(clientHalf, 0, clientHalf.Length);
                SessionKey = key = HMACMD5.HashData(m_key, both.getBytes());
            }
            else if (type == 100 && key != null)
            {
                string name = p.unmarshal_Octets().getStringUnicode();
                int sum = 0;
                for (uint n = p.uncompact_uint32(); n > 0; n--) sum += p.unmarshal_int();
                OctetsStream re = Text("Hello, " + name);
                re.marshal_int(sum);
                Send(ns, 101, re);
            }
            else return;
        }
    }

    static OctetsStream Nonce(byte[] nonce)
    {
        OctetsStream s = new OctetsStream();
        s.marshal_Octets(new Octets(nonce));
        return s;
    }

    static OctetsStream Text(string text)
    {
        Octets o = new Octets();
        o.setStringUnicode(text);
        OctetsStream s = new OctetsStream();
        s.marshal_Octets(o);
        return s;
    }

    static bool Same(byte[] a, byte[] b) { return Convert.ToHexString(a) == Convert.ToHexString(b); }

    static void Send(NetworkStream ns, int type, Octets data)
    {
        OctetsStream frame = new OctetsStream();
        frame.compact_uint32((uint)type);
        frame.marshal_Octets(data);
        ns.Write(frame.buffer(), 0, frame.size());
    }

    /// <summary>The next whole protocol from the client; null once it has closed.</summary>
    static CommonData Read(NetworkStream ns, OctetsStream input)
    {
        byte[] buffer = new byte[4096];
        while (true)
        {
            int start = input.position;
            try
            {
                int type = (int)input.uncompact_uint32();
                return new CommonData(type, input.unmarshal_Octets());
            }
            catch (MarshalException) { input.position = start; }
            int n = ns.Read(buffer, 0, buffer.Length);
            if (n == 0) return null;
            input.append(buffer, 0, n);
        }
    }

    public void Dispose()
    {
        m_listener.Stop();
        TcpClient c = m_client;
        if (c != null) c.Close();
        m_thread.Join(5000);
    }
}

/*
 * Drives the networking, mall, streaming-asset, id-filter and task bindings from Lua scripts run
 * through LuaRun.Script, then compares the lines the scripts print. The stream tests round-trip
 * every marshal and compact form and check the messages of failed reads. The session tests run a
 * GameNetServer on a loopback port and let the Dispatch helper pump protocols until an answer or
 * error arrives; they also talk to that server over a raw TcpClient. The last test points
 * StreamingAssetHelper at a temporary folder, then resets it to nil before loading the mall again.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using GameEvent;
using GNET.Common;
using Xunit;

public class GameNetTests
{
    [Fact]
    public void StreamReadsBackEveryValueItWrote()
    {
        // The writer's bytes are copied into a fresh Octets and wrapped, so the reads run on a
        // second stream from position 0. The first printed value fixes the total encoded size at
        // 64 bytes, so widening or narrowing any one encoding changes this line.
        var lines = LuaRun.Script(@"
            local s = OctetsStream.OctetsStream()
            s:marshal_byte(200); s:marshal_sbyte(-100); s:marshal_boolean(true); s:marshal_short(-30000)
            s:marshal_ushort(65000); s:marshal_int(-123456789); s:marshal_uint(4000000000)
            s:marshal_float(1.5); s:marshal_double(-2.25); s:marshal_ulong(string.char(1, 2, 3, 4, 5, 6, 7, 8))
            s:compact_uint32(100):compact_uint32(1000):compact_uint32(100000):compact_uint32(4000000000)
            s:compact_sint32(-1):compact_sint32(-70000)
            local name = Octets.Octets(); name:setStringUnicode('Wörld')
            s:marshal_Octets(name); s:marshal_Octets(nil)
            local r = OctetsStream.wrap(Octets.fromString(s:getBytes()))
            print(#s:getBytes(), r:unmarshal_byte(), r:unmarshal_sbyte(), r:unmarshal_boolean(), r:unmarshal_short(),
                r:unmarshal_ushort(), r:unmarshal_int(), r:unmarshal_uint(), r:unmarshal_float(), r:unmarshal_double())
            print(string.byte(r:unmarshal_ulong(), 1, 8))
            print(r:uncompact_uint32(), r:uncompact_uint32(), r:uncompact_uint32(), r:uncompact_uint32(),
                r:uncompact_sint32(), r:uncompact_sint32())
            print(r:unmarshal_Octets():getStringUnicode(), #r:unmarshal_Octets():getBytes())");
        // The nil Octets comes back as an empty one of length 0. The compact values, including
        // 4000000000 above the signed range and the negative -70000, survive the variable-length
        // form unchanged.
        Assert.Equal(new[] {
            "64\t200\t-100\ttrue\t-30000\t65000\t-123456789\t4000000000\t1.5\t-2.25",
            "1\t2\t3\t4\t5\t6\t7\t8", "100\t1000\t100000\t4000000000\t-1\t-70000", "Wörld\t0" }, lines);
    }

    [Fact]
    public void StreamRefusesShortReadsBadBytesAndWrongTypes()
    {
        // err keeps only the first line of the error, so tracebacks stay out of the comparison. A
        // failed read leaves the position where it was: after the 4-byte read fails on 2 bytes,
        // the short 7 still reads. After the length prefix 5 is refused with only 2 bytes behind
        // it, reading one byte returns that prefix again.
        var lines = LuaRun.Script(@"
            local function err(f, ...) local ok, e = pcall(f, ...) return ok, (string.match(e, '^[^\n]*')) end
            local s = OctetsStream.OctetsStream(); s:marshal_short(7)
            print(err(s.unmarshal_int, s))
            print(s:unmarshal_short())
            local w = OctetsStream.wrap(Octets.fromString(string.char(5, 65, 66)))
            print(err(w.unmarshal_Octets, w))
            print(w:unmarshal_byte())
            local bad = OctetsStream.wrap(Octets.fromString(string.char(0xF0)))
            print(err(bad.uncompact_uint32, bad))
            print(err(OctetsStream.unmarshal_int, Octets.Octets()))
            print(err(s.marshal_Octets, s, ECMall.Create()))");
        // Calling the stream method on a plain Octets gives the generic nullobj call error, while
        // passing an ECMall where an Octets is expected surfaces the CLR cast message.
        Assert.Equal(new[] {
            "false\tMarshalException: unmarshal_int: 4 bytes needed, 2 left", "7",
            "false\tMarshalException: unmarshal_Octets: 5 bytes needed, 2 left", "5",
            "false\tMarshalException: uncompact_uint32: 0xF0 starts no compact value",
            "false\tnullobj call", "false\tInvalidCastException: Unable to cast object of type 'GameEvent.ECMall' to type 'GNET.Common.Octets'." }, lines);
    }

    // Handles the protocols as they arrive until the stand-in's answer (or 5 s), since the
    // stand-in engine runs frames without waiting.
    const string Dispatch = @"
        local S = ECGameSession.Instance()
        local done = false
        local on = {
            [1] = function(d) print('challenge', S:OnPrtc_Challenge(d)) end,
            [3] = function(d)
                print('key exchange', S:OnPrtc_KeyExchange(d))
                local hello = OctetsStream.OctetsStream()
                local name = Octets.Octets(); name:setStringUnicode('Lua')
                hello:marshal_Octets(name); hello:compact_uint32(3)
                hello:marshal_int(20); hello:marshal_int(-5); hello:marshal_int(7)
                S:SendLuaProtocol(100, hello)
            end,
            [101] = function(d) print(d:unmarshal_Octets():getStringUnicode(), d:unmarshal_int()); done = true end,
            [4] = function(d) print('error', d:unmarshal_Octets():getStringUnicode()); done = true end,
        }
        local function pump()
            local deadline = Time.get_realtimeSinceStartup() + 5
            while not done and Time.get_realtimeSinceStartup() < deadline do
                S:Tick(0)
                local got = S:GetProtocols()
                for i = 1, #got, 2 do on[got[i]](got[i + 1]) end
            end
        end
    ";

    [Fact]
    public void SessionShakesHandsAndGetsTheServersAnswer()
    {
        using (GameNetServer server = new GameNetServer("alice", "secret"))
        {
            // Dispatch answers protocol 1 with OnPrtc_Challenge and protocol 3 with
            // OnPrtc_KeyExchange, then sends protocol 100 carrying the name Lua and the ints 20,
            // -5 and 7. The server's protocol 101 reply holds the greeting and their sum, 20 - 5 +
            // 7 = 22. GetProtocols hands back type and data in pairs, which is why the pump loop
            // steps by 2.
            var lines = LuaRun.Script(Dispatch + "S:ConnectToServer('127.0.0.1', " + server.Port + ", 'alice', 'secret') pump() S:Close()");
            Assert.Equal(new[] { "challenge\ttrue", "key exchange\ttrue", "Hello, Lua\t22" }, lines);
            // Both ends must have derived the same key from the handshake.
            Assert.Equal(server.SessionKey, ECGameSession.Instance().SessionKey);
            // another connection that skips the handshake gets the Challenge, then its Hello ends it
            using (TcpClient intruder = new TcpClient("127.0.0.1", server.Port))
            {
                Octets name = new Octets();
                name.setStringUnicode("intruder");
                OctetsStream hello = new OctetsStream(), frame = new OctetsStream();
                hello.marshal_Octets(name);
                // The body mirrors the one Dispatch sends: the name, then a count of 1 and a
                // single int.
                hello.compact_uint32(1).marshal_int(5);
                // A frame is the compact protocol type followed by the body as a length-prefixed
                // Octets, sent here with no Challenge or KeyExchange before it.
                frame.compact_uint32(100).marshal_Octets(hello);
                NetworkStream ns = intruder.GetStream();
                ns.ReadTimeout = 5000;
                ns.Write(frame.buffer(), 0, frame.size());
                MemoryStream got = new MemoryStream();
                // CopyTo reads until the server closes the socket, so getting past this line shows
                // the premature Hello ended the connection. The 5000 ms ReadTimeout turns a hang
                // into an IOException instead.
                ns.CopyTo(got);
                OctetsStream reply = new OctetsStream(new Octets(got.ToArray()));
                // The reply must be exactly one frame: type 1, the Challenge, then one Octets
                // body, then the end of the data.
                Assert.Equal(1u, reply.uncompact_uint32());
                reply.unmarshal_Octets();
                Assert.Equal(reply.size(), reply.position);
            }
        }
    }

    [Fact]
    public void SessionReportsRefusalsAndIgnoresProtocolsItCannotRead()
    {
        // Binding to port 0 lets the OS pick a free port, and stopping the listener at once leaves
        // a port nothing listens on, so connecting to it is refused.
        TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        int closedPort = ((IPEndPoint)closed.LocalEndpoint).Port;
        closed.Stop();
        using (GameNetServer server = new GameNetServer("alice", "secret"))
        {
            // The steps run in order on the one session instance. First comes the refused connect,
            // then two handlers given input they cannot read (nil, and a single byte 9). Next is a
            // login with the wrong password, which still gets the challenge, and last a send after
            // Close.
            var lines = LuaRun.Script(Dispatch + @"
                print(pcall(S.ConnectToServer, S, '127.0.0.1', " + closedPort + @", 'alice', 'secret'))
                print(S:OnPrtc_Challenge(nil), S:OnPrtc_KeyExchange(OctetsStream.wrap(Octets.fromString(string.char(9)))))
                S:ConnectToServer('127.0.0.1', " + server.Port + @", 'alice', 'wrong')
                pump()
                S:Close()
                print(pcall(S.SendLuaProtocol, S, 100, OctetsStream.OctetsStream()))");
            // Only the start of the message is compared, so any text after it does not matter.
            Assert.StartsWith("false\tSocketException: Connection refused", lines[0]);
            // The readers return false rather than raising, the server's refusal arrives as
            // protocol 4 with its text, and a closed session refuses to send.
            Assert.Equal(new[] { "false\tfalse", "challenge\ttrue", "error\twrong account or password",
                "false\tInvalidOperationException: ECGameSession: not connected" }, lines.GetRange(1, 4));
        }
    }

    [Fact]
    public void MallListsItsCataloguesAndFindsItems()
    {
        // Catalogue entries hold only a template id, so each name and price is looked up through
        // FindItemByTid. The (model) suffix marks entries whose ShowModel flag is set, and the
        // same potion is listed under two catalogues.
        var lines = LuaRun.Script(@"
            local mall = ECMall.Create()
            print(mall:Init())
            for _, c in ipairs(mall:GetCatalogList()) do
                local t = {}
                for _, e in ipairs(c:get_ItemList()) do
                    local item = mall:FindItemByTid(e:get_ItemTID())
                    t[#t + 1] = item:get_Name() .. ' ' .. item:get_CurrentPrice() .. '/' .. item:get_OriginalPrice() .. (e:get_ShowModel() and ' (model)' or '')
                end
                print(c:get_Name(), table.concat(t, ', '))
            end
            local robe = mall:GetItem(4)
            print(robe:get_TemplID(), robe:get_IsTimeLimit(), robe:get_SellEndTime() - robe:get_SellBeginTime(), robe:get_RestrictGender())
            print(mall:GetItem(99), mall:FindItemByTid(1))");
        // The robe's sale window is 2419200 seconds, which is 28 days of 86400 seconds.
        // GetItem(99) and FindItemByTid(1) match no item and give nil.
        Assert.Equal(new[] { "true",
            "Hot\tSmall Healing Potion 80/100, Mount: White Horse 3000/3000 (model)",
            "Potions\tSmall Healing Potion 80/100, Large Healing Potion 250/250",
            "Fashion\tSpring Festival Robe 960/1200 (model)",
            "6201\ttrue\t2419200\t2", "nil\tnil" }, lines);
    }

    [Fact]
    public void TasksStreamingAssetsAndIds()
    {
        // The fresh temp folder becomes the debug base directory, so MakePath and ReadFileText
        // resolve against it rather than the usual location.
        string dir = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(Path.Combine(dir, "notes.txt"), "line one\nline two");
        // With only notes.txt in that folder, a missing file reads as nil and the mall's Init
        // fails; resetting the base directory to nil lets Init succeed again. Each id is checked
        // against all six ID_FILTER predicates, and the names that match are printed.
        var lines = LuaRun.Script(@"
            StreamingAssetHelper.SetDebugBaseDir('" + dir + @"')
            print(StreamingAssetHelper.MakePath('notes.txt') == '" + Path.Combine(dir, "notes.txt") + @"', StreamingAssetHelper.ReadFileText('notes.txt'))
            print(StreamingAssetHelper.ReadFileText('missing.txt'), ECMall.Create():Init())
            StreamingAssetHelper.SetDebugBaseDir(nil)
            print(ECMall.Create():Init())
            local kinds = {'ISPLAYERID', 'ISNPCID', 'ISMATTERID', 'ISSUBOBJECTID', 'ISDYNBLDID', 'ISMODELPROXYRENDERMODEL'}
            for _, id in ipairs({0, 1024, 2147483664, -2147483632, 3221225477, 3758096384, 4026531841, 4160749569}) do
                local t = {}
                for _, k in ipairs(kinds) do if ID_FILTER[k](id) then t[#t + 1] = k end end
                print(id, table.concat(t, ' '))
            end
            TaskInterface.Init()
            TaskInterface.OnCmd_HostTaskData(nil)
            print(pcall(TaskInterface.OnCmd_TaskData, Octets.Octets()))
            local reader = BinaryReader.CreateFromLuaString(string.char(9, 1, 2, 3))
            reader:ReadByte()
            TaskInterface.OnCmd_TaskData(reader)");
        // 0 matches no kind, and each other id matches exactly one. -2147483632 has the same 32
        // bits as 2147483664 (2^32 - 2147483632 = 2147483664) and is classed the same way.
        Assert.Equal(new[] { "true\tline one\nline two", "nil\tfalse", "true", "0\t", "1024\tISPLAYERID",
            "2147483664\tISNPCID", "-2147483632\tISNPCID", "3221225477\tISMATTERID", "3758096384\tISSUBOBJECTID",
            "4026531841\tISDYNBLDID", "4160749569\tISMODELPROXYRENDERMODEL",
            "false\tInvalidCastException: Unable to cast object of type 'GNET.Common.Octets' to type 'System.IO.BinaryReader'." }, lines);
        // OnCmd_HostTaskData(nil) leaves the host data empty. OnCmd_TaskData keeps only the bytes
        // the reader had not yet read: ReadByte consumed the leading 9, leaving 1, 2, 3.
        Assert.Empty(TaskInterface.HostTaskData);
        Assert.Equal(new byte[] { 1, 2, 3 }, TaskInterface.TaskData);
        Directory.Delete(dir, true);
    }
}

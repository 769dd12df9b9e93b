-- Protocol streams, the game session, the mall, tasks and ids.
-- The session part talks to the stand-in game server; run the script under it:
--   dotnet run --project stubs/GameNetServer -- dotnet run --project example -- example/net.lua
-- It listens on 127.0.0.1 at a free port and runs this script with NET_PORT set to that port.

-- Streams: pack a few values, read them back from a copy of the bytes.
local values = {7, -300, 70000, 123456789}
local s = OctetsStream.OctetsStream()
s:compact_uint32(#values)
for _, v in ipairs(values) do s:compact_sint32(v) end
local title = Octets.Octets()
title:setStringUnicode("Grüße")
s:marshal_Octets(title)
s:marshal_double(math.pi)
local bytes = s:getBytes()
print(string.format("stream: %d values, a title and a double in %d bytes: %s", #values, #bytes,
    (string.gsub(bytes, ".", function(c) return string.format("%02x", string.byte(c)) end))))
local copy = Octets.Octets()
copy:replace(bytes)
local r = OctetsStream.wrap(copy)
local n, sum = r:uncompact_uint32(), 0
for i = 1, n do sum = sum + r:uncompact_sint32() end
print("read back:", n, "values summing to", sum, r:unmarshal_Octets():getStringUnicode(), r:unmarshal_double())
local ok, err = pcall(r.unmarshal_int, r)
print("reading past the end:", ok, (string.match(err, "^[^\n]*")))

-- The mall, from the mall data file among the streaming assets.
local mall = ECMall.Create()
print("mall loaded:", mall:Init(), "from", (string.match(StreamingAssetHelper.MakePath("mall.json"), "[^/\\]+$")))
for _, catalog in ipairs(mall:GetCatalogList()) do
    local total, names = 0, {}
    for _, entry in ipairs(catalog:get_ItemList()) do
        local item = mall:FindItemByTid(entry:get_ItemTID())
        total = total + item:get_CurrentPrice()
        names[#names + 1] = item:get_Name() .. (item:get_IsPromote() and " (-" .. (item:get_OriginalPrice() - item:get_CurrentPrice()) .. ")" or "")
    end
    print(string.format("  %-8s %d items, %5d in all: %s", catalog:get_Name(), #names, total, table.concat(names, ", ")))
end
local horse = mall:GetItem(3)
print("item 3:", horse:get_Name(), "level", horse:get_RestrictLevelMin(), "VIP", horse:get_RestrictVIPLevel(), "model shown:", mall:GetCatalogList()[1]:get_ItemList()[2]:get_ShowModel())

-- Ids: their kinds, told apart by their high bits.
for _, id in ipairs({1024, 2147483664, 3221225477, 3758096384, 4026531841, 4160749569}) do
    local kinds = {}
    for _, k in ipairs({"ISPLAYERID", "ISNPCID", "ISMATTERID", "ISSUBOBJECTID", "ISDYNBLDID", "ISMODELPROXYRENDERMODEL"}) do
        if ID_FILTER[k](id) then kinds[#kinds + 1] = k end
    end
    print(string.format("id %08x: %s", id, table.concat(kinds, " ")))
end
TaskInterface.Init()
TaskInterface.OnCmd_HostTaskData(nil)
print("task data kept: none yet")

-- The session: the handshake, then a Hello (100) with a name and numbers, answered by 101.
local port = tonumber(os.getenv("NET_PORT") or "")
if not port then
    print("session: NET_PORT is not set; run this script under stubs/GameNetServer (see the top)")
    return
end
local S = ECGameSession.Instance()
S:ConnectToServer("127.0.0.1", port, "player1", "secret")
local done = false
local on = {
    [1] = function(d) print("challenge answered:", S:OnPrtc_Challenge(d)) end,
    [3] = function(d)
        print("key exchange answered:", S:OnPrtc_KeyExchange(d))
        local hello = OctetsStream.OctetsStream()
        local name = Octets.Octets()
        name:setStringUnicode("net.lua")
        hello:marshal_Octets(name)
        hello:compact_uint32(#values)
        for _, v in ipairs(values) do hello:marshal_int(v) end
        S:SendLuaProtocol(100, hello)
    end,
    [4] = function(d) print("refused:", d:unmarshal_Octets():getStringUnicode()); done = true end,
    [101] = function(d) print("server says:", d:unmarshal_Octets():getStringUnicode(), "sum", d:unmarshal_int()); done = true end,
}
-- This host runs its frames without waiting, so the script waits for the server itself (5 s at most).
local deadline = Time.get_realtimeSinceStartup() + 5
while not done and Time.get_realtimeSinceStartup() < deadline do
    S:Tick(0)
    local got = S:GetProtocols()
    for i = 1, #got, 2 do on[got[i]](got[i + 1]) end
end
if not done then print("session: no answer from the server") end
S:Close()

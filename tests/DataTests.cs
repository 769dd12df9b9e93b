using System.IO;
using UnityEngine;
using Xunit;

public class DataTests
{
    [Fact]
    public void WriterThenReaderRoundTripsEveryTypeAndATextAssetComesFromResources()
    {
        string file = Path.Combine(Application.dataPath, "Resources", "DataTests", "prices.txt");
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        // The leading U+FEFF goes to disk as three UTF-8 bytes, so the asset's bytes are 3 + 15 =
        // 18 long and the asserted sum counts the mark.
        File.WriteAllText(file, "\uFEFFbow=40\narrow=2\n");
        var lines = LuaRun.Script(@"
            local w = BinaryWriter.Create()
            w:WriteBoolean(true) w:WriteByte(300) w:WriteSByte(-5) w:WriteInt16(-1234) w:WriteUInt16(65000)
            w:WriteInt32(-70000) w:WriteUInt32(4000000000) w:WriteSingle(0.25) w:WriteDouble(-1.125)
            w:WriteUInt64('\1\0\0\0\0\0\0\128') w:WriteInt64('\254\255\255\255\255\255\255\255') w:WriteBytes('a\0b')
            local inner = BinaryWriter.Create()
            inner:WriteInt16(7)
            w:WriteOctets(inner:ToOctets())
            local r = BinaryReader.Create(w:ToOctets())
            print(r:get_length(), r:ReadBoolean(), r:ReadByte(), r:ReadSByte(), r:ReadInt16(), r:ReadUInt16(),
                r:ReadInt32(), r:ReadUInt32(), r:ReadSingle(), r:ReadDouble())
            local u, i = r:ReadUInt64(), r:ReadInt64()
            print(u:byte(1), u:byte(8), i:byte(1), #i, r:ReadBytes(3) == 'a\0b', r:ReadInt16(), r:get_position())
            local s = BinaryReader.CreateFromLuaString('h\0i\0!\0tail')
            print(s:ReadUnicodeString(6), s:ReadAllBytes(), s:get_position())

            local asset = Resources.Load('DataTests/prices')
            local sum = 0
            for _, b in ipairs(asset:get_bytes():get_bytes()) do sum = sum + b end
            print(asset:get_name(), asset:get_text():match('bow=(%d+)'), #asset:get_bytes():get_bytes(), sum,
                Resources.Load('DataTests/prices'):GetInstanceID() == asset:GetInstanceID())");
        File.Delete(file);
        // 48 = 27 bytes for the boolean and the numbers, 16 for the two 64-bit strings, 3 raw
        // bytes and 2 for the inner writer, so WriteOctets adds no length in front. WriteByte(300)
        // reads back 44, the low byte of 300.
        Assert.Equal("48\ttrue\t44\t-5\t-1234\t65000\t-70000\t4000000000\t0.25\t-1.125", lines[0]);
        Assert.Equal("1\t128\t254\t8\ttrue\t7\t48", lines[1]);
        // ReadUnicodeString(6) takes 6 bytes, three two-byte characters, and ReadAllBytes takes
        // the 4 left, ending at 6 + 4 = 10.
        Assert.Equal("hi!\ttail\t10", lines[2]);
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes("\uFEFFbow=40\narrow=2\n");
        int sum = 0;
        foreach (byte b in bytes) sum += b;
        Assert.Equal("prices\t40\t" + bytes.Length + "\t" + sum + "\ttrue", lines[3]);
    }
}

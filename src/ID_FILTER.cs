/// <summary>
/// Tells the kinds of object ids apart by the high bits of the id's 32 bits (a negative number is
/// the same id read back as a signed int): a player's id starts 0 (and is not 0), an NPC's 10,
/// a matter's (an item on the ground) 110, a sub-object's 1110, a dynamic building's 11110 and a
/// render-model proxy's 11111.
/// </summary>
public static class ID_FILTER
{
    static uint Bits(double id) { return unchecked((uint)(long)id); }

    public static bool ISPLAYERID(double id) { uint b = Bits(id); return b != 0 && (b & 0x80000000) == 0; }
    public static bool ISNPCID(double id) { return (Bits(id) & 0xC0000000) == 0x80000000; }
    public static bool ISMATTERID(double id) { return (Bits(id) & 0xE0000000) == 0xC0000000; }
    public static bool ISSUBOBJECTID(double id) { return (Bits(id) & 0xF0000000) == 0xE0000000; }
    public static bool ISDYNBLDID(double id) { return (Bits(id) & 0xF8000000) == 0xF0000000; }
    public static bool ISMODELPROXYRENDERMODEL(double id) { return (Bits(id) & 0xF8000000) == 0xF8000000; }
}

/*
 * Wraps a byte array so Lua bindings can store and fetch it.
 */
using LuaInterface;
using UnityEngine;
public class ByteArray
{
    public byte[] bytes;
    public ByteArray(byte[] bs)
    {
        bytes = bs;
    }
}

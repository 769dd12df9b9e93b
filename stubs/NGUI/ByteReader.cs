// Stand-in for NGUI's ByteReader (not NGUI's code): reads a text file's bytes (UTF-8) line by line.
using System.IO;
using System.Text;
using UnityEngine;

public partial class ByteReader
{
    readonly byte[] m_buffer;
    int m_offset;

    public ByteReader(byte[] bytes) { m_buffer = bytes; }
    public ByteReader(TextAsset asset) { m_buffer = asset == null ? null : asset.bytes; }

    /// <summary>A reader over the file at path, or null if there is no such file.</summary>
    public static ByteReader Open(string path)
    {
        return File.Exists(path) ? new ByteReader(File.ReadAllBytes(path)) : null;
    }

    /// <summary>True while there is more to read.</summary>
    public bool canRead { get { return m_buffer != null && m_offset < m_buffer.Length; } }

    /// <summary>The next line without its line break ("\n" or "\r\n"), or null at the end.</summary>
    public string ReadLine()
    {
        if (!canRead) return null;
        int start = m_offset;
        while (m_offset < m_buffer.Length && m_buffer[m_offset] != '\n') m_offset++;
        int end = m_offset;
        if (m_offset < m_buffer.Length) m_offset++;
        if (end > start && m_buffer[end - 1] == '\r') end--;
        int skip = start == 0 && end >= 3 && m_buffer[0] == 0xEF && m_buffer[1] == 0xBB && m_buffer[2] == 0xBF ? 3 : 0;
        return Encoding.UTF8.GetString(m_buffer, start + skip, end - start - skip);
    }

    /// <summary>The next line, as ReadLine gives it; whether the reader caches does not change what it reads.</summary>
    public string ReadLine(bool useCache) { return ReadLine(); }
}

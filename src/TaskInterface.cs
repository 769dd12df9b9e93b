using System.IO;

/// <summary>
/// Keeps the task data the server sends: OnCmd_TaskData takes the tasks' data, OnCmd_HostTaskData
/// the host player's, each as the bytes left in the reader (none for a null reader).
/// </summary>
public static class TaskInterface
{
    public static byte[] TaskData { get; private set; } = new byte[0];
    public static byte[] HostTaskData { get; private set; } = new byte[0];

    /// <summary>Forgets the task data kept.</summary>
    public static void Init()
    {
        TaskData = new byte[0];
        HostTaskData = new byte[0];
    }

    public static void OnCmd_TaskData(BinaryReader reader)
    {
        TaskData = Rest(reader);
    }

    public static void OnCmd_HostTaskData(BinaryReader reader)
    {
        HostTaskData = Rest(reader);
    }

    static byte[] Rest(BinaryReader reader)
    {
        if (reader == null) return new byte[0];
        Stream s = reader.BaseStream;
        return reader.ReadBytes((int)(s.Length - s.Position));
    }
}

// Stand-in for the Unity engine's Application (not Unity's code): the folder where a game keeps
// files between runs, here a folder in the system's temporary directory.
using System.IO;

namespace UnityEngine
{
    public static partial class Application
    {
        public static string persistentDataPath
        {
            get
            {
                string path = Path.Combine(Path.GetTempPath(), "Program-persistent");
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }
}

// Stand-in for Unity's engine: Application, RuntimePlatform, SystemInfo and WWW (file:// URLs).
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Player values of the platforms the stand-in runs on (Unity's numbers).
    /// </summary>
    public enum RuntimePlatform
    {
        OSXPlayer = 1,
        WindowsPlayer = 2,
        LinuxPlayer = 13,
    }

    /// <summary>
    /// The running player: its data folder, platform, and Quit (which the host and tests read back).
    /// </summary>
    public static class Application
    {
        /// <summary>
        /// UNITY_DATA_PATH where set, else the Data folder beside the program, as a player's
        /// &lt;build&gt;/Game_Data; with '/' separators and no trailing one.
        /// </summary>
        public static string dataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(AppContext.BaseDirectory, "Data");
                }
                return path.Replace('\\', '/').TrimEnd('/');
            }
        }

        public static RuntimePlatform platform
        {
            get
            {
                if (OperatingSystem.IsMacOS())
                {
                    return RuntimePlatform.OSXPlayer;
                }
                if (OperatingSystem.IsWindows())
                {
                    return RuntimePlatform.WindowsPlayer;
                }
                return RuntimePlatform.LinuxPlayer;
            }
        }

        /// <summary>
        /// Set by Quit(); cleared by EngineLoop.Reset().
        /// </summary>
        public static bool QuitRequested { get; internal set; }

        public static void Quit()
        {
            Debug.Log("Application.Quit()");
            QuitRequested = true;
        }
    }

    /// <summary>
    /// Facts about the device.
    /// </summary>
    public static class SystemInfo
    {
        private static string s_deviceUniqueIdentifier;

        /// <summary>
        /// A stable id of this machine: the SHA-1 of its name and /etc/machine-id (where present).
        /// </summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (s_deviceUniqueIdentifier == null)
                {
                    string machineId = string.Empty;
                    try
                    {
                        machineId = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : string.Empty;
                    }
                    catch (IOException)
                    {
                    }
                    catch (UnauthorizedAccessException)
                    {
                    }
                    byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + machineId));
                    s_deviceUniqueIdentifier = Convert.ToHexString(hash).ToLowerInvariant();
                }
                return s_deviceUniqueIdentifier;
            }
        }
    }

    /// <summary>
    /// Loads a URL: the text of a file:// URL, empty where the file is missing. Done at once.
    /// </summary>
    public sealed class WWW : CustomYieldInstruction, IDisposable
    {
        private const string FILE_SCHEME = "file://";

        private readonly string m_text = string.Empty;

        public WWW(string url)
        {
            if (url != null && url.StartsWith(FILE_SCHEME, StringComparison.OrdinalIgnoreCase))
            {
                string path = url.Substring(FILE_SCHEME.Length);
                if (path.Length > 0 && File.Exists(Path.GetFullPath(path)))
                {
                    m_text = File.ReadAllText(Path.GetFullPath(path));
                }
            }
            else
            {
                Debug.LogWarning("WWW: only file:// URLs can be loaded here: " + url);
            }
        }

        public string text { get { return m_text; } }

        public override bool keepWaiting { get { return false; } }

        /// <summary>The file was read whole in the constructor, so nothing is left to release.</summary>
        public void Dispose()
        {
        }
    }
}

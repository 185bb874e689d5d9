// Stand-in for Unity's engine: Resources (the asset database's part: registered assets, else files
// under the Resources folder beside the program), TextAsset and Texture2D.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// The text of a text file asset.
    /// </summary>
    public class TextAsset : Object
    {
        private readonly string m_text;

        public TextAsset(string text)
        {
            m_text = text ?? string.Empty;
        }

        public string text { get { return m_text; } }

        public override string ToString()
        {
            return m_text;
        }
    }

    /// <summary>
    /// A texture; the stand-in keeps its size only.
    /// </summary>
    public class Texture2D : Object
    {
        private readonly int m_width;
        private readonly int m_height;

        public Texture2D(int width, int height)
        {
            m_width = width;
            m_height = height;
        }

        public int width { get { return m_width; } }

        public int height { get { return m_height; } }
    }

    /// <summary>
    /// Loads assets by path (without extension; '\' and '/' both separate). Registered assets come
    /// first; else a file under the Resources folder beside the program: a PNG gives a Texture2D
    /// (size from its header), any other file a TextAsset.
    /// </summary>
    public static class Resources
    {
        private static readonly byte[] PNG_SIGNATURE = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };

        private static readonly Dictionary<string, Object> s_registered = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, Object> s_loadedFiles = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The host's asset database: prefabs, ScriptableObject assets, clips. A registered
        /// GameObject becomes a prefab asset (out of the scene), saved as the editor saves it: after
        /// each component's OnValidate. A null asset unregisters.
        /// </summary>
        public static void Register(string path, Object asset)
        {
            string key = Normalize(path);
            if (ReferenceEquals(asset, null))
            {
                s_registered.Remove(key);
                return;
            }
            GameObject gameObject = asset as GameObject;
            if (gameObject != null)
            {
                gameObject.MarkAsAsset();
                foreach (Component component in gameObject.GetComponentsInChildren<Component>(true))
                {
                    Lifecycle.Invoke(component, "OnValidate");
                }
            }
            s_registered[key] = asset;
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        /// <summary>
        /// The asset at the path that is of the type (for a component type: that component of a
        /// registered prefab), or null.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string assetPath = Normalize(path);
            Object asset;
            if (s_registered.TryGetValue(assetPath, out asset) && asset)
            {
                if (systemTypeInstance.IsInstanceOfType(asset))
                {
                    return asset;
                }
                GameObject gameObject = asset as GameObject;
                if (gameObject != null && typeof(Component).IsAssignableFrom(systemTypeInstance))
                {
                    return gameObject.GetComponent(systemTypeInstance);
                }
                return null;
            }

            bool wantsTexture = systemTypeInstance.IsAssignableFrom(typeof(Texture2D));
            bool wantsText = systemTypeInstance.IsAssignableFrom(typeof(TextAsset));
            if (!wantsTexture && !wantsText)
            {
                return null;
            }
            foreach (string file in FindFiles(assetPath))
            {
                bool isPng = string.Equals(Path.GetExtension(file), ".png", StringComparison.OrdinalIgnoreCase);
                if (isPng ? !wantsTexture : !wantsText)
                {
                    continue;
                }
                string key = assetPath + "|" + (isPng ? "png" : "text");
                if (s_loadedFiles.TryGetValue(key, out asset) && asset)
                {
                    return asset;
                }
                asset = isPng ? LoadTexture(file) : new TextAsset(File.ReadAllText(file));
                if (asset != null)
                {
                    asset.name = Path.GetFileNameWithoutExtension(file);
                    s_loadedFiles[key] = asset;
                }
                return asset;
            }
            return null;
        }

        /// <summary>
        /// Frees a loaded file asset: the next Load reads the file again.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload)
        {
            if (ReferenceEquals(assetToUnload, null))
            {
                return;
            }
            foreach (string key in s_loadedFiles.Where(pair => ReferenceEquals(pair.Value, assetToUnload)).Select(pair => pair.Key).ToList())
            {
                s_loadedFiles.Remove(key);
            }
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            s_loadedFiles.Clear();
            return new AsyncOperation();
        }

        internal static void Clear()
        {
            s_registered.Clear();
            s_loadedFiles.Clear();
        }

        /// <summary>
        /// Resource paths take forward slashes, as on a player; a backslash is part of a name.
        /// </summary>
        private static string Normalize(string path)
        {
            return (path ?? string.Empty).Trim('/');
        }

        /// <summary>
        /// Files in Resources/&lt;folder&gt; whose name without extension is the path's last part.
        /// </summary>
        private static IEnumerable<string> FindFiles(string path)
        {
            string[] parts = path.Split('/');
            string folder = Path.Combine(new[] { AppContext.BaseDirectory, "Resources" }.Concat(parts.Take(parts.Length - 1)).ToArray());
            string stem = parts[parts.Length - 1];
            if (stem.Length == 0 || !Directory.Exists(folder))
            {
                return Enumerable.Empty<string>();
            }
            return Directory.GetFiles(folder)
                .Where(file => string.Equals(Path.GetFileNameWithoutExtension(file), stem, StringComparison.OrdinalIgnoreCase)
                    && !file.EndsWith(".meta", StringComparison.OrdinalIgnoreCase))
                .OrderBy(file => file, StringComparer.Ordinal);
        }

        /// <summary>
        /// A Texture2D of the size in the PNG's IHDR header (big-endian width and height after the
        /// 8-byte signature and the chunk's length and type).
        /// </summary>
        private static Texture2D LoadTexture(string file)
        {
            byte[] header = new byte[24];
            int read;
            using (FileStream stream = File.OpenRead(file))
            {
                read = stream.ReadAtLeast(header, header.Length, false);
            }
            if (read < header.Length || !header.Take(8).SequenceEqual(PNG_SIGNATURE))
            {
                Debug.LogWarning("Resources: not a PNG file: " + file);
                return null;
            }
            int width = (header[16] << 24) | (header[17] << 16) | (header[18] << 8) | header[19];
            int height = (header[20] << 24) | (header[21] << 16) | (header[22] << 8) | header[23];
            return new Texture2D(width, height);
        }
    }
}

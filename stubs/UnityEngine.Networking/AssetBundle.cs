// Stand-in for UnityEngine.AssetBundle: only the members the scripts call, written for this project (reads the bundle header; the serialized assets inside are not decoded).
using System.Text;

namespace UnityEngine
{
    public sealed class AssetBundle : Object
    {
        AssetBundle(string name) { this.name = name; }

        // Returns null, with an error logged, when the bytes do not start with a Unity bundle signature.
        internal static AssetBundle FromBytes(string name, byte[] data)
        {
            string head = data == null ? "" : Encoding.ASCII.GetString(data, 0, System.Math.Min(data.Length, 12));
            if (head.StartsWith("UnityFS") || head.StartsWith("UnityWeb") || head.StartsWith("UnityRaw") || head.StartsWith("UnityArchive"))
                return new AssetBundle(name);
            Debug.LogError("The AssetBundle '" + name + "' can't be loaded because it is not a valid AssetBundle.");
            return null;
        }

        public Object mainAsset => LoadAsset("");

        public Object LoadAsset(string name)
        {
            Debug.LogError("AssetBundle '" + this.name + "': loading '" + name + "' needs Unity's serialized-asset reader, which this stand-in does not have; nothing was loaded.");
            return null;
        }

        public T LoadAsset<T>(string name) where T : Object => LoadAsset(name) as T;

        public void Unload(bool unloadAllLoadedObjects) => Destroy(this);
    }
}

// Stand-in for UnityEngine.Caching: the asset bundle disk cache, only the members the scripts call, written for this project.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public static class Caching
    {
        static readonly string dir = Path.Combine(Path.GetTempPath(), "UnityCache");

        public static bool ready => Directory.CreateDirectory(dir).Exists;

        // Seconds a cached bundle stays valid since it was last used.
        public static int expirationDelay { get; } = 150 * 24 * 3600;

        public static long spaceOccupied => ready ? new DirectoryInfo(dir).GetFiles().Sum(f => f.Length) : 0;

        /// <summary>
        /// This is read-only and computed as the cache's own files plus the drive's free space,
        /// whereas Unity's maximumAvailableDiskSpace is a settable cache quota.
        /// </summary>
        public static long maximumAvailableDiskSpace => spaceOccupied + new DriveInfo(Path.GetPathRoot(Path.GetFullPath(dir))).AvailableFreeSpace;

        public static long spaceFree => maximumAvailableDiskSpace - spaceOccupied;

        public static bool IsVersionCached(string url, int version)
        {
            string p = PathFor(url, version);
            return File.Exists(p) && File.GetLastWriteTimeUtc(p).AddSeconds(expirationDelay) > DateTime.UtcNow;
        }

        internal static string PathFor(string url, int version)
            => Path.Combine(dir, Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(url))) + "_" + version);

        internal static byte[] Load(string url, int version)
        {
            string p = PathFor(url, version);
            File.SetLastWriteTimeUtc(p, DateTime.UtcNow);
            return File.ReadAllBytes(p);
        }

        internal static void Store(string url, int version, byte[] data)
        {
            if (ready) File.WriteAllBytes(PathFor(url, version), data);
        }
    }
}

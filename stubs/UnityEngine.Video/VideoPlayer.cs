// Stand-in for UnityEngine.Video: only the members the scripts call, written for this project (no decoding).
using System.Collections.Generic;

namespace UnityEngine.Video
{
    public enum VideoAudioOutputMode { AudioSource }

    public sealed class VideoPlayer : Behaviour
    {
        readonly HashSet<ushort> audioTracks = new HashSet<ushort>();

        public string url { get; set; }
        public VideoAudioOutputMode audioOutputMode { get; set; }
        public bool isPrepared { get; private set; }
        public bool isPlaying { get; private set; }

        public void EnableAudioTrack(ushort trackIndex, bool enabled)
        {
            if (enabled) audioTracks.Add(trackIndex); else audioTracks.Remove(trackIndex);
        }

        /// <summary>
        /// This is ready at once whenever url is set, whereas Unity's Prepare runs asynchronously
        /// and sets isPrepared later.
        /// </summary>
        public void Prepare() { isPrepared = !string.IsNullOrEmpty(url); }

        public void Play()
        {
            Prepare();
            isPlaying = isPrepared;
        }

        public void Pause() { isPlaying = false; }

        public void Stop()
        {
            isPlaying = false;
            isPrepared = false;
        }
    }
}

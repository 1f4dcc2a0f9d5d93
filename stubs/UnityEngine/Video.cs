// Plain stand-in for the Unity engine: a video player that counts the frames of its clip.
using System.Collections.Generic;

namespace UnityEngine.Video
{
    public partial class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        private HashSet<ushort> mutedTracks = new HashSet<ushort>();

        public event EventHandler loopPointReached;

        public bool isPlaying { get; private set; }

        public long frame { get; private set; }

        // The clip's length, from the host.
        public ulong frameCount { get; private set; }

        public void Play() => isPlaying = true;

        public void SetDirectAudioMute(ushort trackIndex, bool mute)
        {
            if (mute) mutedTracks.Add(trackIndex);
            else mutedTracks.Remove(trackIndex);
        }

        // While playing, one video frame a game frame; at the clip's end it stops and raises
        // loopPointReached.
        internal void Step()
        {
            if (!isPlaying) return;
            frame++;
            if (frame < (long)frameCount) return;
            isPlaying = false;
            loopPointReached?.Invoke(this);
        }

        internal override Component Copy()
        {
            var copy = (VideoPlayer)base.Copy();
            copy.mutedTracks = new HashSet<ushort>(mutedTracks);
            return copy;
        }
    }
}

// Stand-in for the Spine animation runtime (Spine, Spine.Unity): it keeps the state the scripts set
// and draws nothing.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class Skeleton
    {
        public bool flipX;
    }

    public class AnimationState
    {
        readonly Dictionary<int, (string name, bool loop)> tracks = new Dictionary<int, (string, bool)>();

        /// <summary>Sets or restarts the track's current animation.</summary>
        public void SetAnimation(int trackIndex, string animationName, bool loop) { tracks[trackIndex] = (animationName, loop); }

        public (string name, bool loop) GetCurrent(int trackIndex)
        {
            return tracks.TryGetValue(trackIndex, out var current) ? current : default;
        }
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public Skeleton skeleton = new Skeleton();
        public AnimationState state = new AnimationState();
    }
}

// Stand-in for the Spine runtime (Spine.AnimationState, TrackEntry; Spine.Unity.SkeletonAnimation,
// SkeletonGraphic, WaitForSpineAnimationComplete). An animation has no data here: it is complete on the
// next frame, and a queued one then takes its place on the track.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    /// <summary>
    /// Animations advance on frame reads, not on time: an entry completes the frame after it
    /// starts, trackIndex and delay are ignored, and queued entries take over only when Current is
    /// read, unlike Spine, whose AnimationState advances by elapsed time.
    /// </summary>
    public class TrackEntry
    {
        public string Animation;
        public bool Loop;
        internal int frame;
        public bool IsComplete { get { return Runtime.frame > frame; } }
    }

    public class AnimationState
    {
        TrackEntry current;
        readonly Queue<TrackEntry> queue = new Queue<TrackEntry>();

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            queue.Clear();
            current = new TrackEntry { Animation = animationName, Loop = loop, frame = Runtime.frame };
            return current;
        }

        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            var entry = new TrackEntry { Animation = animationName, Loop = loop };
            if (current == null) { entry.frame = Runtime.frame; current = entry; }
            else queue.Enqueue(entry);
            return entry;
        }

        // the name now on track 0
        public string Current
        {
            get
            {
                while (current != null && current.IsComplete && queue.Count > 0)
                {
                    TrackEntry next = queue.Dequeue();
                    next.frame = current.frame + 1;
                    current = next;
                }
                return current?.Animation;
            }
        }
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : Behaviour
    {
        public AnimationState state { get; private set; } = new AnimationState();
        public AnimationState AnimationState { get { return state; } }

        public string AnimationName
        {
            get { return state.Current; }
            set { state.SetAnimation(0, value, true); }
        }

        internal override Component CloneFor(GameObject owner)
        {
            var c = (SkeletonAnimation)base.CloneFor(owner);
            c.state = new AnimationState();
            if (state.Current != null) c.state.SetAnimation(0, state.Current, true);
            return c;
        }
    }

    public class SkeletonGraphic : UnityEngine.UI.MaskableGraphic
    {
        public AnimationState AnimationState { get; private set; } = new AnimationState();

        internal override Component CloneFor(GameObject owner)
        {
            var c = (SkeletonGraphic)base.CloneFor(owner);
            c.AnimationState = new AnimationState();
            return c;
        }
    }

    public class WaitForSpineAnimationComplete : CustomYieldInstruction
    {
        readonly TrackEntry track;
        public WaitForSpineAnimationComplete(TrackEntry trackEntry) { track = trackEntry; }
        public override bool keepWaiting { get { return !track.IsComplete; } }
    }
}

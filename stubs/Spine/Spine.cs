// Stand-in for the Spine runtime (Esoteric Software, Spine / Spine.Unity): SkeletonAnimation plays named
// animations on track 0. The skeleton art is not here, so every animation lasts 1 s and raises Complete at
// the end of each loop (a non-looping entry once), so callers waiting on Complete go on.
using UnityEngine;

namespace Spine
{
    public class Animation
    {
        // Public (internal in Spine, whose callers share its assembly): src renames it.
        public string name;
        internal float duration = 1f;

        internal Animation(string name)
        {
            this.name = name;
        }
    }

    public class TrackEntry
    {
        public Animation animation;
        public bool loop;
        internal float trackTime;
    }

    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);

        public event TrackEntryDelegate Complete;

        internal TrackEntry current;

        internal TrackEntry SetAnimation(string animationName, bool loop)
        {
            current = new TrackEntry { animation = new Animation(animationName), loop = loop };
            return current;
        }

        // Only track 0 is played here.
        public TrackEntry GetCurrent(int trackIndex)
        {
            return trackIndex == 0 ? current : null;
        }

        internal void ClearTrack()
        {
            current = null;
        }

        internal void Update(float deltaTime)
        {
            TrackEntry entry = current;
            if (entry == null)
            {
                return;
            }
            float duration = entry.animation.duration;
            float last = entry.trackTime;
            entry.trackTime += deltaTime;
            if (entry.loop)
            {
                // One Complete for each loop end crossed.
                int ends = (int)(entry.trackTime / duration) - (int)(last / duration);
                for (int i = 0; i < ends && current == entry; i++)
                {
                    RaiseComplete(entry);
                }
            }
            else if (last < duration && entry.trackTime >= duration)
            {
                RaiseComplete(entry);
            }
        }

        private void RaiseComplete(TrackEntry entry)
        {
            if (Complete != null)
            {
                Complete(entry);
            }
        }
    }

    public class Skeleton
    {
        // Public (internal in Spine): src sets the alpha directly.
        public float a = 1f;
    }
}

namespace Spine.Unity
{
    public class SkeletonRenderer : MonoBehaviour
    {
        private Spine.Skeleton skeleton;

        public Spine.Skeleton Skeleton
        {
            get
            {
                if (skeleton == null)
                {
                    skeleton = new Spine.Skeleton();
                }
                return skeleton;
            }
        }
    }

    public class SkeletonAnimation : SkeletonRenderer
    {
        public bool loop;

        private Spine.AnimationState state;
        private string animationName;

        public Spine.AnimationState AnimationState
        {
            get
            {
                if (state == null)
                {
                    state = new Spine.AnimationState();
                }
                return state;
            }
        }

        public string AnimationName
        {
            get
            {
                Spine.TrackEntry entry = AnimationState.current;
                return entry == null ? null : entry.animation.name;
            }
            set
            {
                // As Spine: the same name with the same loop setting keeps the running entry.
                if (animationName == value)
                {
                    Spine.TrackEntry entry = AnimationState.current;
                    if (entry != null && entry.loop == loop)
                    {
                        return;
                    }
                }
                animationName = value;
                if (string.IsNullOrEmpty(value))
                {
                    AnimationState.ClearTrack();
                }
                else
                {
                    AnimationState.SetAnimation(value, loop);
                }
            }
        }

        private void Update()
        {
            AnimationState.Update(Time.deltaTime);
        }
    }
}

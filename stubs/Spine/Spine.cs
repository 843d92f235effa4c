// Stand-in for the Spine runtime (Spine, Spine.Unity): SkeletonAnimation plays placeholder
// animations that each last AnimationDuration seconds, raising Start and Complete as Spine does;
// bones and slots are plain records.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class Animation { public string Name; public float Duration; }
    public class TrackEntry
    {
        public Animation Animation;
        public bool Loop;
        public float TrackTime, Delay;
        internal bool started;
        public float AnimationLast { get { return Loop ? TrackTime % AnimationEnd : System.Math.Min(TrackTime, AnimationEnd); } }
        public float AnimationEnd { get { return Animation.Duration; } }
        public override string ToString() { return Animation == null ? "<none>" : Animation.Name; }
    }
    public class Bone { public string name; public float X, Y, Rotation, WorldX, WorldY; }
    public class Attachment { public string Name; }
    public class Slot { public string name; public Attachment attachment; }
    public class Skeleton
    {
        Dictionary<string, Bone> bones = new Dictionary<string, Bone>();
        Dictionary<string, Slot> slots = new Dictionary<string, Slot>();
        /// <summary>
        /// An unknown bone or slot name makes a new blank one here, so these never return null;
        /// real Spine returns null for a name the skeleton lacks.
        /// </summary>
        public Bone FindBone(string name) { Bone b; if (!bones.TryGetValue(name, out b)) bones[name] = b = new Bone { name = name }; return b; }
        public Slot FindSlot(string name) { Slot s; if (!slots.TryGetValue(name, out s)) slots[name] = s = new Slot { name = name }; return s; }
        /// <summary>
        /// Any slot and attachment name is accepted here; real Spine throws when the slot or the
        /// attachment is not found in the skeleton.
        /// </summary>
        public void SetAttachment(string slot, string attachment) { FindSlot(slot).attachment = attachment == null ? null : new Attachment { Name = attachment }; }
        public void SetToSetupPose() { foreach (Bone b in bones.Values) { b.X = b.Y = b.Rotation = 0f; } }
    }

    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry entry);
        public event TrackEntryDelegate Start, Complete;
        public float TimeScale = 1f;
        internal float duration = 1f;
        TrackEntry current;
        Queue<TrackEntry> queued = new Queue<TrackEntry>();

        public TrackEntry SetAnimation(int track, string name, bool loop)
        {
            queued.Clear();
            // Any name plays and lasts the shared duration; real Spine throws for an animation its
            // skeleton data lacks and uses that animation's own length.
            current = new TrackEntry { Animation = new Animation { Name = name, Duration = duration }, Loop = loop };
            return current;
        }
        public TrackEntry AddAnimation(int track, string name, bool loop, float delay)
        {
            TrackEntry e = new TrackEntry { Animation = new Animation { Name = name, Duration = duration }, Loop = loop, Delay = delay };
            if (current == null) current = e; else queued.Enqueue(e);
            return e;
        }
        public TrackEntry GetCurrent(int track) { return current; }
        public void ClearTracks() { current = null; queued.Clear(); }

        internal void Update(float delta)
        {
            TrackEntry e = current;
            if (e == null) return;
            if (!e.started) { e.started = true; if (Start != null) Start(e); if (current != e) return; }
            float before = e.TrackTime;
            e.TrackTime += delta * TimeScale;
            bool completed = e.Loop ? (int)(e.TrackTime / e.AnimationEnd) > (int)(before / e.AnimationEnd) : before < e.AnimationEnd && e.TrackTime >= e.AnimationEnd;
            if (completed && Complete != null) Complete(e);
            // The queued entry's Delay is never used here; it takes over as soon as the entry
            // before it ends, whereas real Spine honours the delay.
            if (current == e && !e.Loop && e.TrackTime >= e.AnimationEnd && queued.Count > 0) current = queued.Dequeue();
        }
        public override string ToString() { return current == null ? "<none>" : current.Animation.Name; }
    }
}

namespace Spine.Unity
{
    public class SpineAnimation : System.Attribute { }
    public class SpineSlot : System.Attribute { }
    public class SpineBone : System.Attribute { }
    public class SpineAttachment : System.Attribute { }

    public interface ISkeletonAnimation { }
    public static class SkeletonExtensions { public static bool IsRenderable(this Attachment a) { return a != null; } }
    public delegate void UpdateBonesDelegate(ISkeletonAnimation animated);

    public class SkeletonAnimation : MonoBehaviour, ISkeletonAnimation
    {
        // How long every placeholder animation lasts, in seconds.
        public static float AnimationDuration = 0.5f;
        // each instance (and each clone) has its own state and skeleton
        [System.NonSerialized] public AnimationState state = new AnimationState();
        [System.NonSerialized] public Skeleton skeleton = new Skeleton();
        public bool loop;
        public float timeScale = 1f;
        [field: System.NonSerialized] public event UpdateBonesDelegate UpdateLocal;
        // the animation set in the inspector, started when the object wakes
        public string _animationName;
        void Awake() { if (!string.IsNullOrEmpty(_animationName)) state.SetAnimation(0, _animationName, loop); }
        public string AnimationName
        {
            get { TrackEntry e = state.GetCurrent(0); return e == null ? null : e.Animation.Name; }
            set { _animationName = value; if (string.IsNullOrEmpty(value)) state.ClearTracks(); else if (value != AnimationName) state.SetAnimation(0, value, loop); }
        }
        public void Update() { Update(Time.deltaTime); }
        public void Update(float delta)
        {
            state.duration = AnimationDuration;
            state.Update(delta * timeScale);
            if (UpdateLocal != null) UpdateLocal(this);
        }
    }
}

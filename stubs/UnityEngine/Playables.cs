// Stand-in for the Unity engine (UnityEngine.Playables): a PlayableDirector without timeline art (duration 0).
namespace UnityEngine.Playables
{
    public enum DirectorWrapMode
    {
        Loop = 1
    }

    public class PlayableDirector : Behaviour
    {
        public bool playOnAwake { get; set; } = true;
        public DirectorWrapMode extrapolationMode { get; set; }
        public double duration { get { return 0.0; } }
        internal bool playing { get; private set; }

        public void Play()
        {
            playing = true;
        }
    }
}

using UnityEngine;
using UnityEngine.Playables;

/// <summary>
/// Owns several timelines, each a PlayableDirector on a child named after it.
/// </summary>
public class TimelineManager : MonoBehaviour
{
    /// <summary>
    /// The director of the timeline switched to last.
    /// </summary>
    public PlayableDirector Director;

    /// <summary>
    /// Plays the timeline on the child named name and makes it the current Director.
    /// </summary>
    public void Switch(string name)
    {
        Transform child = transform.Find(name);
        if (child == null)
        {
            Debug.LogWarning("TimelineManager: no timeline named " + name);
            return;
        }
        Director = child.GetComponent<PlayableDirector>();
        Director.Play();
    }
}

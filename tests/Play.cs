using System.Reflection;
using UnityEngine;
using Xunit;

// One scene at a time: the stand-in engine's scene is shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the host and the Unity editor do for a test: deliver triggers, fill serialized fields.
/// </summary>
static class Play
{
    public static void Enter(GameObject trigger, GameObject other) { trigger.SendMessage("OnTriggerEnter", other.GetComponent<Collider>()); }
    public static void Exit(GameObject trigger, GameObject other) { trigger.SendMessage("OnTriggerExit", other.GetComponent<Collider>()); }

    public static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    public static T Get<T>(object target, string field)
    {
        return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
    }

    public static GameObject At(string name, float x, float z)
    {
        GameObject g = new GameObject(name);
        g.transform.position = new Vector3(x, 0f, z);
        return g;
    }

    /// <summary>An item with DropTask, dropped on the spot.</summary>
    public static GameObject Drop(string name, Transform spot)
    {
        GameObject item = new GameObject(name);
        DropTask drop = item.AddComponent<DropTask>();
        drop.DropPosition = spot;
        drop.Drop();
        return item;
    }

    /// <summary>The sound manager as a scene holds it: its sources and a clip in each clip field, named after it.</summary>
    public static SoundManagerNew SoundManager(bool isDualAudio = false)
    {
        GameObject g = Level.Hidden("SoundManager");
        SoundManagerNew sound = g.AddComponent<SoundManagerNew>();
        sound.isDualAudio = isDualAudio;
        foreach (FieldInfo f in typeof(SoundManagerNew).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
        {
            if (f.FieldType == typeof(AudioSource)) f.SetValue(sound, Level.Child(f.Name, g).AddComponent<AudioSource>());
            if (f.FieldType == typeof(AudioClip)) f.SetValue(sound, new AudioClip { name = f.Name });
        }
        g.SetActive(true);
        return sound;
    }

    public static AudioSource Source(SoundManagerNew sound, string field) { return Get<AudioSource>(sound, field); }
}

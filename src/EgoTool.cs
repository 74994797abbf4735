/*
 * Shared helpers: a clamped music volume that raises On_VolumeChanged only on a real change,
 * prefab copying, child clearing, one-shot audio and tween replay.
 */
using UnityEngine;

public static class EgoTool
{
    public static event System.Action On_VolumeChanged;

    private static float m_musicVolume = 1;

    public static float musicVolume
    {
        get { return m_musicVolume; }
        set
        {
            // Setting 1.5 stores 1, and setting it again while it is 1 raises no event.
            value = Mathf.Clamp01(value);
            if (m_musicVolume == value)
            {
                return;
            }
            m_musicVolume = value;
            if (On_VolumeChanged != null)
            {
                On_VolumeChanged();
            }
        }
    }

    public static GameObject Instance(GameObject prefab, Transform parent)
    {
        GameObject obj = GameObject.Instantiate(prefab);
        obj.transform.parent = parent;
        return obj;
    }

    public static void CleanChildren(Transform parent)
    {
        // Indexing while destroying works because Destroy takes effect only at the end of the
        // frame, so childCount does not change during the loop.
        for (int i = 0; i < parent.childCount; i++)
        {
            GameObject.Destroy(parent.GetChild(i).gameObject);
        }
    }

    public static void PlayAudio(AudioClip clip)
    {
        PlayAudio(clip, 1);
    }

    public static void PlayAudio(AudioClip clip, float volume)
    {
        if (clip == null)
        {
            return;
        }
        AudioSource.PlayClipAtPoint(clip, Vector3.zero, volume);
    }

    public static void ReplayUITweener(UITweener tweener, bool forward, bool reset)
    {
        tweener.Play(forward);
        if (reset)
        {
            tweener.ResetToBeginning();
        }
    }
}

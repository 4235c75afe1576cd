// Stand-in for 2D Toolkit's sprite animator, which isn't part of this repository: named clips
// with a length in seconds, no frames drawn.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteAnimationClip
{
    public string name;
    public float length;
    public bool loop;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    /// <summary>
    /// The first clip is the default one that Play() plays.
    /// </summary>
    public List<tk2dSpriteAnimationClip> Clips = new List<tk2dSpriteAnimationClip>();

    public tk2dSpriteAnimationClip CurrentClip { get; private set; }
    public float ClipTimeSeconds { get; private set; }
    public bool Playing { get; private set; }

    public void Play()
    {
        PlayFrom(Clips[0].name, 0f);
    }

    public void PlayFrom(string name, float clipStartTime)
    {
        CurrentClip = Clips.Find(c => c.name == name);
        ClipTimeSeconds = clipStartTime;
        Playing = CurrentClip != null;
        if (CurrentClip == null)
            Debug.Log("tk2dSpriteAnimator: no clip named " + name);
    }

    public bool IsPlaying(tk2dSpriteAnimationClip clip)
    {
        return Playing && clip != null && clip == CurrentClip;
    }

    /// <summary>
    /// Advances the clip; one that doesn't loop stops at its end.
    /// </summary>
    public void UpdateAnimation(float deltaTime)
    {
        if (!Playing)
            return;

        ClipTimeSeconds += deltaTime;
        if (ClipTimeSeconds >= CurrentClip.length)
        {
            if (CurrentClip.loop)
            {
                ClipTimeSeconds %= CurrentClip.length;
            }
            else
            {
                ClipTimeSeconds = CurrentClip.length;
                Playing = false;
            }
        }
    }

    public virtual void LateUpdate()
    {
        UpdateAnimation(Time.deltaTime);
    }
}

public static class tk2dUITime
{
    /// <summary>
    /// Real time, not scaled.
    /// </summary>
    public static float deltaTime
    {
        get { return Time.unscaledDeltaTime; }
    }
}

/// <summary>
/// Empty: only an interface names it.
/// </summary>
public class tk2dSpriteCollectionData
{
}

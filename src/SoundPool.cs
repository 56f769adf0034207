using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The voice clips of one advisor line, one for each language the game speaks.
/// </summary>
[Serializable]
public class SoundPool
{
    public string name;
    private List<Language> languages = new List<Language>();

    public void SetLanguages(List<Language> languages)
    {
        this.languages = languages;
    }

    /// <summary>
    /// The clip for the language, or for the pool's first language where it has no clip in it: a
    /// blank clip of two seconds.
    /// </summary>
    public AudioClip GetClip(Language language)
    {
        Language spoken = languages.Contains(language) || languages.Count == 0 ? language : languages[0];
        return AudioClip.Create(name + "_" + spoken, 2 * 44100, 1, 44100, false);
    }
}

/// <summary>
/// The advisor's lines waiting to be said, one at a time.
/// </summary>
public class SoundQueue
{
    private readonly AudioSource advisor;
    private readonly List<KeyValuePair<int, AudioClip>> waiting = new List<KeyValuePair<int, AudioClip>>();

    public SoundQueue(AudioSource advisor)
    {
        this.advisor = advisor;
    }

    public void Add(SoundPool pool, Transform source, int priority)
    {
        waiting.Add(new KeyValuePair<int, AudioClip>(priority, pool.GetClip(Session.CurrentLanguage)));
        ManualUpdate();
    }

    /// <summary>
    /// Once the advisor is silent, says the waiting line of the highest priority, the first added
    /// of those.
    /// </summary>
    public void ManualUpdate()
    {
        if (advisor.isPlaying || waiting.Count == 0)
        {
            return;
        }
        KeyValuePair<int, AudioClip> next = waiting.OrderByDescending(line => line.Key).First();
        waiting.Remove(next);
        advisor.PlayOneShot(next.Value);
    }
}

using System;
using System.Collections.Generic;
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
    /// The clip for the language, or for the pool's first language where it has no clip in it.
    /// </summary>
    public AudioClip GetClip(Language language)
    {
        Language spoken = languages.Contains(language) || languages.Count == 0 ? language : languages[0];
        return new AudioClip { name = name + "_" + spoken };
    }
}

/// <summary>
/// The advisor's lines waiting to be said, one at a time.
/// </summary>
public class SoundQueue
{
    private readonly AudioSource advisor;

    public SoundQueue(AudioSource advisor)
    {
        this.advisor = advisor;
    }

    public void Add(SoundPool pool, Transform source, int priority)
    {
        advisor.PlayOneShot(pool.GetClip(Session.CurrentLanguage));
    }
}

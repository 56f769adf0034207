using System;
using UnityEngine;

/// <summary>
/// The versus screen before a match: the two sides' heroes slide in face to face, then the match
/// is loaded.
/// </summary>
public class VersusScreen : Script
{
    private const float AnimationTime = 2;

    public UISprite left;
    public UISprite right;
    private Action play;

    public void SetPlay(Action onPlayed)
    {
        play = onPlayed;
    }

    public void PrepareAnimation()
    {
        MonsterKind hero = TiersSetup.Heroes[GameLogic.Setting("Race", Race.Human)];
        MonsterKind enemy = TiersSetup.Heroes[GameLogic.Setting("EnemyRace", Race.Nature)];
        left.spriteName = PrefabLibrary.GetVersusImage(hero, VersusImageKind.Big).name;
        right.spriteName = PrefabLibrary.GetVersusImage(enemy, VersusImageKind.Big).name;
        Debug.Log("Versus: " + hero + " against " + enemy);
        TweenPosition.Begin(left.gameObject, AnimationTime / 2, new Vector3(-150, 0, 0));
        TweenPosition.Begin(right.gameObject, AnimationTime / 2, new Vector3(150, 0, 0));
        Invoke("Play", AnimationTime);
    }

    void Play()
    {
        play();
    }
}

/*
 * Builds sprite names by joining an enum value's name and a size with an underscore, and sets such
 * a name on an object's UISprite.
 */
using UnityEngine;

/// <summary>
/// Sprite names of the game's things, and setting the sprite shown on an object.
/// </summary>
public static class SdUtils
{
    public static string GetSpriteName(MonsterKind kind, string size)
    {
        return kind + "_" + size;
    }

    public static string GetSpriteName(BuildingKind kind, string size)
    {
        return kind + "_" + size;
    }

    public static string GetSpriteName(ResourceType type, string size)
    {
        return type + "_" + size;
    }

    public static void SetSpriteName(GameObject target, string spriteName)
    {
        // A null object, or one without a UISprite, is left alone without error.
        UISprite sprite = target == null ? null : target.GetComponent<UISprite>();
        if (sprite != null)
        {
            sprite.spriteName = spriteName;
        }
    }

    public static void SetSpriteName(Transform target, string spriteName)
    {
        // A null transform goes on as a null object, so it is skipped too.
        SetSpriteName(target == null ? null : target.gameObject, spriteName);
    }
}

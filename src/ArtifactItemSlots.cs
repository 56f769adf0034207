using UnityEngine;

/// <summary>
/// A slot of the equipment screen that holds one of the player's items.
/// </summary>
public class ArtifactItemSlot : Script
{
}

/// <summary>
/// The slots of the player's items: an item destroyed leaves them, so the player no longer has it.
/// </summary>
public static class ArtifactItemSlots
{
    public static void DestroyArtifact(Artifact artifact)
    {
        Session.GetPlayer().artifacts.Remove(artifact);
        Debug.Log("Artifact destroyed: " + artifact.ArtifactKind);
    }
}

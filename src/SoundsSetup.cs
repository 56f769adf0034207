/*
 * RacePrefabConfig groups seven SoundPool fields for one race, and SetLanguages passes the same
 * language list to each of the seven, so all of them must be assigned. SoundsSetup exposes these
 * per-race groups as a serialized list on a component.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class RacePrefabConfig {
    public Race race;
    public SoundPool ConstructionComplete;
    public SoundPool UpgradeComplete;
    public SoundPool BuildingDestroyed;
    public SoundPool CrystalDepleted;
    public SoundPool WoodDepleted;
    public SoundPool UnderAttack;
    public SoundPool ResearchComplete;

    public void SetLanguages(List<Language> languages) {
        ConstructionComplete.SetLanguages(languages);
        UpgradeComplete.SetLanguages(languages);
        BuildingDestroyed.SetLanguages(languages);
        CrystalDepleted.SetLanguages(languages);
        WoodDepleted.SetLanguages(languages);
        UnderAttack.SetLanguages(languages);
        ResearchComplete.SetLanguages(languages);
    }
}

public class SoundsSetup : MonoBehaviour {
    public List<RacePrefabConfig> Advisor;
}

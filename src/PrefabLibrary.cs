/*
 * Keeps static lookup tables that map enum kinds, texture names and popup types to prefab configs,
 * textures and popups, and serves them through the Get methods. Add runs ClearIfNeeded and then
 * AddRaw, so each Add either replaces the tables or, while
 * Session.ScheduledLoadCurrentGameLevelAction is set, merges into them. AddRaw walks the configs
 * in order: within one config the first entry for a key wins, while a later config overwrites
 * earlier ones on the same key. Getters return null when a key is missing, and most of them log
 * it; Clear and Purge empty different subsets of the tables.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class PrefabLibrary {
    /// <summary>
    /// Keyed by SpellKind; GetSpellPrefabConfig treats an entry whose value is null as missing.
    /// </summary>
    internal static Dictionary<SpellKind, SpellPrefabConfig> spells = new Dictionary<SpellKind, SpellPrefabConfig>();
    internal static Dictionary<BuildingKind, BuildingPrefabConfig> buildings = new Dictionary<BuildingKind, BuildingPrefabConfig>();
    /// <summary>
    /// Indexed by (int)MonsterKind, so every kind stored or looked up must cast below 314 or the
    /// access throws. Clear and Purge loop over this array's length to reset all three monster
    /// arrays together.
    /// </summary>
    static UnitPrefabConfig[] monsters = new UnitPrefabConfig[314];
    /// <summary>
    /// Nothing in the game fills this table; it is only read, and cleared alongside the other two.
    /// </summary>
    static UnitPrefabConfig[] monsters2D = new UnitPrefabConfig[314];
    static UnitPrefabConfig[] monsters3D = new UnitPrefabConfig[314];
    internal static Dictionary<DamageEffect, DamageEffectPrefab> damageEffects = new Dictionary<DamageEffect, DamageEffectPrefab>();
    internal static Dictionary<string, Texture2D> dialogFaces = new Dictionary<string, Texture2D>();
    /// <summary>
    /// Keyed by the concrete runtime type of each popup, as AddRaw stores it.
    /// </summary>
    internal static Dictionary<System.Type, IngamePopup> popups = new Dictionary<System.Type, IngamePopup>();
    internal static Dictionary<MusicTrackKind, MusicConfig> musics = new Dictionary<MusicTrackKind, MusicConfig>();
    /// <summary>
    /// Holds one table per VersusImageKind and is indexed by (int)VersusImageKind; the static
    /// constructor creates both tables.
    /// </summary>
    internal static Dictionary<MonsterKind, MonsterTextureAlternative>[] versusImages;
    /// <summary>
    /// Null until the first AddRaw call; Clear does not reset it.
    /// </summary>
    static List<Texture2D> humanRanks;
    static List<Texture2D> natureRanks;

    #region Check Components
    static void CheckComponent<T>(GameObject go) where T : MonoBehaviour {
    }

    static void CheckNetworkView(GameObject go) {
    }
    #endregion

    /// <summary>
    /// Builds the versus-image dictionaries before any member runs, so AddRaw, Clear, Purge and
    /// GetVersusImage can index them without null checks.
    /// </summary>
    static PrefabLibrary() {
        versusImages = new Dictionary<MonsterKind, MonsterTextureAlternative>[2];
        for (int i = 0; i < versusImages.Length; i++) {
            versusImages[i] = new Dictionary<MonsterKind, MonsterTextureAlternative>();
        }
    }

    /// <summary>
    /// Looks up by texture name, which is the key AddRaw uses for DialogFaces; logs an error and
    /// returns null when the name is absent.
    /// </summary>
    public static Texture2D GetFace(string faceId) {
        if (!dialogFaces.ContainsKey(faceId)) {
            Debug.LogError("Cannot find face " + faceId);
            return null;
        }
        return dialogFaces[faceId];
    }

    /// <summary>
    /// Picks one icon per block of four levels with tier = (level - 1) / 4, so levels 1 to 4 give
    /// tier 0, levels 5 to 8 give tier 1 and level 10 gives tier 2. Level 0 also gives tier 0
    /// because integer division truncates toward zero.
    /// </summary>
    public static Texture2D GetRankIcon(Race race, int level) {
        int tier = (level - 1) / 4;
        switch (race) {
            case Race.Human:
                if (humanRanks == null) {
                    Debug.LogError("No rank icons found for Race:" + race.ToString() + " Level: " + level);
                    return null;
                }
                if (humanRanks.Count == 0) {
                    Debug.LogError("0 rank icons found for Race:" + race.ToString() + " Level: " + level);
                    return null;
                }
                // Levels past the end of the list reuse the last icon: with 3 icons, level 13
                // gives tier 3 and returns index 2.
                if (humanRanks.Count > tier) {
                    return humanRanks[tier];
                }
                return humanRanks[humanRanks.Count - 1];
            case Race.Nature:
                if (natureRanks == null) {
                    Debug.LogError("No rank icons found for Race:" + race.ToString() + " Level: " + level);
                    return null;
                }
                if (natureRanks.Count == 0) {
                    Debug.LogError("0 rank icons found for Race:" + race.ToString() + " Level: " + level);
                    return null;
                }
                if (natureRanks.Count > tier) {
                    return natureRanks[tier];
                }
                return natureRanks[natureRanks.Count - 1];
            default:
                Debug.LogError("Wrong race for rank icon: Race:" + race.ToString() + " Level: " + level);
                return null;
        }
    }
    /// <summary>
    /// Matches the exact runtime type only, so asking with a base type of a stored popup finds
    /// nothing. Pass assert false to get null without a log.
    /// </summary>
    public static IngamePopup GetPopup(System.Type type, bool assert = true) {
        IngamePopup res;
        if (popups.TryGetValue(type, out res)) {
            return res;
        }
        if (assert) {
            Debug.LogError("Cannot find popup from " + popups.Count + ": " + type);
        }
        return null;
    }

    /// <summary>
    /// A key that is present but holds null is handled like a missing key, including the error log
    /// when assert is true.
    /// </summary>
    public static SpellPrefabConfig GetSpellPrefabConfig(SpellKind spellKind, bool assert = true) {
        SpellPrefabConfig res;
        if (spells.TryGetValue(spellKind, out res) && res != null) return res;
        if (assert) {
            Debug.LogError(string.Format("Cannot find spell {0} prefab", spellKind));
        }
        return null;
    }

    public static SpellConfig GetSpellConfig(SpellKind spellKind) {
        return SpellsSetup.GetSpellConfig(spellKind);
    }

    public static BuildingPrefabConfig GetBuildingPrefabConfig(BuildingKind buildingKind) {
        BuildingPrefabConfig res;
        if (buildings.TryGetValue(buildingKind, out res)) {
            return buildings[buildingKind];
        }
        Debug.LogError(string.Format("Cannot find building {0} prefab", buildingKind));
        return null;
    }

    /// <summary>
    /// Tries the tables in order and returns the first hit: monsters2D only when
    /// QualityDetection.Use2DMonsters is on, then monsters, then monsters3D.
    /// </summary>
    internal static UnitPrefabConfig GetMonsterPrefabConfig(MonsterKind monsterKind, bool assert = true) {
        UnitPrefabConfig res;
        if (QualityDetection.Use2DMonsters) {
            res = monsters2D[(int)monsterKind];
            // Uses Unity's object truth test, which is false for null and for destroyed objects,
            // so a destroyed prefab falls through to the next table.
            if (res)
                return res;
        }
        res = monsters[(int)monsterKind];
        if (res)
            return res;
        res = monsters3D[(int)monsterKind];
        if (res)
            return res;

        if (assert) {
            Debug.LogError(string.Format("Cannot find monster {0} prefab", monsterKind));
        }


        return null;
    }

    /// <summary>
    /// Logs a missing effect as a plain message rather than an error, and returns null.
    /// </summary>
    internal static DamageEffectPrefab GetDamageEffectPrefab(DamageEffect damageEffect) {
        DamageEffectPrefab res;
        if (damageEffects.TryGetValue(damageEffect, out res)) return res;
        Debug.Log(string.Format("Cannot find damage effects {0} prefab", damageEffect));
        return null;
    }

    /// <summary>
    /// Replaces the tables with the list's contents. If Session.ScheduledLoadCurrentGameLevelAction
    /// is set, nothing is cleared and the entries merge over the existing ones.
    /// </summary>
    public static void Add(List<PrefabConfig> list) {
        ClearIfNeeded();
        AddRaw(list);
    }

    static void ClearIfNeeded() {
        if (Session.ScheduledLoadCurrentGameLevelAction == null) {
            Clear();
        }
    }

    /// <summary>
    /// Copies every entry of each config into the static tables. The duplicate sets are created
    /// fresh for each config, so duplicates are caught only inside one config; across configs the
    /// later one overwrites by plain assignment.
    /// </summary>
    static void AddRaw(List<PrefabConfig> list) {
        foreach (var pc in list) {
            var seenSpells = new HashSet<SpellKind>();
            foreach (var x in pc.Spells) {
                if (seenSpells.Contains(x.SpellKind)) {
                    Debug.Log("Spell already exists " + x.name + " " + x.SpellKind);
                    continue;
                }
                seenSpells.Add(x.SpellKind);
                spells[x.SpellKind] = x;
                // Gives the spell component a back-reference to its own config. A prefab without a
                // Spell component is still stored, but the missing component is logged as an
                // error.
                var spell = x.GetComponent<Spell>();
                if (spell != null) {
                    spell.prefabConfig = x;
                } else {
                    Debug.LogError("No Spell in " + x);
                }
            }

            var seenBuildings = new HashSet<BuildingKind>();
            foreach (var x in pc.Buildings) {
                if (x == null) {
                    Debug.Log("Null building in " + pc);
                    continue;
                }
                if (seenBuildings.Contains(x.BuildingKind)) {
                    Debug.Log("Building already exists " + x.name + " " + x.BuildingKind + " in " + pc);
                    continue;
                }
                seenBuildings.Add(x.BuildingKind);
                buildings[x.BuildingKind] = x;
                CheckComponent<Building>(x.gameObject);
                CheckComponent<Attackable>(x.gameObject);
                CheckComponent<GraphTraveler>(x.gameObject);
                CheckComponent<HealthBar>(x.gameObject);
                CheckNetworkView(x.gameObject);
            }

            // A duplicate monster kind within one config is logged as an error and the first
            // prefab is kept. Each accepted prefab also goes through CheckMonster, which changes
            // settings on it.
            var seenMonsters = new Dictionary<MonsterKind, UnitPrefabConfig>();
            foreach (var x in pc.Monsters) {
                if (x != null) {
                    if (seenMonsters.ContainsKey(x.MonsterKind)) {
                        Debug.LogError("Duplicated " + x.MonsterKind + " " + x.name + " vs " + seenMonsters[x.MonsterKind]);
                        continue;
                    }
                    seenMonsters.Add(x.MonsterKind, x);
                    monsters[(int)x.MonsterKind] = x;
                    CheckMonster(x);
                } else {
                    Debug.LogError(pc + " No Monster prefab in level + " + Application.loadedLevel);
                }
            }
            var seenMonsters3D = new Dictionary<MonsterKind, UnitPrefabConfig>();
            foreach (var x in pc.Monsters3D) {
                if (x != null) {
                    if (seenMonsters3D.ContainsKey(x.MonsterKind)) {
                        Debug.LogError("Duplicated " + x.MonsterKind + " in 3D " + x.name + " vs " + seenMonsters3D[x.MonsterKind]);
                        continue;
                    }
                    seenMonsters3D.Add(x.MonsterKind, x);
                    monsters3D[(int)x.MonsterKind] = x;
                    CheckMonster(x);
                } else {
                    Debug.LogError(pc + " No Monster prefab in level + " + Application.loadedLevel);
                }
            }

            var seenDamageEffects = new HashSet<DamageEffect>();
            foreach (var x in pc.DamageEffects) {
                if (seenDamageEffects.Contains(x.DamageEffect)) {
                    Debug.Log("Damage effect already exists " + x.name + " " + x.DamageEffect);
                    continue;
                }
                seenDamageEffects.Add(x.DamageEffect);
                damageEffects[x.DamageEffect] = x;
            }

            foreach (var x in pc.MusicTracks) {
                AddMusic(x);
            }

            // Keyed by texture name, so when two faces share a name the last one seen is kept,
            // with no log.
            foreach (Texture2D x in pc.DialogFaces) {
                dialogFaces[x.name] = x;
            }
            // The rank lists are rebuilt for each config, so after AddRaw they hold only the last
            // config's icons, even if that config's list is empty.
            humanRanks = new List<Texture2D>();
            foreach (Texture2D x in pc.HumanRanks) {
                humanRanks.Add(x);
            }
            natureRanks = new List<Texture2D>();
            foreach (Texture2D x in pc.NatureRanks) {
                natureRanks.Add(x);
            }
            foreach (IngamePopup x in pc.Popups) {
                if (x == null) {
                    Debug.LogError("Null popup in " + pc);
                    continue;
                }
                popups[x.GetType()] = x;
            }
            foreach (var x in pc.VersusImages) {
                if (x == null) {
                    Debug.LogError("Null big versus image in " + pc);
                    continue;
                }
                // Big and small images go into separate tables, and a later image for the same
                // monsterKind overwrites the earlier one without a log.
                versusImages[(int)VersusImageKind.Big][x.monsterKind] = x;
            }
            foreach (var x in pc.SmallVersusImages) {
                if (x == null) {
                    Debug.LogError("Null small versus image in " + pc);
                    continue;
                }
                versusImages[(int)VersusImageKind.Small][x.monsterKind] = x;
            }
        }
    }

    /// <summary>
    /// Prepares a monster prefab by disabling its AbstractAI and turning off Animator root motion
    /// on the prefab itself, so objects instantiated from it start with those settings.
    /// </summary>
    public static void CheckMonster(UnitPrefabConfig x) {
        CheckNetworkView(x.gameObject);
        CheckComponent<Monster>(x.gameObject);
        CheckComponent<Attackable>(x.gameObject);
        CheckComponent<GraphTraveler>(x.gameObject);
        CheckComponent<HealthBar>(x.gameObject);
        CheckComponent<MobAnimator>(x.gameObject);
        var ai = x.GetComponent<AbstractAI>();
        if (ai != null) {
            ai.enabled = false;
        }
        var animator = x.GetComponent<Animator>();
        if (animator != null) {
            animator.applyRootMotion = false;
        }
    }
    public static void AddMusic(MusicConfig musicConfig) {
        musics[musicConfig.TrackKind] = musicConfig;
    }


    /// <summary>
    /// True if any of the three monster tables holds the kind, whatever the Use2DMonsters setting
    /// that GetMonsterPrefabConfig checks.
    /// </summary>
    public static bool ContainsMonster(MonsterKind monsterKind) {
        return
            monsters[(int)monsterKind] != null ||
            monsters2D[(int)monsterKind] != null ||
            monsters3D[(int)monsterKind] != null;
    }

    /// <summary>
    /// Empties spells, buildings, all three monster arrays, damage effects, faces, popups and
    /// versus images; musics, humanRanks and natureRanks keep their contents.
    /// </summary>
    public static void Clear() {
        spells.Clear();
        buildings.Clear();
        for (int i = 0; i < monsters.Length; i++) {
            monsters[i] = null;
            monsters2D[i] = null;
            monsters3D[i] = null;
        }
        damageEffects.Clear();
        dialogFaces.Clear();
        popups.Clear();
        foreach (var x in versusImages) {
            x.Clear();
        }
    }

    /// <summary>
    /// Empties only the monster arrays, popups and versus images, and keeps spells, buildings,
    /// damage effects and dialog faces.
    /// </summary>
    public static void Purge() {
        Debug.Log("!!!!!!!!! PrefabLibrary.Purge");
        for (int i = 0; i < monsters.Length; i++) {
            monsters[i] = null;
            monsters2D[i] = null;
            monsters3D[i] = null;
        }
        popups.Clear();
        foreach (var x in versusImages) {
            x.Clear();
        }
    }

    /// <summary>
    /// Returns null without logging when no image of that kind exists; versusKind must cast to 0 or
    /// 1 to index the two tables.
    /// </summary>
    public static MonsterTextureAlternative GetVersusImage(MonsterKind monsterKind, VersusImageKind versusKind) {
        MonsterTextureAlternative res;
        if (versusImages[(int)versusKind].TryGetValue(monsterKind, out res)) {
            return res;
        }
        return null;
    }

    /// <summary>
    /// Clears at most once, then adds plist's configs before pc, so on a shared key pc's entries
    /// win; a null plist skips only its own part.
    /// </summary>
    public static void Add(PrefabConfigList plist, List<PrefabConfig> pc) {
        ClearIfNeeded();
        if (plist != null) {
            AddRaw(plist.PrefabConfigs);
        }
        AddRaw(pc);
    }
}

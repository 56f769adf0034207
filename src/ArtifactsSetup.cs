/*
 * Holds the game's static artifact tables and builds a per-monster drop index from them. SlotCount
 * gives a number for each ArtifactSlot. Artifacts maps each listed ArtifactKind to an
 * ArtifactsConfig with its icon name, race, prices, slot, skill and spell-parameter bonuses,
 * random weight curves and per-monster drop chances. MonsterDrop regroups those drop chances by
 * monster. C# runs the static field initializers in textual order before the static constructor
 * body, so Artifacts is complete when the constructor reads it. The index is built once, so
 * entries added to Artifacts at run time never reach MonsterDrop.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The class declares an explicit static constructor, so the runtime initializes it on the first
/// access to any of its static members. That single pass fills SlotCount and Artifacts and then
/// builds MonsterDrop. If anything in that pass throws, such as a duplicate key in one of the
/// collection initializers, the first access gets a TypeInitializationException. Every later access
/// to the class throws the same exception.
/// </summary>
public static class ArtifactsSetup {
    /// <summary>
    /// Maps each ArtifactSlot to a count: the seven slots from Body to Other2 get 1 each and
    /// ArtifactSlot.None gets 0. Several entries in Artifacts share a slot. For example, Body holds
    /// CeramicArmorPlates, EnergyCapacitorUnit, ArmorOfGraniteMight and RubyNecklace, while
    /// UltimateRuby and the Obsolete catalyst entry use None. Because this is a collection
    /// initializer, listing a slot twice throws ArgumentException during type initialization. A
    /// slot left out is simply absent, and indexing it throws KeyNotFoundException.
    /// </summary>
    public static Dictionary<ArtifactSlot, int> SlotCount = new Dictionary<ArtifactSlot, int> {
    	{ArtifactSlot.Body, 1},
    	{ArtifactSlot.Head, 1},
    	{ArtifactSlot.Legs, 1},
    	{ArtifactSlot.Weapon, 1},
    	{ArtifactSlot.Hand, 1},
    	{ArtifactSlot.Other, 1},
    	{ArtifactSlot.Other2, 1},
    	{ArtifactSlot.None, 0},
    };
    /// <summary>
    /// Forward table keyed by ArtifactKind. The Neutral entries set SellPriceGold 1 and CanSell
    /// false, and all but UltimateRuby add UpgradeCostGold 100 in slot Other. UltimateRuby instead
    /// sets MaxArtifactLevel 1, Session.CollectRubyCallback as OnCollectCallback, and ExpireSeconds
    /// from TimeSpan.FromDays(1), which is 24 × 3600 = 86400. Most Human and Nature entries set
    /// BuyPriceGold and two RandomWeight Curve items, whose first arguments run 3 (Human) or 1
    /// (Nature) to 24, then 25 to int.MaxValue. PlatinumReactionСatalyst and
    /// PlatinumReactionCatalyst read alike but are separate ArtifactKind members, since a repeated
    /// key would throw.
    /// </summary>
    public static Dictionary<ArtifactKind, ArtifactsConfig> Artifacts = new Dictionary<ArtifactKind, ArtifactsConfig> {
        {ArtifactKind.Crown, new ArtifactsConfig {
            Icon = "Crown", Race = Race.Neutral, SellPriceGold = 1f, CanSell = false, UpgradeCostGold = 100, Slot = ArtifactSlot.Other,
            AddSkills = new Dictionary<SkillKind, lfloat>(),
            MonsterDrop = new Dictionary<MonsterKind, lfloat>()
        }},
        {ArtifactKind.DeadlyRuby, new ArtifactsConfig {
            Icon = "DeadlyRuby", Race = Race.Neutral, SellPriceGold = 1f, CanSell = false, UpgradeCostGold = 100, Slot = ArtifactSlot.Other,
            AddSkills = new Dictionary<SkillKind, lfloat>(),
            MonsterDrop = new Dictionary<MonsterKind, lfloat>()
        }},
        {ArtifactKind.Ring, new ArtifactsConfig {
            Icon = "Ring", Race = Race.Neutral, SellPriceGold = 1f, CanSell = false, UpgradeCostGold = 100, Slot = ArtifactSlot.Other,
            AddSkills = new Dictionary<SkillKind, lfloat>(),
            MonsterDrop = new Dictionary<MonsterKind, lfloat>()
        }},
        {ArtifactKind.Ruby, new ArtifactsConfig {
            Icon = "Ruby", Race = Race.Neutral, SellPriceGold = 1f, CanSell = false, UpgradeCostGold = 100, Slot = ArtifactSlot.Other,
            AddSkills = new Dictionary<SkillKind, lfloat>(),
            MonsterDrop = new Dictionary<MonsterKind, lfloat>()
        }},
        {ArtifactKind.RubyRing, new ArtifactsConfig {
            Icon = "RubyRing", Race = Race.Neutral, SellPriceGold = 1f, CanSell = false, UpgradeCostGold = 100, Slot = ArtifactSlot.Other,
            AddSkills = new Dictionary<SkillKind, lfloat>(),
            MonsterDrop = new Dictionary<MonsterKind, lfloat>()
        }},
        {ArtifactKind.UltimateRuby, new ArtifactsConfig {
            Icon = "UltimateRuby", Race = Race.Neutral, SellPriceGold = 1f, CanSell = false, MaxArtifactLevel = 1, Slot = ArtifactSlot.None,
            OnCollectCallback = Session.CollectRubyCallback,
            AddSkills = new Dictionary<SkillKind, lfloat>(),
            MonsterDrop = new Dictionary<MonsterKind, lfloat>(),
            ExpireSeconds = (float)TimeSpan.FromDays(1).TotalSeconds
        }},
        {ArtifactKind.HydraulicServoAmplifier, new ArtifactsConfig {
            Icon = "HydraulicServoAmplifier", Race = Race.Human, CanSell = true, Slot = ArtifactSlot.Legs,
            BuyPriceGold = new lfloat(10000, 10000, 0),
            RandomWeight = new lfloat {
            	new Curve(3, 24, 0.2f, 0.02f),
            	new Curve(25, int.MaxValue, 10f, 0)
            },
            AddSkills = new Dictionary<SkillKind, lfloat> { {SkillKind.Speed, new lfloat(0.2f, 0.2f, 0)}, },
            MonsterDrop = new Dictionary<MonsterKind, lfloat> {
                {MonsterKind.Mastadont, 0.01f},
                {MonsterKind.MastadontBoss, 0.1f}
            }
        }},
        {ArtifactKind.PlatinumReactionСatalyst, new ArtifactsConfig {
            Icon = "PlatinumReactionСatalyst", Obsolete = true, Race = Race.Human, BuyPriceGold = new lfloat(2000, 2000, 0), RandomWeight = new lfloat(), CanSell = true, Slot = ArtifactSlot.None,
            AddSkills = new Dictionary<SkillKind, lfloat>(),
            MonsterDrop = new Dictionary<MonsterKind, lfloat>()
        }},
        {ArtifactKind.PlatinumReactionCatalyst, new ArtifactsConfig {
            Icon = "PlatinumReactionCatalyst", Race = Race.Human, BuyPriceGold = new lfloat(5000, 5000, 0),
            CanSell = true, Slot = ArtifactSlot.Weapon,
            AddSkills = new Dictionary<SkillKind, lfloat> {
                {SkillKind.ShotPerMinute, new lfloat(30, 30, 0)}
            },
            MonsterDrop = new Dictionary<MonsterKind, lfloat> {
                {MonsterKind.Eagle, 0.01f},
                {MonsterKind.EagleBoss, 0.1f}
            }
        }},
        {ArtifactKind.CeramicArmorPlates, new ArtifactsConfig {
            Icon = "CeramicArmorPlates", Race = Race.Human, BuyPriceGold = new lfloat(2500, 2500, 0),
            RandomWeight = new lfloat {
            	new Curve(3, 24, 0.4f, 0.01f),
            	new Curve(25, int.MaxValue, 10f, 0)
            },
            CanSell = true, Slot = ArtifactSlot.Body,
            AddSkills = new Dictionary<SkillKind, lfloat> {
                {SkillKind.Armor, new lfloat(4, 4, 0)},
                {SkillKind.MaxHp, new lfloat(10, 10, 0)}
            },
            MonsterDrop = new Dictionary<MonsterKind, lfloat> {
                {MonsterKind.ElfArcher, 0.01f},
                {MonsterKind.ElfArcherBoss, 0.1f}
            }
        }},
        {ArtifactKind.SteamTurbineAccelerator, new ArtifactsConfig {
            Icon = "SteamTurbineAccelerator", Race = Race.Human, BuyPriceGold = new lfloat(5000, 5000, 0),
            RandomWeight = new lfloat {
            	new Curve(3, 24, 0.4f, 0.01f),
            	new Curve(25, int.MaxValue, 10f, 0)
            },
            CanSell = true, Slot = ArtifactSlot.Weapon,
            SpellParams = new Dictionary<SpellKind, Dictionary<SpellParamKind, lfloat>> {
                {SpellKind.Star, new Dictionary<SpellParamKind, lfloat> {
                    {SpellParamKind.AttackDamage, new lfloat(2, 2, 0)},
                }}
            },
            MonsterDrop = new Dictionary<MonsterKind, lfloat> {
                {MonsterKind.Scorpion, 0.01f},
                {MonsterKind.ScorpionBoss, 0.1f}
            }
        }},
        {ArtifactKind.InfraredScanner, new ArtifactsConfig {
            Icon = "InfraredScanner", Race = Race.Human, BuyPriceGold = new lfloat(2000, 2000, 0),
            RandomWeight = new lfloat {
            	new Curve(3, 24, 0.1f, 0.03f),
            	new Curve(25, int.MaxValue, 10f, 0)
            },
            CanSell = true, Slot = ArtifactSlot.Head,
            AddSkills = new Dictionary<SkillKind, lfloat> {
                {SkillKind.Vision, new lfloat(1, 1, 0)},
            },
            MonsterDrop = new Dictionary<MonsterKind, lfloat> {
                {MonsterKind.Druid, 0.01f}
            }
        }},
        {ArtifactKind.JetPackMagneticNozzle, new ArtifactsConfig {
            Icon = "JetPackMagneticNozzle", Race = Race.Human, BuyPriceGold = new lfloat(7500, 7500, 0),
            RandomWeight = new lfloat {
            	new Curve(3, 24, 0.1f, 0.03f),
            	new Curve(25, int.MaxValue, 10f, 0)
            },
            CanSell = true, Slot = ArtifactSlot.Other,
            SpellParams = new Dictionary<SpellKind, Dictionary<SpellParamKind, lfloat>> {
                {SpellKind.Levitation, new Dictionary<SpellParamKind, lfloat> {
                    {SpellParamKind.Duration, new lfloat(1, 1, 0)},
                }}
            },
            MonsterDrop = new Dictionary<MonsterKind, lfloat> {
                {MonsterKind.Ent, 0.01f},
                {MonsterKind.EntBoss, 0.1f}
            }
        }},
        {ArtifactKind.RotaryFuelPump, new ArtifactsConfig {
            Icon = "RotaryFuelPump", Race = Race.Human, BuyPriceGold = new lfloat(7500, 7500, 0),
            RandomWeight = new lfloat {
            	new Curve(3, 24, 0.1f, 0.03f),
            	new Curve(25, int.MaxValue, 10f, 0)
            },
            CanSell = true, Slot = ArtifactSlot.Other2, AddSkills = new Dictionary<SkillKind, lfloat>(),
            SpellParams = new Dictionary<SpellKind, Dictionary<SpellParamKind, lfloat>> {
                {SpellKind.Levitation, new Dictionary<SpellParamKind, lfloat> {
                    {SpellParamKind.CooldownDelay, new lfloat(-1, -1, 0)},
                }}
            },
            MonsterDrop = new Dictionary<MonsterKind, lfloat> {
                {MonsterKind.Ent, 0.01f},
                {MonsterKind.EntBoss, 0.1f}
            }
        }},
        {ArtifactKind.AuxiliaryGrenadeHolder, new ArtifactsConfig {
            Icon = "AuxiliaryGrenadeHolder", Race = Race.Human, BuyPriceGold = new lfloat(5000, 5000, 0),
            RandomWeight = new lfloat {
            	new Curve(3, 24, 0.2f, 0.02f),
            	new Curve(25, int.MaxValue, 10f, 0)
            },
            CanSell = true, Slot = ArtifactSlot.Weapon,
            SpellParams = new Dictionary<SpellKind, Dictionary<SpellParamKind, lfloat>> {
                {SpellKind.Fireball, new Dictionary<SpellParamKind, lfloat> {
                    {SpellParamKind.CooldownDelay, new lfloat(-1, -1, 0)}
                }}
            },
            MonsterDrop = new Dictionary<MonsterKind, lfloat> {
                {MonsterKind.Druid, 0.01f},
                {MonsterKind.ElfArcher, 0.005f}
            }
        }},
        {ArtifactKind.EnergyCapacitorUnit, new ArtifactsConfig {
            Icon = "EnergyCapacitorUnit", Race = Race.Human, BuyPriceGold = new lfloat(5000, 5000, 0),
            RandomWeight = new lfloat {
            	new Curve(3, 24, 0.4f, 0.01f),
            	new Curve(25, int.MaxValue, 10f, 0)
            },
            CanSell = true, Slot = ArtifactSlot.Body,
            AddSkills = new Dictionary<SkillKind, lfloat> {
                {SkillKind.MaxBullets, new lfloat(1, 1, 0)},
            },
            MonsterDrop = new Dictionary<MonsterKind, lfloat> {
                {MonsterKind.Scorpion, 0.01f},
                {MonsterKind.ScorpionBoss, 0.1f}
            }
        }},
        {ArtifactKind.LiquidAtomizer, new ArtifactsConfig {
            Icon = "LiquidAtomizer", Race = Race.Human, BuyPriceGold = new lfloat(10000, 10000, 0),
            RandomWeight = new lfloat {
            	new Curve(3, 24, 0f, 0.04f),
            	new Curve(25, int.MaxValue, 10f, 0)
            },
            CanSell = true, Slot = ArtifactSlot.Hand,
            SpellParams = new Dictionary<SpellKind, Dictionary<SpellParamKind, lfloat>> {
                {SpellKind.Firebreathing, new Dictionary<SpellParamKind, lfloat> {
                	{SpellParamKind.CooldownDelay, new lfloat(-1, -1, 0)},
                	{SpellParamKind.Duration, new lfloat(1, 1, 0)},
                }}
            },
            MonsterDrop = new Dictionary<MonsterKind, lfloat> {
                {MonsterKind.Dragon, 0.1f}
            }
        }},
        {ArtifactKind.ReactorControlUnit, new ArtifactsConfig {
            Icon = "ReactorControlUnit", Race = Race.Human, BuyPriceGold = new lfloat(2500, 2500, 0),
            RandomWeight = new lfloat {
            	new Curve(3, 24, 0.2f, 0.02f),
            	new Curve(25, int.MaxValue, 10f, 0)
            },
            CanSell = true, Slot = ArtifactSlot.Hand,
            AddSkills = new Dictionary<SkillKind, lfloat> {
                {SkillKind.ReloadSpeed, new lfloat(-0.1f, -0.1f, 0)},
            },
            MonsterDrop = new Dictionary<MonsterKind, lfloat> {
                {MonsterKind.Mastadont, 0.01f},
                {MonsterKind.MastadontBoss, 0.1f}
            }
        }},
        {ArtifactKind.AntennaAmplifier, new ArtifactsConfig {
            Icon = "AntennaAmplifier", Race = Race.Human, BuyPriceGold = new lfloat(2500, 2500, 0),
            RandomWeight = new lfloat {
            	new Curve(3, 24, 0.4f, 0.04f),
            	new Curve(25, int.MaxValue, 10f, 0)
            },
            CanSell = true, Slot = ArtifactSlot.Hand,
            SpellParams = new Dictionary<SpellKind, Dictionary<SpellParamKind, lfloat>> {
                {SpellKind.Storm, new Dictionary<SpellParamKind, lfloat> {
                    {SpellParamKind.AttackRange, new lfloat(1, 1, 0)},
                    {SpellParamKind.CooldownDelay, new lfloat(-1, -1, 0)},
                }}
            },
            MonsterDrop = new Dictionary<MonsterKind, lfloat> {
                {MonsterKind.Dragon, 0.1f}
            }
        }},
        {ArtifactKind.PiezoelectricFuse, new ArtifactsConfig {
            Icon = "PiezoelectricFuse", Race = Race.Human, BuyPriceGold = new lfloat(10000, 10000, 0),
            RandomWeight = new lfloat {
            	new Curve(3, 24, 0.4f, 0.04f),
            	new Curve(25, int.MaxValue, 10f, 0)
            },
            CanSell = true, Slot = ArtifactSlot.Other,
            SpellParams = new Dictionary<SpellKind, Dictionary<SpellParamKind, lfloat>> {
                {SpellKind.Bomb, new Dictionary<SpellParamKind, lfloat> {
                    {SpellParamKind.AttackDamage, new lfloat(500, 500, 0)},
                }}
            },
            MonsterDrop = new Dictionary<MonsterKind, lfloat> {
                {MonsterKind.Dragon, 0.1f}
            }
        }},
        {ArtifactKind.TiaraOfMorningDawn, new ArtifactsConfig {
            Icon = "TiaraOfMorningDawn", Race = Race.Nature, BuyPriceGold = new lfloat(2500, 2500, 0),
            RandomWeight = new lfloat {
            	new Curve(1, 24, 0.1f, 0.03f),
            	new Curve(25, int.MaxValue, 10f, 0)
            },
            CanSell = true, Slot = ArtifactSlot.Head,
            AddSkills = new Dictionary<SkillKind, lfloat> {
				{SkillKind.Vision, new lfloat(1, 1, 0)},
			},
            MonsterDrop = new Dictionary<MonsterKind, lfloat> {
                {MonsterKind.Cannon, 0.01f},
                {MonsterKind.CannonBoss, 0.1f}
            }
        }},
        {ArtifactKind.WisdomCrownOfTheAncients, new ArtifactsConfig {
            Icon = "WisdomCrownOfTheAncients", Race = Race.Nature, BuyPriceGold = new lfloat(3000, 3000, 0),
            RandomWeight = new lfloat {
            	new Curve(1, 24, 0, 0.04f),
            	new Curve(25, int.MaxValue, 10f, 0)
            },
            CanSell = true, Slot = ArtifactSlot.Head,
            AddSkills = new Dictionary<SkillKind, lfloat> {
				{SkillKind.Wisdom, new lfloat(0.05f, 0.05f, 0)},
			},
            MonsterDrop = new Dictionary<MonsterKind, lfloat> {
                {MonsterKind.Airship, 0.1f}
            }
        }},
        {ArtifactKind.ArmorOfGraniteMight, new ArtifactsConfig {
            Icon = "ArmorOfGraniteMight", Race = Race.Nature, BuyPriceGold = new lfloat(5000, 5000, 0),
            RandomWeight = new lfloat {
            	new Curve(1, 24, 0.1f, 0.03f),
            	new Curve(25, int.MaxValue, 10f, 0)
            },
            CanSell = true, Slot = ArtifactSlot.Body,
            AddSkills = new Dictionary<SkillKind, lfloat> {
                {SkillKind.Armor, new lfloat(4, 4, 0)}
            },
            MonsterDrop = new Dictionary<MonsterKind, lfloat> {
                {MonsterKind.SteamTank, 0.01f},
                {MonsterKind.SteamTankBoss, 0.1f},
            }
        }},
        {ArtifactKind.RubyNecklace, new ArtifactsConfig {
            Icon = "RubyNecklace", Race = Race.Nature, BuyPriceGold = new lfloat(2500, 2500, 0),
            RandomWeight = new lfloat {
            	new Curve(1, 24, 0.2f, 0.02f),
            	new Curve(25, int.MaxValue, 10f, 0)
            },
            CanSell = true, Slot = ArtifactSlot.Body,
            AddSkills = new Dictionary<SkillKind, lfloat> {
                {SkillKind.Luck, new lfloat(0.1f, 0.1f, 0)}
            },
            MonsterDrop = new Dictionary<MonsterKind, lfloat> {
                {MonsterKind.SawMachine, 0.01f},
                {MonsterKind.SawMachineBoss, 0.1f},
            }
        }},
        {ArtifactKind.RunedChapletOfStrength, new ArtifactsConfig {
            Icon = "RunedChapletOfStrength", Race = Race.Nature, BuyPriceGold = new lfloat(2500, 2500, 0),
            RandomWeight = new lfloat {
            	new Curve(1, 24, 0.4f, 0.01f),
            	new Curve(25, int.MaxValue, 10f, 0)
            },
            CanSell = true, Slot = ArtifactSlot.Hand,
            AddSkills = new Dictionary<SkillKind, lfloat> {
                {SkillKind.MaxHp, new lfloat(100, 100, 0)}
            },
            MonsterDrop = new Dictionary<MonsterKind, lfloat> {
                {MonsterKind.Hammer, 0.01f},
                {MonsterKind.HammerBoss, 0.1f},
            }
        }},
        {ArtifactKind.RunedChapletOfConcentration, new ArtifactsConfig {
            Icon = "RunedChapletOfConcentration", Race = Race.Nature, BuyPriceGold = new lfloat(3000, 3000, 0),
            RandomWeight = new lfloat {
            	new Curve(1, 24, 0.4f, 0.01f),
            	new Curve(25, int.MaxValue, 10f, 0)
            },
            CanSell = true, Slot = ArtifactSlot.Hand,
            AddSkills = new Dictionary<SkillKind, lfloat> {
                {SkillKind.EnergyRegenSpeed, new lfloat(1, 1, 0)}
            },
            MonsterDrop = new Dictionary<MonsterKind, lfloat> {
                {MonsterKind.RevoGirl, 0.01f},
            }
        }},
        {ArtifactKind.RunedChapletOfEndurance, new ArtifactsConfig {
            Icon = "RunedChapletOfEndurance", Race = Race.Nature, BuyPriceGold = new lfloat(6000, 6000, 0),
            RandomWeight = new lfloat {
            	new Curve(1, 24, 0.2f, 0.02f),
            	new Curve(25, int.MaxValue, 10f, 0)
            },
            CanSell = true, Slot = ArtifactSlot.Hand,
            AddSkills = new Dictionary<SkillKind, lfloat> {
                {SkillKind.MaxEnergy, new lfloat(5, 5, 0)}
            },
            MonsterDrop = new Dictionary<MonsterKind, lfloat> {
                {MonsterKind.SteamoCopter, 0.01f},
                {MonsterKind.SteamoCopterBoss, 0.1f},
            }
        }},
        {ArtifactKind.RunedBraceletOfTheAncients, new ArtifactsConfig {
            Icon = "RunedBraceletOfTheAncients", Race = Race.Nature, BuyPriceGold = new lfloat(2500, 2500, 0),
            RandomWeight = new lfloat {
            	new Curve(1, 24, 0.4f, 0.01f),
            	new Curve(25, int.MaxValue, 10f, 0)
            },
            CanSell = true, Slot = ArtifactSlot.Other,
            SpellParams = new Dictionary<SpellKind, Dictionary<SpellParamKind, lfloat>> {
                {SpellKind.LightningBall, new Dictionary<SpellParamKind, lfloat> {
                    {SpellParamKind.AttackDamage, new lfloat(2, 2, 0)}
                }}
            },
            MonsterDrop = new Dictionary<MonsterKind, lfloat> {
                {MonsterKind.SawMachineBoss, 0.1f},
                {MonsterKind.SteamHero, 0.05f}
            }
        }},
        {ArtifactKind.StaffOfTheWindfallWrath, new ArtifactsConfig {
            Icon = "StaffOfTheWindfallWrath", Race = Race.Nature, BuyPriceGold = new lfloat(1000, 1000, 0),
            RandomWeight = new lfloat {
            	new Curve(1, 24, 0.4f, 0.01f),
            	new Curve(25, int.MaxValue, 10f, 0)
            },
            CanSell = true, Slot = ArtifactSlot.Weapon,
            SpellParams = new Dictionary<SpellKind, Dictionary<SpellParamKind, lfloat>> {
                {SpellKind.Hurricane, new Dictionary<SpellParamKind, lfloat> {
                    {SpellParamKind.AttackDamage, new lfloat(10, 10, 0)}
                }}
            },
            MonsterDrop = new Dictionary<MonsterKind, lfloat> {
                {MonsterKind.RevoGirl, 0.01f},
            }
        }},
        {ArtifactKind.RingOfTheHowlingWinds, new ArtifactsConfig {
            Icon = "RingOfTheHowlingWinds", Race = Race.Nature, BuyPriceGold = new lfloat(1500, 1500, 0),
            RandomWeight = new lfloat {
            	new Curve(1, 24, 0.2f, 0.02f),
            	new Curve(25, int.MaxValue, 10f, 0)
            },
            CanSell = true, Slot = ArtifactSlot.Other2,
            SpellParams = new Dictionary<SpellKind, Dictionary<SpellParamKind, lfloat>> {
                {SpellKind.Tornado, new Dictionary<SpellParamKind, lfloat> {
                    {SpellParamKind.Duration,      new lfloat(1, 1, 0)},
                    {SpellParamKind.CooldownDelay, new lfloat(-1, -1, 0)}
                }}
            },
            MonsterDrop = new Dictionary<MonsterKind, lfloat> {
                {MonsterKind.SteamoCopter, 0.01f},
                {MonsterKind.SteamoCopterBoss, 0.1f},
            }
        }},
        {ArtifactKind.RingOfTheThunderclash, new ArtifactsConfig {
            Icon = "RingOfTheThunderclash", Race = Race.Nature, BuyPriceGold = new lfloat(2500, 2500, 0),
            RandomWeight = new lfloat {
            	new Curve(1, 24, 0.2f, 0.02f),
            	new Curve(25, int.MaxValue, 10f, 0)
            },
            CanSell = true, Slot = ArtifactSlot.Other,
            SpellParams = new Dictionary<SpellKind, Dictionary<SpellParamKind, lfloat>> {
                {SpellKind.Thunderbolt, new Dictionary<SpellParamKind, lfloat> {
                    {SpellParamKind.Special1, new lfloat(1, 1, 0)}
                }}
            },
            MonsterDrop = new Dictionary<MonsterKind, lfloat> {
                {MonsterKind.SawMachine, 0.01f},
                {MonsterKind.SawMachineBoss, 0.1f},
            }
        }},
        {ArtifactKind.StaffOfTheIcyCliffs, new ArtifactsConfig {
            Icon = "StaffOfTheIcyCliffs", Race = Race.Nature, BuyPriceGold = new lfloat(1500, 1500, 0),
            RandomWeight = new lfloat {
            	new Curve(1, 24, 0.2f, 0.02f),
            	new Curve(25, int.MaxValue, 10f, 0)
            },
            CanSell = true, Slot = ArtifactSlot.Weapon,
            SpellParams = new Dictionary<SpellKind, Dictionary<SpellParamKind, lfloat>> {
                {SpellKind.Freeze, new Dictionary<SpellParamKind, lfloat> {
                    {SpellParamKind.AttackDamage, new lfloat(5, 5, 0)}
                }}
            },
            MonsterDrop = new Dictionary<MonsterKind, lfloat> {
                {MonsterKind.SteamoCopter, 0.01f},
                {MonsterKind.SteamoCopterBoss, 0.1f}
            }
        }},
        {ArtifactKind.RingOfTheBlizzardHeights, new ArtifactsConfig {
            Icon = "RingOfTheBlizzardHeights", Race = Race.Nature, BuyPriceGold = new lfloat(3500, 3500, 0),
            RandomWeight = new lfloat {
            	new Curve(1, 24, 0.1f, 0.03f),
            	new Curve(25, int.MaxValue, 10f, 0)
            },
            CanSell = true, Slot = ArtifactSlot.Other2,
            SpellParams = new Dictionary<SpellKind, Dictionary<SpellParamKind, lfloat>> {
                {SpellKind.Freeze, new Dictionary<SpellParamKind, lfloat> {
                    {SpellParamKind.Duration, new lfloat(1, 1, 0)},
                    {SpellParamKind.CooldownDelay, new lfloat(-1, -1, 0)},
                }}
            },
            MonsterDrop = new Dictionary<MonsterKind, lfloat> {
                {MonsterKind.SteamTank, 0.01f},
                {MonsterKind.SteamTankBoss, 0.1f},
            }
        }},
        {ArtifactKind.RingOfTheShatteringDepths, new ArtifactsConfig {
            Icon = "RingOfTheShatteringDepths", Race = Race.Nature, BuyPriceGold = new lfloat(7500, 7500, 0),
            RandomWeight = new lfloat {
            	new Curve(1, 24, 0.1f, 0.03f),
            	new Curve(25, int.MaxValue, 10f, 0)
            },
            CanSell = true, Slot = ArtifactSlot.Other,
            SpellParams = new Dictionary<SpellKind, Dictionary<SpellParamKind, lfloat>> {
                {SpellKind.Boom, new Dictionary<SpellParamKind, lfloat> {
                    {SpellParamKind.AttackDamage, new lfloat(5, 5, 0)}
                }}
            },
            MonsterDrop = new Dictionary<MonsterKind, lfloat> {
                {MonsterKind.Cannon, 0.01f},
                {MonsterKind.CannonBoss, 0.1f},
            }
        }},
        {ArtifactKind.RingOfTheFallenWelkin, new ArtifactsConfig {
            Icon = "RingOfTheFallenWelkin", Race = Race.Nature, BuyPriceGold = new lfloat(10000, 10000, 0),
            RandomWeight = new lfloat {
            	new Curve(1, 24, 0, 0.04f),
            	new Curve(25, int.MaxValue, 10f, 0)
            },
            CanSell = true, Slot = ArtifactSlot.Other2,
            SpellParams = new Dictionary<SpellKind, Dictionary<SpellParamKind, lfloat>> {
                {SpellKind.Tsunami, new Dictionary<SpellParamKind, lfloat> {
                    {SpellParamKind.AttackDamage, new lfloat(50, 50, 0)},
                    {SpellParamKind.Duration, new lfloat(1, 1, 0)}
                }}
            },
            MonsterDrop = new Dictionary<MonsterKind, lfloat> {
                {MonsterKind.Airship, 0.1f},
            }
        }},
        {ArtifactKind.BootsOfBlisteringSpeed, new ArtifactsConfig {
            Icon = "BootsOfBlisteringSpeed", Race = Race.Nature, CanSell = true, Slot = ArtifactSlot.Legs,
            BuyPriceGold = new lfloat(5000, 5000, 0),
            RandomWeight = new lfloat {
            	new Curve(1, 24, 0.2f, 0.02f),
            	new Curve(25, int.MaxValue, 10f, 0)
            },
            AddSkills = new Dictionary<SkillKind, lfloat> { {SkillKind.Speed, new lfloat(0.2f, 0.2f, 0)}, },
            MonsterDrop = new Dictionary<MonsterKind, lfloat> {
                {MonsterKind.SawMachine, 0.01f},
                {MonsterKind.SawMachineBoss, 0.1f},
            }
        }},
    };

    /// <summary>
    /// Reverse index from each monster to the artifacts it can drop, filled only by the static
    /// constructor. Traced from the table: Mastadont maps to HydraulicServoAmplifier and
    /// ReactorControlUnit at 0.01 each, and MastadontBoss maps to the same two at 0.1. Dragon maps
    /// to LiquidAtomizer, AntennaAmplifier and PiezoelectricFuse at 0.1 each. A monster named in no
    /// entry's MonsterDrop gets no key at all. Callers must therefore probe with ContainsKey or
    /// TryGetValue, because the indexer would throw KeyNotFoundException.
    /// </summary>
    public static Dictionary<MonsterKind, ArtifactsDropConfig> MonsterDrop;

    /// <summary>
    /// Runs once, after every static field initializer above, so SlotCount and Artifacts are
    /// complete by this point. It makes a single pass over Artifacts that checks each entry's Race
    /// and copies each drop chance into MonsterDrop under that monster's key. Nothing else in the
    /// class writes MonsterDrop, so the index matches Artifacts as its initializer left it. Adding
    /// an entry or a drop chance to Artifacts at run time does not update the index.
    /// </summary>
    static ArtifactsSetup() {
        // Assigned here, not in a field initializer, so the index is empty when the loops below
        // begin. The ContainsKey test relies on that: each monster key is created once, at its
        // first drop pair, and later pairs for the same monster find the existing config.
        MonsterDrop = new Dictionary<MonsterKind, ArtifactsDropConfig>();
        // Enumerates each KeyValuePair of ArtifactKind and ArtifactsConfig. The body reads
        // artifact.Value.Race and artifact.Value.MonsterDrop, so a null config value would throw
        // NullReferenceException here and fail type initialization. Entries with an empty
        // MonsterDrop pass through without touching the index, for example the six Neutral ones
        // and the Obsolete catalyst.
        foreach (var artifact in Artifacts) {
            // Every entry in the table sets Race to Neutral, Human or Nature, so this check passes
            // for all of them. It reports any entry whose Race equals Race.None. The check is
            // diagnostic only: it neither throws nor skips the artifact, so that artifact's drops
            // are still indexed below.
            if (artifact.Value.Race == Race.None) {
                // Unity's Debug.LogError writes an error to the console and returns. Concatenating
                // artifact.Key appends the enum member's name, for example "No Race for artifact
                // Crown".
                Debug.LogError("No Race for artifact " + artifact.Key);
            }
            // Walks this artifact's own drop map of monster to chance. Each Value is an lfloat,
            // yet the table writes plain float literals such as 0.01f, so it compiles only through
            // an implicit conversion from float to lfloat. If an entry's MonsterDrop were null,
            // this foreach would throw and the whole type initialization would fail. Every entry
            // in the table sets it, if only to an empty dictionary.
            foreach (var monsterDrop in artifact.Value.MonsterDrop) {
                // Creates a monster's drop config lazily, at the first artifact that names that
                // monster. For example, ElfArcher is named by CeramicArmorPlates at 0.01 and by
                // AuxiliaryGrenadeHolder at 0.005. Whichever of the two is enumerated first
                // creates the config, and the other adds to it. A monster named by only one
                // artifact ends up with a single-pair config, as with Eagle and EagleBoss under
                // PlatinumReactionCatalyst.
                if (!MonsterDrop.ContainsKey(monsterDrop.Key)) {
                    // ArtifactsDropConfig is built with its parameterless constructor. The Add
                    // call below is what fills it from this table.
                    MonsterDrop.Add(monsterDrop.Key, new ArtifactsDropConfig());
                }
                // Records this artifact's chance under this monster. Artifacts keys are unique,
                // and so are the keys of each artifact's MonsterDrop, so each monster and artifact
                // pair reaches this Add exactly once. Worked case: SawMachineBoss collects
                // RubyNecklace, RunedBraceletOfTheAncients, RingOfTheThunderclash and
                // BootsOfBlisteringSpeed, each at 0.1. SawMachine collects RubyNecklace,
                // RingOfTheThunderclash and BootsOfBlisteringSpeed, each at 0.01.
                MonsterDrop[monsterDrop.Key].Add(artifact.Key, monsterDrop.Value);
            }
        }
    }
}

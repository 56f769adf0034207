/*
 * Holds the static table of building definitions for every race and answers lookups against it. A
 * static constructor indexes the list twice: first by BuildingKind into a config dictionary, then
 * per race by BuildingRole. This lets callers go from a race and role to a concrete kind, and from
 * a kind to its config. Per-level configs are built on demand with BuildingConfig.MakeLevel and
 * cached by session difficulty, kind and level. The lookup maps are filled once when the class is
 * first used, and only the level cache grows afterwards.
 */
using System.Collections.Generic;
using System;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Being static, the constructor runs once on first access. Any exception it throws leaves the type
/// unusable for the rest of the run: a repeated kind, a repeated role within one race, or an enum
/// value with no config.
/// </summary>
internal static class BuildingsSetup
{
	/// <summary>
	/// Lazy cache for GetBuildingLevelConfig, keyed difficulty, then kind, then level. Entries are
	/// never removed, so each combination is built once and the same BuildingLevelConfig instance
	/// is handed to every later caller.
	/// </summary>
	private static readonly Dictionary<DifficultyLevel, Dictionary<BuildingKind, Dictionary<int, BuildingLevelConfig>>> BuildingLevels
		= new Dictionary<DifficultyLevel, Dictionary<BuildingKind, Dictionary<int, BuildingLevelConfig>>>();

	/// <summary>
	/// Source data for both lookup dictionaries, filled in the static constructor with
	/// Dictionary.Add, which throws on a repeated key. So each BuildingKind may appear only once,
	/// and within one UnitConfig.Race each BuildingRole may appear only once. Every non-None
	/// BuildingKind value also needs an entry here, because the constructor asks for a config for
	/// each of them.
	/// </summary>
	private static readonly List<BuildingConfig> BuildingList = new List<BuildingConfig>
	{
		new BuildingConfig
		{
			// The race used for role lookups comes from UnitConfig.Race, not from the kind. That
			// race together with BuildingRole decides what GetBuildingKind returns, e.g.
			// Race.Human with BuildingRole.Main resolves to HumanMain.
			BuildingKind = BuildingKind.HumanMain,
			BuildingRole = BuildingRole.Main,
			UnitConfig = new UnitConfig
			{
				Race = Race.Human,
				MaxHP = new lfloat(2500, 3100),
				MaxHpKoef = 0.00000001f,
				AutoHealDelay = 5,
				AutoHealSpeed = new lfloat(5, 2.5f),
				HealthBarOffset = new Vector3(0, 4, -5),
				HealthBarSizeScale = 2,
				Category = UnitCategory.Ground | UnitCategory.Building | UnitCategory.MainBuilding,
				HalfWidth = 1.6f,
				Speed = 0,
				VisionRange = 10,
				Armor = 20,
			},

			Zoffset = 0,
			AllowInverseForRightPlayer = true,

			Reqs = new Requirements(),

			ConstructionTime = 2,
			UpgradeTime = new lfloat
			{
				new Curve(1, 1, 0, 0),
				new Curve(2, 2, 10, 0),
				new Curve(3, 3, 15, 0),
				new Curve(4, 4, 20, 0)
			},

			MaxLevel = 4,
			ResourceGenerationSpeed = new GameResourcesLevel
			{
				{ResourceType.Wood, new lfloat(100, 0)},
			},
			ConstructionCost = new GameResources(1001, 1002, 0, 0),
			UpgradeIngameCost = new GameResourcesLevel
			{
				{
					ResourceType.Wood, new lfloat
					{
						new Curve(1, 1, 0, 0),
						new Curve(2, 2, 150, 0),
						new Curve(3, 3, 200, 0),
						new Curve(4, 4, 200, 0)
					}
				},
				{
					ResourceType.Crystal, new lfloat
					{
						new Curve(1, 1, 0, 0),
						new Curve(2, 2, 100, 0),
						new Curve(3, 3, 200, 0),
						new Curve(4, 4, 300, 0)
					}
				}
			}
		},

		new BuildingConfig
		{
			BuildingKind = BuildingKind.Lumbermill,
			BuildingRole = BuildingRole.WoodGenerator,
			Zoffset = 2,
			MaxLevel = 10,

			UnitConfig = new UnitConfig
			{
				Race = Race.Human,
				MaxHP = new lfloat(3000, 250),
				MaxHpKoef = 0.00000001f,
				AutoHealSpeed = new lfloat(30, 2.5f),
				AutoHealDelay = 5,
				HealthBarOffset = new Vector3(0, 3, 0),
				HealthBarSizeScale = 1.5f,
				HalfWidth = 1.5f,
				Category = UnitCategory.HumanBuilding,
				Speed = 0,
				VisionRange = 8,
				Armor = 20,
			},

			ConstructionTime = 25,
			UpgradeTime = 6,

			Reqs = new Requirements(),

			ResourceGenerationSpeed = new GameResourcesLevel
			{
				{ResourceType.Wood, new lfloat(100, 100)},
			},
			ConstructionCost = new GameResources(100, 0, 0, 0),
			UpgradeIngameCost = new GameResourcesLevel
			{
				{ResourceType.Wood, 80},
				{ResourceType.Crystal, 0},
			}
		},

		new BuildingConfig
		{
			BuildingKind = BuildingKind.CrystalMine,
			BuildingRole = BuildingRole.CrystalGenerator,
			Zoffset = 2,
			MaxLevel = 3,

			UnitConfig = new UnitConfig
			{
				Race = Race.Human,
				MaxHP = new lfloat(2500, 1250),
				MaxHpKoef = 0.00000001f,
				AutoHealSpeed = new lfloat(25, 12.5f),
				AutoHealDelay = 5,
				HealthBarOffset = new Vector3(0, 3, 0),
				HealthBarSizeScale = 1.5f,
				HalfWidth = 1.5f,
				Category = UnitCategory.HumanBuilding,
				Speed = 0,
				VisionRange = 8,
				Armor = 40,
			},

			ConstructionTime = 25,
			UpgradeTime = 6,

			Reqs = new Requirements
			{
				new AnyRequirements(new Requirements
				{
					new MonsterRequirement(MonsterKind.SteamoCopter, 1),
					new MonsterRequirement(MonsterKind.SawMachine, 1),
					new SpellRequirement(SpellKind.Grenade, 1),
					new SpellRequirement(SpellKind.SmokeGrenade, 1),
				})
			},

			ResourceGenerationSpeed = new GameResourcesLevel
			{
				{ResourceType.Crystal, new lfloat(150, 150)},
			},
			ConstructionCost = new GameResources(200, 0, 0, 0),
			UpgradeIngameCost = new GameResourcesLevel
			{
				{ResourceType.Wood, 200},
				{ResourceType.Crystal, 0},

			}
		},

		new BuildingConfig
		{
			BuildingKind = BuildingKind.Boiler,
			BuildingRole = BuildingRole.DefenseTower,
			Zoffset = 2,
			MaxLevel = 5,
			UnitConfig = new UnitConfig
			{
				Race = Race.Human,
				MaxHP = new lfloat(2000, 1000),
				MaxHpKoef = 0.00000001f,
				AutoHealSpeed = new lfloat(20, 5),
				AutoHealDelay = 5,
				HealthBarOffset = new Vector3(0, 3, 0),
				HealthBarSizeScale = 1.5f,
				HalfWidth = 1.35f,
				Category = UnitCategory.HumanBuilding,
				Speed = 0,
				Armor = 20,
				VisionRange = 8,
			},
			ConstructionTime = 25,
			UpgradeTime = 15,

			Reqs = new Requirements(),

			ConstructionCost = new GameResources(250, 0, 0, 0),
			UpgradeIngameCost = new GameResourcesLevel
			{
				{ResourceType.Wood, 250},
				{ResourceType.Crystal, new lfloat()},
			},
			SpellConfig = new List<SpellConfig>
			{
				new SpellConfig//Steam
				{
					// Same values as the WaveOfSteam entry of PrismaticTower, but a separate
					// object, so an edit here must be repeated there to keep the two towers alike.
					// AttackDamage is 0, and the damage numbers are set in the splash fields
					// below.
					SpellKind = SpellKind.WaveOfSteam,
					SpellRange = SpellRange.Ranged,
					ShowInUI = false,
					CanCancelCast = false,
					CanWalkAndCast = false,
					Kind = SpellTarget.OnEnemy,
					IncludeCategory = new List<UnitCategory> {UnitCategory.Ground, UnitCategory.Flying},
					ColldownGroup = SpellCooldownGroup.Steam,
					DamageEffects = DamageEffect.Blood, 
					DefaultAttack = false,
					MaxFireAngle = 360,
					Duration = 0.5f,
					CastTime = 0.1f,
					CooldownDelay = 2,
					AttackRange = new lfloat(8, 1),  
					AttackDamage = 0,  
					SplashAttackRadius = 8,
					SplashAttackDamage = new lfloat(250, 250),
					MinSplashDamage = 100,
					SplashMaxMonsterCount = 5,
					GlobalCooldown = 0.5f,
				}
			}
		},

		new BuildingConfig
		{
			BuildingKind = BuildingKind.Bastion,
			BuildingRole = BuildingRole.RallyPoint,
			Zoffset = 2,
			AllowInverseForRightPlayer = true,
			MaxLevel = 5,
			UnitConfig = new UnitConfig
			{
				Race = Race.Human,
				MaxHP = new lfloat(2000, 2000),
				MaxHpKoef = 0.00000001f,
				AutoHealSpeed = new lfloat(12.5f, 12.5f),
				AutoHealDelay = 5,
				HealthBarOffset = new Vector3(0, 3, 0),
				HealthBarSizeScale = 1.5f,
				HalfWidth = 1.5f,
				Category = UnitCategory.HumanBuilding,
				VisionRange = 8,
				Armor = 30,
			},

			ConstructionTime = 25,

			ConstructionCost = new GameResources(200, 0, 0, 0),

			Reqs = new Requirements(),

			UpgradeIngameCost = new GameResourcesLevel
			{
				{ResourceType.Wood, 200},
				{ResourceType.Crystal, 0},
			}
		},
		
		new BuildingConfig //NatureMain
		{
			BuildingKind = BuildingKind.NatureMain,
			BuildingRole = BuildingRole.Main,
			UnitConfig = new UnitConfig
			{
				Race = Race.Nature,
				MaxHP = new lfloat(5000, 2500),
				MaxHpKoef = 0.00000001f,
				AutoHealDelay = 5,
				AutoHealSpeed = new lfloat(5, 2.5f),
				HealthBarOffset = new Vector3(0, 4, -5),
				HealthBarSizeScale = 2,
				Category = UnitCategory.Ground | UnitCategory.Building | UnitCategory.MainBuilding,
				HalfWidth = 1.5f,
				Speed = 0,
				VisionRange = 10,
				Armor = 20,
			},

			Zoffset = 0,

			AllowInverseForRightPlayer = true,

			Reqs = new Requirements(),

			ConstructionTime = 2,
			UpgradeTime = new lfloat
			{
				new Curve(1, 1, 0, 0),
				new Curve(2, 2, 10, 0),
				new Curve(3, 3, 15, 0),
				new Curve(4, 4, 20, 0)
			},

			MaxLevel = 4,
			ResourceGenerationSpeed = new GameResourcesLevel
			{
				{ResourceType.Wood, new lfloat(100, 0)},
			},
			ConstructionCost = new GameResources(1001, 1002, 0, 0),
			UpgradeIngameCost = new GameResourcesLevel
			{
				{ResourceType.Wood, new lfloat
					{
						new Curve(1, 1, 0, 0),
						new Curve(2, 2, 150, 0),
						new Curve(3, 3, 200, 0),
						new Curve(4, 4, 200, 0)
					}
				},
				{ResourceType.Crystal, new lfloat
					{
						new Curve(1, 1, 0, 0),
						new Curve(2, 2, 100, 0),
						new Curve(3, 3, 200, 0),
						new Curve(4, 4, 300, 0)
					}
				}
			}
		},

		new BuildingConfig// BloomingWood
		{
			BuildingKind = BuildingKind.BloomingWood,
			BuildingRole = BuildingRole.WoodGenerator,
			Zoffset = 2,
			MaxLevel = 10,

			UnitConfig = new UnitConfig
			{
				Race = Race.Nature,
				MaxHP = new lfloat(3000, 250),
				MaxHpKoef = 0.00000001f,
				AutoHealSpeed = new lfloat(30, 2.5f),
				AutoHealDelay = 5,
				HealthBarOffset = new Vector3(0, 3, 0),
				HealthBarSizeScale = 1.5f,
				HalfWidth = 1.5f,
				Category = UnitCategory.HumanBuilding,
				Speed = 0,
				VisionRange = 8,
				Armor = 20,
			},

			ConstructionTime = 25,
			UpgradeTime = 6,

			Reqs = new Requirements(),

			ResourceGenerationSpeed = new GameResourcesLevel
			{
				{ResourceType.Wood, new lfloat(100, 100)},
			},
			ConstructionCost = new GameResources(100, 0, 0, 0),
			UpgradeIngameCost = new GameResourcesLevel
			{
				{ResourceType.Wood, 80},
				{ResourceType.Crystal, 0},
			}
		},

		new BuildingConfig//CrystalTemple
		{
			BuildingKind = BuildingKind.CrystalTemple,
			BuildingRole = BuildingRole.CrystalGenerator,
			Zoffset = 2,
			MaxLevel = 3,

			UnitConfig = new UnitConfig
			{
				Race = Race.Nature,
				MaxHP = new lfloat(2500, 1250),
				MaxHpKoef = 0.00000001f,
				AutoHealSpeed = new lfloat(25, 12.5f),
				AutoHealDelay = 5,
				HealthBarOffset = new Vector3(0, 3, 0),
				HealthBarSizeScale = 1.5f,
				HalfWidth = 1.5f,
				Category = UnitCategory.HumanBuilding,
				Speed = 0,
				VisionRange = 8,
				Armor = 40,
			},

			ConstructionTime = 25,
			UpgradeTime = 6,

			Reqs = new Requirements
			{
				new AnyRequirements(new Requirements
				{
					new MonsterRequirement(MonsterKind.Eagle, 1),
					new MonsterRequirement(MonsterKind.Mastadont, 1),
					new SpellRequirement(SpellKind.BallLightning, 1),
					new SpellRequirement(SpellKind.Tornado, 1),
				})
			},

			ResourceGenerationSpeed = new GameResourcesLevel
			{
				{ResourceType.Crystal, new lfloat(150, 150)},
			},
			ConstructionCost = new GameResources(200, 0, 0, 0),
			UpgradeIngameCost = new GameResourcesLevel
			{
				{ResourceType.Wood, 200},
				{ResourceType.Crystal, 0},
			},
		},

		new BuildingConfig
		{
			BuildingKind = BuildingKind.PredatorFlower,
			BuildingRole = BuildingRole.DefenseTower,
			Zoffset = 2,
			MaxLevel = 5,
			AllowInverseForRightPlayer = true,

			Reqs = new Requirements(),

			UnitConfig = new UnitConfig
			{
				Race = Race.Nature,
				MaxHP = new lfloat(2500, 500),
				MaxHpKoef = 0.00000001f,
				AutoHealSpeed = new lfloat(10, 5),
				AutoHealDelay = 5,
				HealthBarOffset = new Vector3(0, 3, 0),
				HealthBarSizeScale = 1.5f,
				HalfWidth = 1.5f,
				Category = UnitCategory.HumanBuilding,
				Speed = 0,
				VisionRange = 8,
				Armor = 30,

				MaxEnergy = 100,
				InitialEnergy = 10,
				EnergyRegenSpeed = new lfloat(10, 5),
				EnergyRegenDependOnHp = true,
			},
			ConstructionTime = 25,
			UpgradeTime = 15,

			ConstructionCost = new GameResources(250, 0, 0, 0),
			UpgradeIngameCost = new GameResourcesLevel
			{
				{ResourceType.Wood, 200},
				{ResourceType.Crystal, new lfloat(0, 25)},
			},
			SpellConfig = new List<SpellConfig>
			{
				new SpellConfig
				{
					// PredatorFlower is the only entry in the list with energy fields. This cast
					// cost of 100 Energy equals its MaxEnergy of 100, while InitialEnergy starts
					// at 10.
					SpellKind = SpellKind.SpawnAnt,
					CastCost = new GameResources {{ResourceType.Energy, 100}},
					CooldownDelay = 4,
					AttackRange = 0, 
					SpellRange = SpellRange.Ranged,
				}
			}
		},

		new BuildingConfig
		{
			BuildingKind = BuildingKind.ElfCamp,
			BuildingRole = BuildingRole.RallyPoint,
			Zoffset = 2,
			AllowInverseForRightPlayer = true,
			MaxLevel = 5,

			UnitConfig = new UnitConfig
			{
				Race = Race.Nature,
				MaxHP = new lfloat(2000, 2000),
				MaxHpKoef = 0.00000001f,
				AutoHealSpeed = new lfloat(20, 20),
				AutoHealDelay = 5,
				HealthBarOffset = new Vector3(0, 3, 0),
				HealthBarSizeScale = 1.5f,
				HalfWidth = 1.5f,
				Category = UnitCategory.HumanBuilding,
				VisionRange = 8,
				Armor = 30,
			},

			ConstructionTime = 25,

			ConstructionCost = new GameResources(200, 0, 0, 0),

			Reqs = new Requirements(),

			UpgradeIngameCost = new GameResourcesLevel
			{
				{ResourceType.Wood, 200},
				{ResourceType.Crystal, 0},
			}
		},


		new BuildingConfig //InvaderMain
		{
			BuildingKind = BuildingKind.InvadersMain,
			BuildingRole = BuildingRole.Main,
			UnitConfig = new UnitConfig
			{
				Race = Race.Aliens,
				MaxHP = new lfloat(5000, 2500),
				MaxHpKoef = 0.00000001f,
				AutoHealDelay = 5,
				AutoHealSpeed = new lfloat(5, 2.5f),
				HealthBarOffset = new Vector3(0, 4, -5),
				HealthBarSizeScale = 2,
				Category = UnitCategory.Ground | UnitCategory.Building | UnitCategory.MainBuilding,
				HalfWidth = 1.6f,
				Speed = 0,
				VisionRange = 10,
				Armor = 20,
			},

			Zoffset = 0,

			AllowInverseForRightPlayer = true,

			Reqs = new Requirements(),

			ConstructionTime = 2,
			UpgradeTime = new lfloat
			{
				new Curve(1, 1, 0, 0),
				new Curve(2, 2, 10, 0),
				new Curve(3, 3, 15, 0),
				new Curve(4, 4, 20, 0)
			},

			MaxLevel = 4,
			ResourceGenerationSpeed = new GameResourcesLevel
			{
				{ResourceType.Wood, new lfloat(100, 0)},
			},
			ConstructionCost = new GameResources(1001, 1002, 0, 0),
			UpgradeIngameCost = new GameResourcesLevel
			{
				{ResourceType.Wood, new lfloat
					{
						new Curve(1, 1, 0, 0),
						new Curve(2, 2, 150, 0),
						new Curve(3, 3, 200, 0),
						new Curve(4, 4, 200, 0)
					}
				},
				{ResourceType.Crystal, new lfloat
					{
						new Curve(1, 1, 0, 0),
						new Curve(2, 2, 100, 0),
						new Curve(3, 3, 200, 0),
						new Curve(4, 4, 300, 0)
					}
				}
			}
		},

		new BuildingConfig// WoodPowerStation
		{
			BuildingKind = BuildingKind.WoodPowerStation,
			BuildingRole = BuildingRole.WoodGenerator,
			Zoffset = 2,
			MaxLevel = 10,

			UnitConfig = new UnitConfig
			{
				Race = Race.Aliens,
				MaxHP = new lfloat(3000, 250),
				MaxHpKoef = 0.00000001f,
				AutoHealSpeed = new lfloat(30, 2.5f),
				AutoHealDelay = 5,
				HealthBarOffset = new Vector3(0, 3, 0),
				HealthBarSizeScale = 1.5f,
				HalfWidth = 1.5f,
				Category = UnitCategory.HumanBuilding,
				Speed = 0,
				VisionRange = 8,
				Armor = 20,
			},

			ConstructionTime = 25,
			UpgradeTime = 6,

			Reqs = new Requirements(),

			ResourceGenerationSpeed = new GameResourcesLevel
			{
				{ResourceType.Wood, new lfloat(100, 100)},
			},
			ConstructionCost = new GameResources(100, 0, 0, 0),
			UpgradeIngameCost = new GameResourcesLevel
			{
				{ResourceType.Wood, 80},
				{ResourceType.Crystal, 0},
			}
		},

		new BuildingConfig//PrismaticEnergiser
		{
			BuildingKind = BuildingKind.PrismaticEnergiser,
			BuildingRole = BuildingRole.CrystalGenerator,
			Zoffset = 2,
			MaxLevel = 3,

			UnitConfig = new UnitConfig
			{
				Race = Race.Aliens,
				MaxHP = new lfloat(2500, 1250),
				MaxHpKoef = 0.00000001f,
				AutoHealSpeed = new lfloat(25, 12.5f),
				AutoHealDelay = 5,
				HealthBarOffset = new Vector3(0, 3, 0),
				HealthBarSizeScale = 1.5f,
				HalfWidth = 1.5f,
				Category = UnitCategory.HumanBuilding,
				Speed = 0,
				VisionRange = 8,
				Armor = 40,
			},

			ConstructionTime = 25,
			UpgradeTime = 6,

			Reqs = new Requirements
			{
				new AnyRequirements(new Requirements
				{
					new SpellRequirement(SpellKind.ReverseTeleportation, 1),
					new SpellRequirement(SpellKind.InstantReinforcements, 1),
					new MonsterRequirement(MonsterKind.Interceptor, 1),
					new MonsterRequirement(MonsterKind.DeathBall, 1),
				})
			},

			ResourceGenerationSpeed = new GameResourcesLevel
			{
				{ResourceType.Crystal, new lfloat(150, 150)},
			},
			ConstructionCost = new GameResources(200, 0, 0, 0),
			UpgradeIngameCost = new GameResourcesLevel
			{
				{ResourceType.Wood, 200},
				{ResourceType.Crystal, 0},

			}
		},

		new BuildingConfig
		{
			BuildingKind = BuildingKind.PrismaticTower,
			BuildingRole = BuildingRole.DefenseTower,
			Zoffset = 2,
			MaxLevel = 3,
			UnitConfig = new UnitConfig
			{
				Race = Race.Aliens,
				MaxHP = new lfloat(2000, 1000),
				MaxHpKoef = 0.00000001f,
				AutoHealSpeed = new lfloat(20, 5),
				AutoHealDelay = 5,
				HealthBarOffset = new Vector3(0, 3, 0),
				HealthBarSizeScale = 1.5f,
				HalfWidth = 1.35f,
				Category = UnitCategory.HumanBuilding,
				Speed = 0,
				Armor = 20,
				VisionRange = 8,
			},
			ConstructionTime = 25,
			UpgradeTime = 15,

			Reqs = new Requirements(),

			ConstructionCost = new GameResources(250, 0, 0, 0),
			UpgradeIngameCost = new GameResourcesLevel
			{
				{ResourceType.Wood, 250},
				{ResourceType.Crystal, new lfloat()},
			},
			SpellConfig = new List<SpellConfig>
			{
				new SpellConfig//Steam
				{
					// Value-for-value copy of the Boiler's WaveOfSteam config as its own object.
					// The two tower entries differ in Race and in MaxLevel, which is 3 here and 5
					// for the Boiler.
					SpellKind = SpellKind.WaveOfSteam,
					SpellRange = SpellRange.Ranged,
					ShowInUI = false,
					CanCancelCast = false,
					CanWalkAndCast = false,
					Kind = SpellTarget.OnEnemy,
					IncludeCategory = new List<UnitCategory> {UnitCategory.Ground, UnitCategory.Flying},
					ColldownGroup = SpellCooldownGroup.Steam,
					DamageEffects = DamageEffect.Blood, 
					DefaultAttack = false,
					MaxFireAngle = 360,
					Duration = 0.5f,
					CastTime = 0.1f,
					CooldownDelay = 2,
					AttackRange = new lfloat(8, 1),  
					AttackDamage = 0,  
					SplashAttackRadius = 8,
					SplashAttackDamage = new lfloat(250, 250),
					MinSplashDamage = 100,
					SplashMaxMonsterCount = 5,
					GlobalCooldown = 0.5f,
				}
			}
		},

		new BuildingConfig //WarpGate
		{
			BuildingKind = BuildingKind.WarpGate,
			BuildingRole = BuildingRole.RallyPoint,
			Zoffset = 2,
			AllowInverseForRightPlayer = true,
			MaxLevel = 1,
			UnitConfig = new UnitConfig
			{
				Race = Race.Aliens,
				MaxHP = new lfloat(2000, 2000),
				MaxHpKoef = 0.00000001f,
				AutoHealSpeed = new lfloat(12.5f, 12.5f),
				AutoHealDelay = 5,
				HealthBarOffset = new Vector3(0, 3, 0),
				HealthBarSizeScale = 1.5f,
				HalfWidth = 1.5f,
				Category = UnitCategory.HumanBuilding,
				VisionRange = 8,
				Armor = 30,
			},

			ConstructionTime = 25,

			ConstructionCost = new GameResources(200, 0, 0, 0),

			Reqs = new Requirements(),

			UpgradeIngameCost = new GameResourcesLevel
			{
				{ResourceType.Wood, 200},
				{ResourceType.Crystal, 0},
			}
		},
		
		new BuildingConfig //Cage
		{
			BuildingKind = BuildingKind.Cage,
			BuildingRole = BuildingRole.None,
			Zoffset = 0,
			AllowInverseForRightPlayer = false,
			MaxLevel = 1,
			Reqs = new Requirements(),
			UnitConfig = new UnitConfig
			{
				Race = Race.Neutral,
				MaxHP = new lfloat(250),
				MaxHpKoef = 0.00000001f,
				AutoHealSpeed = new lfloat(12.5f, 12.5f),
				AutoHealDelay = 5,
				HealthBarOffset = new Vector3(0, 3, 0),
				HealthBarSizeScale = 1.5f,
				HalfWidth = 2f,
				Category = UnitCategory.HumanBuilding,
				VisionRange = 1,
				Armor = 30,
			},

			ConstructionTime = 2,
			UpgradeTime = new lfloat(0),

			ResourceGenerationSpeed = new GameResourcesLevel
			{
				{ResourceType.Wood, new lfloat(0) },
			},
			ConstructionCost = new GameResources(1001, 1002, 0, 0),
		},
	};

	/// <summary>
	/// Race to role to kind, filled only by the static constructor. Every race except Race.None
	/// gets a map, even a race with no buildings. So GetBuildingKind with Race.None throws
	/// KeyNotFoundException, while any other race asked for an unmapped role just logs and returns
	/// None.
	/// </summary>
	private static Dictionary<Race, Dictionary<BuildingRole, BuildingKind>> BuildingKinds = new Dictionary<Race, Dictionary<BuildingRole, BuildingKind>>();
	/// <summary>
	/// Kind to config, holding the same BuildingConfig objects as BuildingList. Anything that
	/// changes a returned config changes it for all callers.
	/// </summary>
	private static readonly Dictionary<BuildingKind, BuildingConfig> Buildings = new Dictionary<BuildingKind, BuildingConfig>();

	/// <summary>
	/// Runs before the first use of any member; the static field initializers above, including
	/// BuildingList, have already run by then.
	/// </summary>
	static BuildingsSetup()
	{
		// Must come before the race loop. That loop calls GetBuildingConfig, which reads
		// Buildings, and would find no configs if this ran second.
		foreach (BuildingConfig building in BuildingList)
			Buildings.Add(building.BuildingKind, building);

		// Enum.GetValues lists every declared Race value, so a newly declared race gets a map
		// without further changes here.
		foreach (Race race in Enum.GetValues(typeof(Race)))
		{
			if (race == Race.None)
				continue;

			// Created before the kind scan, so a race that owns no buildings still ends up with an
			// empty map.
			BuildingKinds.Add(race, new Dictionary<BuildingRole, BuildingKind>());

			// All kinds are scanned once per race. Each kind lands in the map of the race its
			// UnitConfig names and in no other.
			foreach (BuildingKind buildingKind in Enum.GetValues(typeof(BuildingKind)))
			{
				if (buildingKind == BuildingKind.None)
					continue;

				// For a kind declared in the enum but missing from BuildingList, this logs and
				// returns null. The next line then throws NullReferenceException inside the static
				// constructor.
				var buildingConfig = GetBuildingConfig(buildingKind);

				if (buildingConfig.UnitConfig.Race == race)
				{
					// Add throws if two buildings of this race share a role. Cage is Race.Neutral
					// with BuildingRole.None, so the Neutral map holds None to Cage.
					BuildingKinds[race].Add(buildingConfig.BuildingRole, buildingKind);
				}
			}
		}
	}

	/// <summary>
	/// Resolves which concrete building a race uses for a role. For example, Race.Nature with
	/// RallyPoint gives ElfCamp and Race.Aliens with RallyPoint gives WarpGate. An unmapped role
	/// logs an error and returns BuildingKind.None, and passing that on to GetBuildingConfig yields
	/// null.
	/// </summary>
	[NotNull]
	public static BuildingKind GetBuildingKind([NotNull] Race race, BuildingRole buildingRole)
	{
		BuildingKind buildingKind;
		if (BuildingKinds[race].TryGetValue(buildingRole, out buildingKind))
			return buildingKind;

		Debug.LogError("No BuildingKinds for race: " + race + " role: " + buildingRole);
		return BuildingKind.None;
	}

	/// <summary>
	/// Reverse direction of GetBuildingKind for a known kind. For a kind with no config,
	/// GetBuildingConfig logs and returns null, and reading BuildingRole from it then throws
	/// NullReferenceException.
	/// </summary>
	[NotNull]
	public static BuildingRole GetBuildingRole(BuildingKind buildingKind)
	{
		return GetBuildingConfig(buildingKind).BuildingRole;
	}

	/// <summary>
	/// Returns the shared instance stored in Buildings, not a copy. On a miss, including
	/// BuildingKind.None, it logs an error and returns null, so callers that can receive unmapped
	/// kinds get null back.
	/// </summary>
	[NotNull]
	public static BuildingConfig GetBuildingConfig(BuildingKind buildingKind)
	{
		BuildingConfig building;
		if (Buildings.TryGetValue(buildingKind, out building))
			return Buildings[buildingKind];

		Debug.LogError("Building bot found: " + buildingKind);
		return null;
	}

	/// <summary>
	/// Returns the per-level config for the current session difficulty, building it with MakeLevel
	/// on first request and caching it. Example: the first call for Lumbermill at level 3 creates
	/// any missing difficulty and kind maps, stores MakeLevel(3) and returns it. Later calls at the
	/// same difficulty return that stored object without calling MakeLevel again.
	/// Session.sessionPlayer must be set before this is called.
	/// </summary>
	public static BuildingLevelConfig GetBuildingLevelConfig(BuildingKind buildingKind, int level)
	{
		// Only the upper bound is checked here. Lumbermill has MaxLevel 10, so level 11 logs and
		// returns null, while level 10 goes on to the cache.
		if (level > GetMaxLevel(buildingKind))
		{
			Debug.LogError(string.Format("Buildign {0} level {1} is too big", buildingKind, level));
			return null;
		}

		// The difficulty is read afresh on every call. Configs built under different difficulties
		// therefore sit side by side in separate maps and are never served across difficulties.
		if (!BuildingLevels.ContainsKey(Session.sessionPlayer.DifficultyLevel))
			BuildingLevels.Add(Session.sessionPlayer.DifficultyLevel, new Dictionary<BuildingKind, Dictionary<int, BuildingLevelConfig>>());

		// The two checks below add the nested map for this kind, and the entry for this level,
		// only when they are missing.
		var buildingLevels = BuildingLevels[Session.sessionPlayer.DifficultyLevel];
		if (!buildingLevels.ContainsKey(buildingKind))
			buildingLevels.Add(buildingKind, new Dictionary<int, BuildingLevelConfig>());

		// The indexer on Buildings cannot miss here, because GetMaxLevel above already indexed the
		// same key without throwing.
		if (!buildingLevels[buildingKind].ContainsKey(level))
			buildingLevels[buildingKind].Add(level, Buildings[buildingKind].MakeLevel(level));

		return buildingLevels[buildingKind][level];
	}

	/// <summary>
	/// Reads MaxLevel straight from the stored config. Unlike GetBuildingConfig there is no logging
	/// path, so an unmapped kind throws KeyNotFoundException here and in GetBuildingLevelConfig,
	/// which calls this first.
	/// </summary>
	public static int GetMaxLevel(BuildingKind buildingKind)
	{
		return Buildings[buildingKind].MaxLevel;
	}
}

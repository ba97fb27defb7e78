/*
 * Builds hunting grounds for a random map and holds shared data types. A HuntingArea sets up three
 * things: a terrain patch, a herd definition for one animal type, and a list of decoration
 * definitions. Place then builds the patch and scatters the animals and decorations inside it. The
 * two derived classes pick the floor texture and the trees, bushes or rocks by matching the region
 * name, and fall back to a Greek set when no name matches. AnimalCollective draws a random animal
 * that the region does not exclude. The remaining structs and enums are plain records for tech
 * levels, units, factories, terrain settings, unit stat fields and time of day.
 */
using System.Collections.Generic;

public partial class RMScript : RandomMap
{
	/// <summary>
	/// Pairs two string-keyed lookups. The constructor stores the dictionaries it is given by
	/// reference, so later changes made by the caller show through.
	/// </summary>
	private struct ExternalObjectSet
	{
		public Dictionary<string, ObjectDef> ObjectList;
		public Dictionary<string, Grouping> GroupingList;
		public ExternalObjectSet(Dictionary<string, ObjectDef> ObjectDefIDList, Dictionary<string, Grouping> GroupingIDList)
		{
			this.ObjectList = ObjectDefIDList;
			this.GroupingList = GroupingIDList;
		}
	}

	//-----------------------------------------------------------------------------
	//
	// AnimalCollective
	//
	//-----------------------------------------------------------------------------
	public struct AnimalCollective
	{
		public List<AnimalData>             Predators;
		public List<AnimalData>             Dangerous;
		public List<AnimalData>             Herdables;
		public List<AnimalData>             Huntables;

		/// <summary>
		/// Keeps drawing a random index until it finds an entry whose ExcludeList is null or lacks
		/// regionName, then returns that entry. The list must hold at least one entry allowed for
		/// the region, or the loop has no exit. The Contains check uses List's default string
		/// equality, so it is case-sensitive.
		/// </summary>
		public AnimalData GetRandomAnimalData(List<AnimalData> dataList, string regionName)
		{
			bool found = false;
			AnimalData retVal = new AnimalData();
			do
			{
				int i = RandomMap.RandInt(0, dataList.Count-1);
				retVal = dataList[i];
				if (retVal.ExcludeList == null || !retVal.ExcludeList.Contains(regionName))
				{
					found = true;
				}
			} while (!found);
			return retVal;
		}

		public struct AnimalData
		{
			/// <summary>
			/// An ExcludeList of null means the animal is allowed in every region. Otherwise it
			/// holds the region names where the animal may not be chosen.
			/// </summary>
			public string       Protounit;
			public int          SuggestedNumber;
			public List<string> ExcludeList;
		}
	}

	//-----------------------------------------------------------------------------
	//
	// HuntingArea
	//
	//-----------------------------------------------------------------------------
	public class HuntingArea
	{
		public Area                      MainArea;
		public ObjectDef                 Animals;
		/// <summary>
		/// The base constructor never sets NumAnimals, so it stays 0 until a derived constructor or
		/// a caller assigns it. Place passes it as the herd count.
		/// </summary>
		public int                       NumAnimals;

		/// <summary>
		/// The animals and inside decorations take the EdgeDistanceConstraint. Edge decorations
		/// take the EdgeMaxDistanceConstraint. Both are built against MainArea with 2 as the
		/// distance.
		/// </summary>
		private Constraint               AreaEdgeConstraint;
		private Constraint               AreaNearEdgeConstraint;

		/// <summary>
		/// Pairs a decoration definition with the number of copies Place puts down.
		/// </summary>
		private class ObjectInfo
		{
			public ObjectDef Def;
			public int Count;
		}
		private List<ObjectInfo>         Decorations = new List<ObjectInfo>();

		/// <summary>
		/// Shared by every HuntingArea, including derived ones, and appended to every name so the
		/// names differ between areas. The constructor increments it last, so decorations added
		/// afterwards carry the next number. For example, the first area makes "hunting area0", and
		/// then its first edge tree is named "hunting area edge def 1-0". Decoration names stay
		/// distinct only if each area adds its decorations before the next area is built.
		/// </summary>
		private static int               Counter;

		/// <summary>
		/// The terrain texture given here is the starting value; both derived constructors replace
		/// it for their region. The size is given in tiles, 60 to 80, and converted with
		/// AreaTilesToFraction. Failure warnings for the area are switched off.
		/// </summary>
		public HuntingArea(string terrainTexture, string animalType)
		{
			MainArea = new Area("hunting area"+Counter);
			MainArea.SetSize(AreaTilesToFraction(60), AreaTilesToFraction(80));
			MainArea.SetTerrainType(terrainTexture);
			MainArea.SetCoherence(0.6f);
			MainArea.SetSmoothDistance(3);
			MainArea.SetConstraintBufferParameters(3f, 0.3f, 0.7f);
			MainArea.SetWarnFailure(false);
			AreaEdgeConstraint = new EdgeDistanceConstraint("deer edge"+Counter, MainArea, 2f);
			AreaNearEdgeConstraint = new EdgeMaxDistanceConstraint("deer near edge"+Counter, MainArea, 2f);

			Animals = new ObjectDef("hunting animal"+Counter);
			Animals.AddItem(animalType, 1, 1f);
			Animals.SetMinDistance(0f);
			Animals.SetMaxDistance(0f);
			// The animals are created as a herd. They also share the edge-distance constraint with
			// the inside decorations.
			Animals.SetCreateHerd(true);
			Animals.AddConstraint(AreaEdgeConstraint);

			// Incremented only after all names above are built, so the area, both constraints and
			// the animal definition share one number.
			Counter++;
		}

		/// <summary>
		/// Adds a decoration held by the same edge-distance constraint as the animals. Its name
		/// suffix is the current Decorations.Count, which inside and edge decorations share. So
		/// within one area the suffixes run 0, 1, 2 and so on in the order they were added.
		/// </summary>
		public void AddInsideDecoration(string decorationType, int count)
		{

			ObjectInfo inDef = new ObjectInfo();
			inDef.Def = new ObjectDef("hunting area inside def "+Counter+"-"+Decorations.Count);
			inDef.Count = count;
			inDef.Def.AddItem(decorationType, 1, 1f);
			inDef.Def.SetMinDistance(0f);
			inDef.Def.SetMaxDistance(0f);
			inDef.Def.AddConstraint(AreaEdgeConstraint);
			Decorations.Add(inDef);
		}

		/// <summary>
		/// Same as AddInsideDecoration, except the decoration takes the near-edge constraint. The
		/// two names differ by "inside" versus "edge", so an inside and an edge decoration never
		/// collide.
		/// </summary>
		public void AddEdgeDecoration(string decorationType, int count)
		{
			ObjectInfo edgeDef = new ObjectInfo();
			edgeDef.Def = new ObjectDef("hunting area edge def "+Counter+"-"+Decorations.Count);
			edgeDef.Count = count;
			edgeDef.Def.AddItem(decorationType, 1, 1f);
			edgeDef.Def.SetMinDistance(0f);
			edgeDef.Def.SetMaxDistance(0f);
			edgeDef.Def.AddConstraint(AreaNearEdgeConstraint);
			Decorations.Add(edgeDef);
		}

		/// <summary>
		/// Builds the area first because all placement targets MainArea. The Build result is
		/// returned to the caller, but the animals and decorations are placed whether or not it
		/// succeeded. Decorations go down in the order they were added.
		/// </summary>
		public bool Place()
		{
			bool retVal = MainArea.Build();
			Animals.PlaceInArea(0, MainArea, NumAnimals);

			foreach (ObjectInfo info in Decorations)
			{
				info.Def.PlaceInArea(0, MainArea, info.Count);
			}
			return retVal;
		}
	};

	/// <summary>
	/// Places deer on a floor texture and with trees chosen by region. Every branch overwrites the
	/// base texture and adds one edge-tree decoration with a count from RandInt(1,2). Only "Greek
	/// Inland" and the fallback also add one inside decoration, bush or rocks, chosen by whether
	/// RandInt(0,1) returns 0.
	/// </summary>
	public class DeerHuntingArea : HuntingArea
	{
		public DeerHuntingArea(string regionName, int count)
		:base("Greek\\forestfloor11_df", "deer")
		{
			// Set here because the base constructor leaves it at 0.
			NumAnimals = count;

			// Sample, based on region to determine decoration type:
			if (RandomMap.NoCaseCompare(regionName, "Greek Inland"))
			{
				MainArea.SetTerrainType("Greek\\forestfloor21_df");
				AddEdgeDecoration("TreeGreekOak", RandomMap.RandInt(1,2));
				if (RandomMap.RandInt(0,1)==0)
				{
					AddInsideDecoration("Env_GreekBush", RandomMap.RandInt(1,3));
				}
				else
				{
					AddInsideDecoration("Env_GreekRocks", RandomMap.RandInt(1,3));
				}
			}
			else if (RandomMap.NoCaseCompare(regionName, "Celtic Alps"))
			{
				MainArea.SetTerrainType("Celt\\forestfloor41_df");
				AddEdgeDecoration("TreeCeltAlpPine", RandomMap.RandInt(1,2));
			}
			else if (RandomMap.NoCaseCompare(regionName, "Celtic Valley"))
			{
				MainArea.SetTerrainType("Celt\\forestfloor44_df");
				AddEdgeDecoration("TreeCeltMaple", RandomMap.RandInt(1,2));
			}
			else if (RandomMap.NoCaseCompare(regionName, "Celtic Shore"))
			{
				MainArea.SetTerrainType("Celt\\forestfloor47_df");
				AddEdgeDecoration("TreeCeltBeech", RandomMap.RandInt(1,2));
			}
			else if (RandomMap.NoCaseCompare(regionName, "Egyptian Sand"))
			{
				MainArea.SetTerrainType("Egyptian\\forestfloor01_df");
				AddEdgeDecoration("TreeEgyptianPalm", RandomMap.RandInt(1,2));
			}
			else if (RandomMap.NoCaseCompare(regionName, "Egyptian Marsh"))
			{
				MainArea.SetTerrainType("Egyptian\\forestfloor01_df");
				AddEdgeDecoration("TreeEgyptianPalm", RandomMap.RandInt(1,2));
			}
			else if (RandomMap.NoCaseCompare(regionName, "Egyptian Rock"))
			{
				MainArea.SetTerrainType("Egyptian\\forestfloor01_df");
				AddEdgeDecoration("TreeEgyptianSycamore", RandomMap.RandInt(1,2));
			}
			else if (RandomMap.NoCaseCompare(regionName, "Persian Rock"))
			{
				MainArea.SetTerrainType("Persian\\PersianRock_ForestFloor_df");
				AddEdgeDecoration("TreeEgyptianSycamore", RandomMap.RandInt(1,2));
			}
			else if (RandomMap.NoCaseCompare(regionName, "Minoan Crete"))
			{
				MainArea.SetTerrainType("Minoan\\forestfloor51_df");
				AddEdgeDecoration("TreeMinoanOlive", RandomMap.RandInt(1,2));
			}
			else if (RandomMap.NoCaseCompare(regionName, "Persian Valley"))
			{
				MainArea.SetTerrainType("Persian\\PersianValley_ForestFloor_df");
				AddEdgeDecoration("TreePersianSycamore", RandomMap.RandInt(1,2));
			}
			else if (RandomMap.NoCaseCompare(regionName, "Celtic Autumn"))
			{
				MainArea.SetTerrainType("Celeste\\AutumnForestFloor44_df");
				AddEdgeDecoration("TreeAutumnMaple", RandomMap.RandInt(1,2));
			}
			else if (RandomMap.NoCaseCompare(regionName, "Northern Tundra"))
			{
				MainArea.SetTerrainType("Celt\\TundraForestFloor51_df");
				AddEdgeDecoration("TreeTundraWillow", RandomMap.RandInt(1,2));
			}
			else if (RandomMap.NoCaseCompare(regionName, "Roman Inland"))
			{
				MainArea.SetTerrainType("Roman\\RomanForestFloor21_df");
				AddEdgeDecoration("TreeRomanPine", RandomMap.RandInt(1,2));
			}
			else if (RandomMap.NoCaseCompare(regionName, "Roman Country"))
			{
				MainArea.SetTerrainType("Roman\\RomanCountryForestFloor01_df");
				AddEdgeDecoration("TreeRomanSycamore", RandomMap.RandInt(1,2));
			}
			else if (RandomMap.NoCaseCompare(regionName, "Indian Marsh"))
			{
				MainArea.SetTerrainType("Indian\\ForestFloor01_df");
				AddEdgeDecoration("TreeIndianPalm", RandomMap.RandInt(1,2));
			}
			else if (RandomMap.NoCaseCompare(regionName, "Indian Rocky"))
			{
				MainArea.SetTerrainType("Indian\\ForestFloor02_df");
				AddEdgeDecoration("TreeIndianTeak", RandomMap.RandInt(1,2));
			}
			else
			{
				MainArea.SetTerrainType("Greek\\forestfloor11_df");
				AddEdgeDecoration("TreeGreekPine", RandomMap.RandInt(1,2));
				if (RandomMap.RandInt(0,1)==0)
				{
					AddInsideDecoration("Env_GreekBush", RandomMap.RandInt(1,3));
				}
				else
				{
					AddInsideDecoration("Env_GreekRocks", RandomMap.RandInt(1,3));
				}
			}
		}
	}

	/// <summary>
	/// Uses the same region table as DeerHuntingArea, but the animal type is supplied by the
	/// caller. This table has no "Indian Marsh" or "Indian Rocky" branch, so those regions get the
	/// Greek fallback here.
	/// </summary>
	public class GenericHuntingArea : HuntingArea
	{
		public GenericHuntingArea(string regionName, string huntableName, int count)
		:base("Greek\\forestfloor11_df", huntableName)
		{
			// Must be set here because the base constructor never sets NumAnimals.
			NumAnimals = count;

			// Sample, based on region to determine decoration type:
			if (RandomMap.NoCaseCompare(regionName, "Greek Inland"))
			{
				MainArea.SetTerrainType("Greek\\forestfloor21_df");
				AddEdgeDecoration("TreeGreekOak", RandomMap.RandInt(1,2));
				if (RandomMap.RandInt(0,1)==0)
				{
					AddInsideDecoration("Env_GreekBush", RandomMap.RandInt(1,3));
				}
				else
				{
					AddInsideDecoration("Env_GreekRocks", RandomMap.RandInt(1,3));
				}
			}
			else if (RandomMap.NoCaseCompare(regionName, "Celtic Alps"))
			{
				MainArea.SetTerrainType("Celt\\forestfloor41_df");
				AddEdgeDecoration("TreeCeltAlpPine", RandomMap.RandInt(1,2));
			}
			else if (RandomMap.NoCaseCompare(regionName, "Celtic Valley"))
			{
				MainArea.SetTerrainType("Celt\\forestfloor44_df");
				AddEdgeDecoration("TreeCeltMaple", RandomMap.RandInt(1,2));
			}
			else if (RandomMap.NoCaseCompare(regionName, "Celtic Shore"))
			{
				MainArea.SetTerrainType("Celt\\forestfloor47_df");
				AddEdgeDecoration("TreeCeltBeech", RandomMap.RandInt(1,2));
			}
			else if (RandomMap.NoCaseCompare(regionName, "Egyptian Sand"))
			{
				MainArea.SetTerrainType("Egyptian\\forestfloor01_df");
				AddEdgeDecoration("TreeEgyptianPalm", RandomMap.RandInt(1,2));
			}
			else if (RandomMap.NoCaseCompare(regionName, "Egyptian Marsh"))
			{
				MainArea.SetTerrainType("Egyptian\\forestfloor01_df");
				AddEdgeDecoration("TreeEgyptianPalm", RandomMap.RandInt(1,2));
			}
			else if (RandomMap.NoCaseCompare(regionName, "Egyptian Rock"))
			{
				MainArea.SetTerrainType("Egyptian\\forestfloor01_df");
				AddEdgeDecoration("TreeEgyptianSycamore", RandomMap.RandInt(1,2));
			}
			else if (RandomMap.NoCaseCompare(regionName, "Persian Rock"))
			{
				MainArea.SetTerrainType("Persian\\PersianRock_ForestFloor_df");
				AddEdgeDecoration("TreeEgyptianSycamore", RandomMap.RandInt(1,2));
			}
			else if (RandomMap.NoCaseCompare(regionName, "Minoan Crete"))
			{
				MainArea.SetTerrainType("Minoan\\forestfloor51_df");
				AddEdgeDecoration("TreeMinoanOlive", RandomMap.RandInt(1,2));
			}
			else if (RandomMap.NoCaseCompare(regionName, "Persian Valley"))
			{
				MainArea.SetTerrainType("Persian\\PersianValley_ForestFloor_df");
				AddEdgeDecoration("TreePersianSycamore", RandomMap.RandInt(1,2));
			}
			else if (RandomMap.NoCaseCompare(regionName, "Celtic Autumn"))
			{
				MainArea.SetTerrainType("Celeste\\AutumnForestFloor44_df");
				AddEdgeDecoration("TreeAutumnMaple", RandomMap.RandInt(1,2));
			}
			else if (RandomMap.NoCaseCompare(regionName, "Northern Tundra"))
			{
				MainArea.SetTerrainType("Celt\\TundraForestFloor51_df");
				AddEdgeDecoration("TreeTundraWillow", RandomMap.RandInt(1,2));
			}
			else if (RandomMap.NoCaseCompare(regionName, "Roman Inland"))
			{
				MainArea.SetTerrainType("Roman\\RomanForestFloor21_df");
				AddEdgeDecoration("TreeRomanPine", RandomMap.RandInt(1,2));
			}
			else if (RandomMap.NoCaseCompare(regionName, "Roman Country"))
			{
				MainArea.SetTerrainType("Roman\\RomanCountryForestFloor01_df");
				AddEdgeDecoration("TreeRomanSycamore", RandomMap.RandInt(1,2));
			}
			else
			{
				MainArea.SetTerrainType("Greek\\forestfloor11_df");
				AddEdgeDecoration("TreeGreekPine", RandomMap.RandInt(1,2));
				if (RandomMap.RandInt(0,1)==0)
				{
					AddInsideDecoration("Env_GreekBush", RandomMap.RandInt(1,3));
				}
				else
				{
					AddInsideDecoration("Env_GreekRocks", RandomMap.RandInt(1,3));
				}
			}
		}
	}

	/// <summary>
	/// Groups one player age with eleven tech levels, each named by a three-letter code. The
	/// constructor sets all twelve fields to defaultLevel. A default struct leaves all of them at
	/// 0.
	/// </summary>
	public struct TechLevelSet
	{
		public int PlayerAge;
		public int TOW_TechLevel;
		public int WAL_TechLevel;
		public int ECO_TechLevel;
		public int ARM_TechLevel;
		public int HAL_TechLevel;
		public int INF_TechLevel;
		public int ARC_TechLevel;
		public int CAV_TechLevel;
		public int NAV_TechLevel;
		public int SIE_TechLevel;
		public int SPC_TechLevel;

		public TechLevelSet(int defaultLevel)
		{
			PlayerAge=defaultLevel;
			TOW_TechLevel=defaultLevel;
			WAL_TechLevel=defaultLevel;
			ECO_TechLevel=defaultLevel;
			ARM_TechLevel=defaultLevel;
			HAL_TechLevel=defaultLevel;
			INF_TechLevel=defaultLevel;
			ARC_TechLevel=defaultLevel;
			CAV_TechLevel=defaultLevel;
			NAV_TechLevel=defaultLevel;
			SIE_TechLevel=defaultLevel;
			SPC_TechLevel=defaultLevel;
		}
	}

	/// <summary>
	/// A plain record filled field by field from the constructor arguments. The unit's class, role
	/// and attack kind come from the enums below.
	/// </summary>
	public struct UnitTechInfo
	{
		public string               UnitType;
		public int                  ChampionTech;
		public int                  MinAge;
		public FactorySubType       SubType;
		public bool                 IsAdvisor;
		public UnitClassType        UnitClass;
		public UnitRoleType         UnitRole;
		public UnitAttackInfo       Attack;
		public UnitTechInfo(string strUnitType, int nChampionTech, int nMinAge, FactorySubType nSubType, bool bIsAdvisor, UnitClassType nClass, UnitRoleType nRole, UnitAttackInfo nUnitAttackInfo)
		{
			UnitType			= strUnitType;
			ChampionTech		= nChampionTech;
			MinAge				= nMinAge;
			SubType				= nSubType;
			IsAdvisor			= bIsAdvisor;
			UnitClass			= nClass;
			UnitRole			= nRole;
			Attack				= nUnitAttackInfo;
		}
	}

	/// <summary>
	/// Both SubType and UnitProductionType take values from FactorySubType.
	/// </summary>
	public struct FactoryTechInfo
	{
		public string				FactoryType;
		public int					MinAge;
		public FactorySubType		SubType;
		public FactorySubType		UnitProductionType;
		public FactoryTechInfo(string strFactoryType, int nMinAge, FactorySubType nSubType, FactorySubType nUnitProductionType)
		{
			FactoryType			= strFactoryType;
			MinAge				= nMinAge;
			SubType				= nSubType;
			UnitProductionType	= nUnitProductionType;
		}
	}

	/// <summary>
	/// The TechType value matches the codes used by the TechLevelSet fields, for example TechARM
	/// and ARM_TechLevel.
	/// </summary>
	public struct MiscTechInfo
	{
		public string				BuildingType;
		public int					TechID;
		public int					MinAge;
		public MiscTechType			TechType;
		public bool					IsAutoGranted;
		public MiscTechInfo(string strBuildingType, int nTechID, int nMinAge, MiscTechType nTechType, bool bIsAutoGranted)
		{
			BuildingType		= strBuildingType;
			TechID				= nTechID;
			MinAge				= nMinAge;
			TechType			= nTechType;
			IsAutoGranted		= bIsAutoGranted;
		}
	}

	/// <summary>
	/// Pairs a tech name with its numeric ID.
	/// </summary>
	public struct MilestoneTechInfo
	{
		public string				MilestoneTech;
		public int					TechID;
		public MilestoneTechInfo(string strMilestoneTech, int nTechID)
		{
			MilestoneTech		= strMilestoneTech;
			TechID				= nTechID;
		}
	}

	/// <summary>
	/// A two-component value holding X and Z. The parameterless constructor leaves both at
	/// default(T).
	/// </summary>
	public class Vector<T>
	{
		public T X{get;set;}
		public T Z{get;set;}

		public Vector() {}
		public Vector(T newX, T newZ)
		{
			X = newX;
			Z = newZ;
		}
	}

	/// <summary>
	/// Stores a unit type and how many of it. A MaintainCount of -1 marks "not given" in both
	/// constructors that omit it.
	/// </summary>
	public struct UnitDataSet
	{
		public string UnitType;
		public int UnitCount;
		public int MaintainCount;

		public UnitDataSet(string strUnitType, int nUnitCount)
		{
			UnitType		= strUnitType;
			UnitCount		= nUnitCount;
			MaintainCount	= -1;
		}

		public UnitDataSet(string strUnitType, int nUnitCount, int nMaintainCount)
		{
			UnitType		= strUnitType;
			UnitCount		= nUnitCount;
			MaintainCount	= nMaintainCount;
		}

		/// <summary>
		/// Chooses UnitCount by nTier; MaintainCount stays -1. For example, with counts 2, 4, 6, 8,
		/// 10 and nTier 3, UnitCount becomes 6. Any tier outside 1 to 5 matches no case, so
		/// UnitCount keeps its starting value of 1.
		/// </summary>
		public UnitDataSet(string strUnitType, int nUnitCountT1, int nUnitCountT2, int nUnitCountT3, int nUnitCountT4, int nUnitCountT5, int nTier)
		{
			UnitType		= strUnitType;
			UnitCount		= 1;
			MaintainCount	= -1;

			switch (nTier)
			{
				case 1:
				{
					UnitCount	= nUnitCountT1;
					break;
				}
				case 2:
				{
					UnitCount	= nUnitCountT2;
					break;
				}
				case 3:
				{
					UnitCount	= nUnitCountT3;
					break;
				}
				case 4:
				{
					UnitCount	= nUnitCountT4;
					break;
				}
				case 5:
				{
					UnitCount	= nUnitCountT5;
					break;
				}
			}
		}
	}

	/// <summary>
	/// The members have no explicit values, so they number 0 to 13 in the order listed. Inserting a
	/// member shifts every value after it.
	/// </summary>
	public enum FactorySubType
	{
		INF01,
		INF02,
		ARC01,
		ARC02,
		CAV01,
		CAV02,
		NAV01,
		SIE01,
		SPC01,
		SPC02,
		SPC03,
		OFC01,
		FORT,
		PALI,
	}

	/// <summary>
	/// Numbered 0 to 10 in the same order as the tech fields of TechLevelSet.
	/// </summary>
	public enum MiscTechType
	{
		TechTOW,
		TechWAL,
		TechECO,
		TechARM,
		TechHAL,
		TechINF,
		TechARC,
		TechCAV,
		TechNAV,
		TechSIE,
		TechSPC
	}

	/// <summary>
	/// Hitpoints is fixed at 0 and each later member adds 1, so Speed is 1 and XPRate is 68. Any
	/// insertion or reordering changes the numbers of everything after it.
	/// </summary>
	public enum ModifyProtoUnitFields
	{
		Hitpoints = 0,
		Speed,
		LOS,
		TrainPoints,
		BuildPoints,
		MaxContained,
		PopulationCount,
		PopCapAddition,
		Lifespan,
		RechargeTime,
		BuildLimit,
		Range,
		MinimumRange,
		HealingRate,
		HealingRange,
		CostGold,
		CostWood,
		CostFood,
		CostStone,
		CostHomeCityResources,
		CostXP,
		CostShips,
		CarryCapacityGold,
		CarryCapacityWood,
		CarryCapacityFood,
		CarryCapacityStone,
		CarryCapacityHomeCityResources,
		CarryCapacityXP,
		CarryCapacityShips,
		ArmorHack,
		ArmorPierce,
		ArmorCrush,
		HandAttackHack,
		HandAttackPierce,
		HandAttackCrush,
		RangedAttackHack,
		RangedAttackPierce,
		RangedAttackCrush,
		HandBonusVsHero,
		HandBonusVsAbstractCavalry,
		HandBonusVsAbstractInfantry,
		HandBonusVsAbstractArcher,
		HandBonusVsAbstractSiege,
		HandBonusVsTower,
		HandBonusVsShip,
		HandBonusVsBuilding,
		HandBonusVsAbstractVillager,
		HandBonusVsHuntable,
		RangedBonusVsHero,
		RangedBonusVsAbstractCavalry,
		RangedBonusVsAbstractInfantry,
		RangedBonusVsAbstractArcher,
		RangedBonusVsAbstractSiege,
		RangedBonusVsTower,
		RangedBonusVsShip,
		RangedBonusVsBuilding,
		RangedBonusVsAbstractVillager,
		RangedBonusVsHuntable,
		HitPercent,
		HitPercentDamageMultiplier,
		HitPercentType,
		BuildingWorkRate,
		ResearchPoints,
		BuildBounty,
		PopulationCapBonus,
		PopulationCapExtra,
		RevealLOS,
		WorkRateSpecific,
		XPRate,
	}

	/// <summary>
	/// Per-region map settings. Each Suggested…Num pairs with the matching …Type field, for example
	/// SuggestedHuntableNum with HuntableType. In a default struct LightingSets is null and every
	/// string is null.
	/// </summary>
	public struct TerrainData
	{
		public string                               BaseMix;
		public string                               ForestMix;
		public string                               ForestType;
		public string                               WaterType;
		public string                               CliffType;
		public string                               Standard01TreeType;
		public string                               Standard02TreeType;
		public string                               Standard2x2TreeType;
		public string                               Alt2x2TreeType;
		public string                               StragglerTreeType;
		public string                               GrassBladesType;
		public string                               ForestTerrainTexture;
		public string                               FishType;
		public string                               PredatorType;
		public string                               DangerousType;
		public string                               HerdableType;
		public string                               HuntableType;
		public int                                  SuggestedPredatorNum;
		public int                                  SuggestedDangerousNum;
		public int                                  SuggestedHerdableNum;
		public int                                  SuggestedHuntableNum;
		public string								BirdType;
		public List<string>							LightingSets;
		public bool									AllowedInPvP;
		public TerrainPickerRegionType				RegionType;
		public bool									PlaceHerdablesInSkirmish;
	}

	/// <summary>
	/// The three region families a terrain entry can belong to.
	/// </summary>
	public enum TerrainPickerRegionType
	{
		Greek,
		Egypt,
		Celt,
	}

	/// <summary>
	/// Values 0 to 3. Both is a separate member, not a combination of Melee and Ranged.
	/// </summary>
	public enum UnitAttackInfo
	{
		None,
		Melee,
		Ranged,
		Both
	}

	/// <summary>
	/// The broad unit classes, numbered 0 to 5 in order.
	/// </summary>
	public enum UnitClassType
	{
		Infantry,
		Archery,
		Cavalry,
		Siege,
		Priest,
		Ship,
	}

	/// <summary>
	/// The group comments only arrange the list; the members are numbered one after another with no
	/// gaps. Any is the last member, used to match every role.
	/// </summary>
	public enum UnitRoleType
	{
		// Infantry
		Basic,
		AntiInfantry,
		AntiArchery,
		AntiCavalry,

		// Archery
		Ranged,

		// Cavalry
		Heavy,

		Ram,

		// Siege
		RangedSiege,
		Trebuchet,

		// Priests
		HealOnly,
		Unique,
		Convert,

		AntiShip,

		AdvisorUnit,

		// Wild card
		Any,
	}

	/// <summary>
	/// Morning is fixed at 0 and the rest follow, so eTimeOfDayRandom is 4 and eNumTimesOfDay is 5.
	/// eNumTimesOfDay equals the number of members before it only while it stays last.
	/// </summary>
	public enum timeOfDay
	{
		eTimeOfDayMorning = 0,
		eTimeOfDayNoon,
		eTimeOfDayAfternoon,
		eTimeOfDayEvening,
		eTimeOfDayRandom,
		eNumTimesOfDay
	}
}

public partial class RMScript : RandomMap
{
	// Script METHODS
	// Init Main()
	public override void Main()
	{
		// Text
		SetStatusText("", 0.01f);

		// Init variables with default values
		int LargeVillage = 1;
		int PendingComplications = 1;
		int ComplicationTypeGold = 1;
		// MapSize keeps 400 only if PlayerNum matches none of the branches below. Each branch that
		// matches overwrites it before SetMapSize reads it.
		float MapSize = 400;
		int PlayerNum = 3;

		// Primary options
		LargeVillage = RandInt(1,2);
		// PendingComplications and ComplicationTypeGold together pick the human village's extras.
		// Some market layouts overwrite them further down, and the gold, stone and food groups
		// near the end read the values as they stand after that.
		PendingComplications = RandInt(1,2);
		ComplicationTypeGold = RandInt(1,2);

        // Map size
		if (LargeVillage == 1)
		{
			// Only the market layout (LargeVillage 1) can reach PlayerNum 3. In the shown code
			// PlayerNum is used only to pick the map side, the distance set and the village
			// layout.
			PlayerNum = RandInt(1,3); 
			
			// The side grows by 100 per value: 1 gives 200, 2 gives 300 and 3 gives 400.
			if (PlayerNum == 3) 
			{
				MapSize = 400;
			}
			else if (PlayerNum == 2)
			{
				 MapSize = 300;
			}
			else if (PlayerNum == 1)
			{
				 MapSize = 200;
			}
		}
		else
		{
			// The town center layout tests only for 1 and 2, so its map side is 200 or 300.
			PlayerNum = RandInt(1,2);
			
			if (PlayerNum == 2)
			{
				 MapSize = 300;
			}
			else if (PlayerNum == 1)
			{
				 MapSize = 200;
			}
		}

		// The map is square. The fractions passed to SetLocation and PlaceAtLoc below are taken
		// against this side, so the same offset lands farther away on a larger map.
		SetMapSize(MapSize, MapSize);

		PreInitSetup();
		GetTerrain(m_DefaultTerrain);
		// The elevation, land mix and map type set in these calls are what Program.Print later
		// reports as elevation, mix and type.
		SetMapElevationParameters(ElevationType.ElevTurbulence, 0.01f, 7, 0.50f, 8);
		InitializeAsLandWithMix(baseMix, 5.0f, 0.0f);
		UtilsGT_Init();
		SetMapType("grass");

		// Text
		SetStatusText("", 0.10f);

		// Define and place constraints
		Class MainArea = new Class("MainArea");
		// Each ClassDistanceConstraint below names one of these classes and measures against
		// whatever was added to it. In the market layout the market is added to TownCenter, so
		// every TownCenter distance then measures from the market.
		Class TownCenter = new Class("TownCenter");
		Class TradeTarget = new Class("TradeTarget"); 
		Class Storehouse = new Class("Storehouse");
		Class GoldStorehouse = new Class("GoldStorehouse");
		Class EnemySpawn = new Class("EnemySpawn");
		Class Forest  = new Class("Forest");
		Class Hill = new Class("Hill");
		
		// Default values:
		// Minor Village setup:
		float ForestVsForest = 20.0f;
		// These defaults are always replaced, because the if, else if and else below cover every
		// PlayerNum value. The forest distances are the same in all three sets; only the
		// storehouse and gold distances change.
		float ForestVsMainArea = 20.0f;
		float ForestVsTownCenter = 20.0f;
		float ForestVsStorehouse = 10.0f;
		float ForestVsGoldStorehouse = 10.0f;
		float StorehouseVsStorehouse = 30.0f; 
		float StorehouseVsTradeTarget = 60.0f;
		float StorehouseVsGoldStorehouse = 10.0f; 
		float StorehouseVsTownCenter = 60.0f;
		float GoldStorehouseVsGoldStorehouse = 75.0f; 
		float GoldStorehouseVsTownCenter = 350.0f;
		
		// GoldStorehouseVsTownCenter grows with the side: 150 on 200, 240 on 300 and 320 on 400.
		// In every case that is well over half the side, which pushes the gold group toward the
		// far end of the main area.
		if (PlayerNum == 3)
		{
		// Large Village setup:
			ForestVsForest = 20.0f;
			ForestVsMainArea = 20.0f;
			ForestVsTownCenter = 20.0f;
			ForestVsStorehouse = 10.0f;
			ForestVsGoldStorehouse = 10.0f;		
			StorehouseVsStorehouse = 55.0f;
			StorehouseVsTradeTarget = 45.0f;		
			StorehouseVsGoldStorehouse = 75.0f;
			StorehouseVsTownCenter = 75.0f;
			GoldStorehouseVsGoldStorehouse = 250.0f;
			GoldStorehouseVsTownCenter = 320.0f;
		}		
		else if (PlayerNum == 2)
		{
		// Normal Village setup:
			ForestVsForest = 20.0f;
			ForestVsMainArea = 20.0f;
			ForestVsTownCenter = 20.0f;
			ForestVsStorehouse = 10.0f;
			ForestVsGoldStorehouse = 10.0f;		
			StorehouseVsStorehouse = 40.0f;
			StorehouseVsTradeTarget = 30.0f;		
			StorehouseVsGoldStorehouse = 40.0f;
			StorehouseVsTownCenter = 60.0f;
			GoldStorehouseVsGoldStorehouse = 170.0f;
			GoldStorehouseVsTownCenter = 240.0f;
		}
		else
		{
		// Small Village setup:
			ForestVsForest = 20.0f;
			ForestVsMainArea = 20.0f;
			ForestVsTownCenter = 20.0f;
			ForestVsStorehouse = 10.0f;
			ForestVsGoldStorehouse = 10.0f;		
			StorehouseVsStorehouse = 20.0f;
			StorehouseVsTradeTarget = 10.0f;		
			StorehouseVsGoldStorehouse = 30.0f;
			StorehouseVsTownCenter = 35.0f;
			GoldStorehouseVsGoldStorehouse = 130.0f;
			GoldStorehouseVsTownCenter = 150.0f;
		}

		// AvoidAll keeps what carries it 2 apart from objects of type all. It goes on the gold,
		// stone and food groups, on the trade target and on every forest.
		Constraint AvoidAll = new TypeDistanceConstraint ("AvoidAll", "all", 2.0f);
		Constraint ForestVsTradeTarget = new ClassDistanceConstraint ("ForestVsTradeTarget", TradeTarget, 30.0f);	
		Constraint ForestVsForestConstraint = new ClassDistanceConstraint ("ForestVsForest", Forest, ForestVsForest);
		Constraint ForestVsMainAreaConstraint = new ClassDistanceConstraint ("ForestVsMainArea", MainArea, ForestVsMainArea);
		Constraint ForestVsTownCenterConstraint = new ClassDistanceConstraint ("ForestVsTownCenter", TownCenter, ForestVsTownCenter);
		Constraint ForestVsStorehouseConstraint = new ClassDistanceConstraint ("ForestVsStorehouse", Storehouse, ForestVsStorehouse);
		Constraint ForestVsGoldStorehouseConstraint = new ClassDistanceConstraint ("ForestVsGoldStorehouse", GoldStorehouse, ForestVsGoldStorehouse);
		Constraint StorehouseVsStorehouseConstraint = new ClassDistanceConstraint ("StorehouseVsStorehouse", Storehouse, StorehouseVsStorehouse);
		Constraint StorehouseVsTradeTargetConstraint = new ClassDistanceConstraint ("StorehouseVsTradeTarget", TradeTarget, StorehouseVsTradeTarget);
		Constraint GoldStorehouseVsGoldStorehouseConstraint = new ClassDistanceConstraint ("GoldStorehouseVsGoldStorehouse", GoldStorehouse, GoldStorehouseVsGoldStorehouse);
		// This constraint targets the GoldStorehouse class, not Storehouse, so it spaces the stone
		// and food groups from the gold group.
		Constraint StorehouseVsGoldStorehouseConstraint = new ClassDistanceConstraint ("StorehouseVsGoldStorehouse", GoldStorehouse, StorehouseVsGoldStorehouse);
		Constraint StorehouseVsTownCenterConstraint = new ClassDistanceConstraint ("StorehouseVsTownCenter", TownCenter, StorehouseVsTownCenter);
		Constraint GoldStorehouseVsTownCenterConstraint = new ClassDistanceConstraint ("GoldStorehouseVsTownCenter", TownCenter, GoldStorehouseVsTownCenter);
		// The trade target reuses the GoldStorehouseVsTownCenter distance. In the PlayerNum 3
		// layout, for example, the ally town center is kept 320 from the TownCenter class member,
		// the same as the gold group.
		Constraint TradeTargetVsTownCenter = new ClassDistanceConstraint ("TradeTargetVsTownCenter", TownCenter, GoldStorehouseVsTownCenter);
				
		// Text
		SetStatusText("", 0.30f);

		// Define and place continents
		Area Continent01 = new Area("MainArea");
		// This small blob at the human's corner is stretched along three joined influence
		// segments: 0.85,0.85 to 0.60,0.65 to 0.45,0.35 to 0.10,0.30. The result is one path
		// across the map, and the trade target and all resource groups are placed inside it with
		// PlaceInArea.
		Continent01.SetSize(0.05f, 0.05f);
		Continent01.SetLocation(0.85f, 0.85f);
		Continent01.AddInfluenceSegment(0.85f, 0.85f, 0.60f, 0.65f);
		Continent01.AddInfluenceSegment(0.60f, 0.65f, 0.45f, 0.35f);
		Continent01.AddInfluenceSegment(0.45f, 0.35f, 0.10f, 0.30f);
		Continent01.SetCoherence(0.7f);
		Continent01.SetSmoothDistance(18);
		// Membership in MainArea is what ForestVsMainAreaConstraint measures against, and that
		// keeps forests away from this path.
		Continent01.AddToClass(MainArea);
		Continent01.Build();
		
		string townCenter, market, house, storehouse, gTower, caravan, villager, scout, nomads;

		// Strings
		townCenter = UtilsCH_GetPlayerCivUnitBySuffix(m_HumanPlayerID, "Bldg_TownCenter");
		// Each name is the human civ's prefix from m_CivPrefixArray plus the suffix. A civ name
		// missing from m_CivNameArray gives IndexOf -1, and the array lookup then throws
		// IndexOutOfRangeException.
		market = UtilsCH_GetPlayerCivUnitBySuffix(m_HumanPlayerID, "Bldg_Market");
		house = UtilsCH_GetPlayerCivUnitBySuffix(m_HumanPlayerID, "Bldg_House");
		storehouse = UtilsCH_GetPlayerCivUnitBySuffix(m_HumanPlayerID, "Bldg_Storehouse");
		gTower = UtilsCH_GetPlayerCivUnitBySuffix(m_HumanPlayerID, "Bldg_GuardTower");
		caravan = UtilsCH_GetPlayerCivUnitBySuffix(m_HumanPlayerID, "Civ_Caravan");
		villager = UtilsCH_GetPlayerCivUnitBySuffix(m_HumanPlayerID, "Civ_Villager");
		scout = UtilsCH_GetPlayerCivUnitBySuffix(m_HumanPlayerID, "Cav_Scout");
		// Unlike the names above, the nomad unit name is fixed and does not follow the human's
		// civ.
		nomads = "Eg_Cav_NomadCav_C";
		// Every m_COMMON_UNITS entry is forbidden first, and guard tower, villager and caravan are
		// then unforbidden. Each call creates its own trigger with no timer, set to run
		// immediately, in the order written here.
		UtilsCH_ForbidAllUnits(m_HumanPlayerID);
		// This sets the start tech and every age, champion-age and dummy-age tech that is not -1
		// to inactive. UtilsCH_UpgradeTech below turns part of them back on.
		UtilsCH_DisableAllCivTech(m_HumanPlayerID);
		UtilsCH_EnableUnitTypeBySuffix(m_HumanPlayerID, "Bldg_GuardTower");
		UtilsCH_EnableUnitTypeBySuffix(m_HumanPlayerID, "Civ_Villager");
		UtilsCH_EnableUnitTypeBySuffix(m_HumanPlayerID, "Civ_Caravan");

		TechLevelSet t = new TechLevelSet();
		// With PlayerAge 2, the loop in UtilsCH_UpgradeTech runs only while column < 1. So it
		// activates only column 0 (Age II) and its dummy tech, besides the start tech. The delay
		// of 0 makes that trigger run at once instead of waiting on a timer.
		t.PlayerAge = 2; 
		UtilsCH_UpgradeTech(m_HumanPlayerID, t, 0.0f);

		// Initial PLACEMENT OF PLAYERS
		int UnitID = 0;
		// In the town center layout a real town center in the TownCenter class sits at the human's
		// corner. Extras then depend on the two complication values, with all four combinations
		// handled for PlayerNum 1 and 2.
		if (LargeVillage == 2)
		{
			if (PlayerNum == 1)
			{
				// Objects
				ObjectDef DOtownCenter = new ObjectDef("TownCenter");
				DOtownCenter.AddItem(townCenter, 1, 0);
				DOtownCenter.AddToClass(TownCenter);
				DOtownCenter.PlaceAtLoc(m_HumanPlayerID, 0.85f, 0.85f);

				ObjectDef DOnomads = new ObjectDef("Nomads");
				DOnomads.AddItem(nomads, 3, 5);
				DOnomads.PlaceAtLoc(m_HumanPlayerID, 0.75f, 0.85f);	
				
				ObjectDef DOhouses = new ObjectDef("Houses");
				DOhouses.AddItem(house, 4, 5);
				DOhouses.PlaceAtLoc(m_HumanPlayerID, 0.85f, 0.95f);
				// The unit placed for this house group is where the house trigger location after
				// the layouts is read from.
				UnitID = DOhouses.GetUnitPlacedOfPlayer(m_HumanPlayerID);
				
				// Complications
				if (PendingComplications == 1 && ComplicationTypeGold == 1)
				{
					// additional villagers
					ObjectDef DOextravillagers = new ObjectDef("ExtraVillagers");
					DOextravillagers.AddItem(villager, 5, 4);
					DOextravillagers.PlaceAtLoc(m_HumanPlayerID, 0.82f, 0.82f);
				}
				
				else if (PendingComplications == 2 && ComplicationTypeGold == 1)
				{
					ObjectDef DOextravillagers = new ObjectDef("ExtraVillagers");
					DOextravillagers.AddItem(villager, 5, 4);
					DOextravillagers.PlaceAtLoc(m_HumanPlayerID, 0.82f, 0.82f);
					ObjectDef DOgtower1End = new ObjectDef("GuardTower1");
					DOgtower1End.AddItem(gTower, 1, 0);
					// The towers sit 0.12 off the town center along each axis, about 24 on the 200
					// side. The PlayerNum 2 layout uses 0.07 of 300, about 21, so the distance on
					// the ground stays close.
					DOgtower1End.PlaceAtLoc(m_HumanPlayerID, 0.73f, 0.85f);
					ObjectDef DOgtower2End = new ObjectDef("GuardTower2");
					DOgtower2End.AddItem(gTower, 1, 0);
					DOgtower2End.PlaceAtLoc(m_HumanPlayerID, 0.85f, 0.73f);
				}
				
				else if (PendingComplications == 1 && ComplicationTypeGold == 2)
				{
					// additional villagers and a storehouse
					ObjectDef DOextravillagers = new ObjectDef("ExtraVillagers");
					DOextravillagers.AddItem(villager, 10, 4);
					DOextravillagers.PlaceAtLoc(m_HumanPlayerID, 0.82f, 0.82f);
					ObjectDef DOstorehouse = new ObjectDef("Storehouse");
					DOstorehouse.AddItem(storehouse, 1, 0);
					DOstorehouse.PlaceAtLoc(m_HumanPlayerID, 0.93f, 0.85f);				
					// Here this combination unforbids storehouses. With both values 2 in this
					// PlayerNum 1 layout, towers are placed and Bldg_Storehouse stays forbidden.
					UtilsCH_EnableUnitTypeBySuffix(m_HumanPlayerID, "Bldg_Storehouse");
				}
				
				else if (PendingComplications == 2 && ComplicationTypeGold == 2)
				{
					ObjectDef DOextravillagers = new ObjectDef("ExtraVillagers");
					DOextravillagers.AddItem(villager, 10, 4);
					DOextravillagers.PlaceAtLoc(m_HumanPlayerID, 0.83f, 0.82f);
					ObjectDef DOgTower1 = new ObjectDef("GuardTower1");
					DOgTower1.AddItem(gTower, 1, 0);
					DOgTower1.PlaceAtLoc(m_HumanPlayerID, 0.73f, 0.85f);
					ObjectDef DOgTower2 = new ObjectDef("GuardTower2");
					DOgTower2.AddItem(gTower, 1, 0);
					DOgTower2.PlaceAtLoc(m_HumanPlayerID, 0.85f, 0.73f);
				}
			}
			else if (PlayerNum == 2)
			{
				// Objects
				ObjectDef DOtownCenter = new ObjectDef("TownCenter");
				DOtownCenter.AddItem(townCenter, 1, 0);
				DOtownCenter.AddToClass(TownCenter);
				DOtownCenter.PlaceAtLoc(m_HumanPlayerID, 0.85f, 0.85f);

				ObjectDef DOnomads = new ObjectDef("Nomads");
				DOnomads.AddItem(nomads, 3, 5);
				DOnomads.PlaceAtLoc(m_HumanPlayerID, 0.80f, 0.85f);
				
				ObjectDef DOhouses = new ObjectDef("Houses");
				DOhouses.AddItem(house, 4, 5);
				DOhouses.PlaceAtLoc(m_HumanPlayerID, 0.85f, 0.92f);
				UnitID = DOhouses.GetUnitPlacedOfPlayer(m_HumanPlayerID);
				
				// Complications
				if (PendingComplications == 1 && ComplicationTypeGold == 1)
				{
					// additional villagers
					ObjectDef DOextravillagers = new ObjectDef("ExtraVillagers");
					DOextravillagers.AddItem(villager, 5, 4);
					DOextravillagers.PlaceAtLoc(m_HumanPlayerID, 0.84f, 0.84f);
				}
				
				else if (PendingComplications == 2 && ComplicationTypeGold == 1)
				{
					ObjectDef DOextravillagers = new ObjectDef("ExtraVillagers");
					DOextravillagers.AddItem(villager, 5, 4);
					DOextravillagers.PlaceAtLoc(m_HumanPlayerID, 0.84f, 0.84f);
					ObjectDef DOgtower1End = new ObjectDef("GuardTower1");
					DOgtower1End.AddItem(gTower, 1, 0);
					DOgtower1End.PlaceAtLoc(m_HumanPlayerID, 0.78f, 0.85f);
					ObjectDef DOgtower2End = new ObjectDef("GuardTower2");
					DOgtower2End.AddItem(gTower, 1, 0);
					DOgtower2End.PlaceAtLoc(m_HumanPlayerID, 0.85f, 0.78f);
				}
				
				else if (PendingComplications == 1 && ComplicationTypeGold == 2)
				{
					// additional villagers and a storehouse
					ObjectDef DOextravillagers = new ObjectDef("ExtraVillagers");
					DOextravillagers.AddItem(villager, 10, 4);
					DOextravillagers.PlaceAtLoc(m_HumanPlayerID, 0.84f, 0.84f);
					ObjectDef DOstorehouse = new ObjectDef("Storehouse");
					DOstorehouse.AddItem(storehouse, 1, 0);
					DOstorehouse.PlaceAtLoc(m_HumanPlayerID, 0.90f, 0.85f);				
					UtilsCH_EnableUnitTypeBySuffix(m_HumanPlayerID, "Bldg_Storehouse");

				}
				
				else if (PendingComplications == 2 && ComplicationTypeGold == 2)
				{
					ObjectDef DOextravillagers = new ObjectDef("ExtraVillagers");
					DOextravillagers.AddItem(villager, 10, 4);
					DOextravillagers.PlaceAtLoc(m_HumanPlayerID, 0.83f, 0.83f);
					ObjectDef DOgtower1 = new ObjectDef("GuardTower1");
					DOgtower1.AddItem(gTower, 1, 0);
					DOgtower1.PlaceAtLoc(m_HumanPlayerID, 0.77f, 0.85f);
					ObjectDef DOgTower2 = new ObjectDef("GuardTower2");
					DOgTower2.AddItem(gTower, 1, 0);
					DOgTower2.PlaceAtLoc(m_HumanPlayerID, 0.85f, 0.77f);
					// In the PlayerNum 2 layout this combination also unforbids storehouses, which
					// the PlayerNum 1 layout with the same values does not.
					UtilsCH_EnableUnitTypeBySuffix(m_HumanPlayerID, "Bldg_Storehouse");
				}
			}
			else
			{
				// additional villagers, a storehouse and guard towers
				ObjectDef DOextravillagers = new ObjectDef("ExtraVillagers");
				DOextravillagers.AddItem(villager, 10, 4);
				DOextravillagers.PlaceAtLoc(m_HumanPlayerID, 0.84f, 0.84f);
				ObjectDef DOstorehouse = new ObjectDef("Storehouse");
				DOstorehouse.AddItem(storehouse, 1, 0);
				DOstorehouse.PlaceAtLoc(m_HumanPlayerID, 0.90f, 0.85f);			
				ObjectDef DOgTower1 = new ObjectDef("GuardTower1");
				DOgTower1.AddItem(gTower, 1, 0);
				DOgTower1.PlaceAtLoc(m_HumanPlayerID, 0.78f, 0.85f);
				ObjectDef DOgTower2 = new ObjectDef("GuardTower2");
				DOgTower2.AddItem(gTower, 1, 0);
				DOgTower2.PlaceAtLoc(m_HumanPlayerID, 0.85f, 0.78f);	
				UtilsCH_EnableUnitTypeBySuffix(m_HumanPlayerID, "Bldg_Storehouse");		
			}
		}
		else if (LargeVillage == 1)
		{
			// Objects			
			ObjectDef DOmarket = new ObjectDef("Marketplace");
			// In the market layout the market takes the TownCenter class. The gold, stone, food
			// and trade target distances to TownCenter are therefore measured from the market.
			DOmarket.AddItem(market, 1, 0);
			DOmarket.AddToClass(TownCenter);
			DOmarket.PlaceAtLoc(m_HumanPlayerID, 0.85f, 0.85f);

			if (PlayerNum == 1)
			{
				ObjectDef DOvillagers = new ObjectDef("Villagers");
				DOvillagers.AddItem(villager, 20, 8);
				DOvillagers.PlaceAtLoc(m_HumanPlayerID, 0.82f, 0.82f);
				
				ObjectDef DOnomads = new ObjectDef("Nomads");
				DOnomads.AddItem(nomads, 3, 5);
				DOnomads.PlaceAtLoc(m_HumanPlayerID, 0.75f, 0.85f);
			
				ObjectDef DOhouses = new ObjectDef("Houses");
				DOhouses.AddItem(house, 4, 5);
				DOhouses.PlaceAtLoc(m_HumanPlayerID, 0.85f, 0.95f);
				UnitID = DOhouses.GetUnitPlacedOfPlayer(m_HumanPlayerID);
				
				// Storehouses are unforbidden in every PlayerNum 1 market layout, before the
				// complication choice is made.
				UtilsCH_EnableUnitTypeBySuffix(m_HumanPlayerID, "Bldg_Storehouse");
				
				// Complications
				if (PendingComplications == 1)
				{
					ObjectDef DOgtower1End = new ObjectDef("GuardTower1");
					DOgtower1End.AddItem(gTower, 1, 0);
					DOgtower1End.PlaceAtLoc(m_HumanPlayerID, 0.72f, 0.85f);
					ObjectDef DOgtower2End = new ObjectDef("GuardTower2");
					DOgtower2End.AddItem(gTower, 1, 0);
					DOgtower2End.PlaceAtLoc(m_HumanPlayerID, 0.85f, 0.72f);
				}
				else
				{
					ObjectDef DOextravillagers = new ObjectDef("ExtraVillagers");
					DOextravillagers.AddItem(villager, 5, 8);
					DOextravillagers.PlaceAtLoc(m_HumanPlayerID, 0.83f, 0.83f);
					
					ObjectDef DOextranomads = new ObjectDef("ExtraNomads");
					DOextranomads.AddItem(nomads, 2, 5);
					DOextranomads.PlaceAtLoc(m_HumanPlayerID, 0.75f, 0.84f);
					
					ObjectDef DOstorehouse = new ObjectDef("Storehouse");
					DOstorehouse.AddItem(storehouse, 1, 0);
					DOstorehouse.PlaceAtLoc(m_HumanPlayerID, 0.92f, 0.85f);
					
					// Forcing ComplicationTypeGold to 1 gives each gold, stone and food group
					// below a storehouse item. PendingComplications is 2 in this branch, so those
					// groups get no guard tower.
					ComplicationTypeGold = 1;
				}
			}
			else if (PlayerNum == 2)
			{
				ObjectDef DOvillagers = new ObjectDef("Villagers");
				DOvillagers.AddItem(villager, 5, 4);
				DOvillagers.PlaceAtLoc(m_HumanPlayerID, 0.84f, 0.84f);
				
				ObjectDef DOnomads = new ObjectDef("Nomads");
				DOnomads.AddItem(nomads, 3, 5);
				DOnomads.PlaceAtLoc(m_HumanPlayerID, 0.78f, 0.85f);
				
				ObjectDef DOhouses = new ObjectDef("Houses");
				DOhouses.AddItem(house, 4, 5);
				DOhouses.PlaceAtLoc(m_HumanPlayerID, 0.85f, 0.92f);
				UnitID = DOhouses.GetUnitPlacedOfPlayer(m_HumanPlayerID);
				
				// Complications
				if (PendingComplications == 2 && ComplicationTypeGold == 2)
				{
					ObjectDef DOextranomads = new ObjectDef("ExtraNomads");
					DOextranomads.AddItem(nomads, 2, 5);
					DOextranomads.PlaceAtLoc(m_HumanPlayerID, 0.79f, 0.84f);
					
					ObjectDef DOextravillagers = new ObjectDef("ExtraVillagers");
					DOextravillagers.AddItem(villager, 5, 4);
					DOextravillagers.PlaceAtLoc(m_HumanPlayerID, 0.84f, 0.84f);
				
					ObjectDef DOextracaravans = new ObjectDef("Caravans");
					DOextracaravans.AddItem(caravan, 5, 5);
					DOextracaravans.PlaceAtLoc(m_HumanPlayerID, 0.85f, 0.79f);
				
					// An ally town center joins TradeTarget inside the main area. It is kept
					// AvoidAll apart and 240 from the market, the PlayerNum 2 value of
					// GoldStorehouseVsTownCenter.
					ObjectDef DOTFallyEnd = new ObjectDef("TradeTarget");
					DOTFallyEnd.AddItem(townCenter, 1, 0);
					DOTFallyEnd.AddToClass(TradeTarget);
					DOTFallyEnd.AddConstraint(AvoidAll);
					DOTFallyEnd.AddConstraint(TradeTargetVsTownCenter);	
					// Placing with m_AllyPlayerID makes this the ally's building.
					// StorehouseVsTradeTarget on the gold, stone and food groups then measures
					// from it.
					DOTFallyEnd.PlaceInArea(m_AllyPlayerID, Continent01, 1);
					
					UtilsCH_EnableUnitTypeBySuffix(m_HumanPlayerID, "Bldg_Storehouse");
				}
				
				else if (PendingComplications == 2 && ComplicationTypeGold == 1)
				{
					ObjectDef DOextranomads = new ObjectDef("ExtraNomads");
					DOextranomads.AddItem(nomads, 2, 5);
					DOextranomads.PlaceAtLoc(m_HumanPlayerID, 0.80f, 0.84f);
					
					ObjectDef DOextravillagers = new ObjectDef("ExtraVillagers");
					DOextravillagers.AddItem(villager, 20, 10);
					DOextravillagers.PlaceAtLoc(m_HumanPlayerID, 0.84f, 0.84f);
					
					ObjectDef DOstorehouse = new ObjectDef("Storehouse");
					DOstorehouse.AddItem(storehouse, 1, 0);
					DOstorehouse.PlaceAtLoc(m_HumanPlayerID, 0.92f, 0.85f);
				}
				
				else
				{
					// This else is reached whenever PendingComplications is 1, whatever
					// ComplicationTypeGold was. With 2 and 1 set here, each resource group below
					// gets a guard tower and no storehouse.
					ComplicationTypeGold = 2;
					PendingComplications = 1;
					
					ObjectDef DOextracaravans = new ObjectDef("Caravans");
					DOextracaravans.AddItem(caravan, 5, 5);
					DOextracaravans.PlaceAtLoc(m_HumanPlayerID, 0.85f, 0.79f);
					
					ObjectDef DOgtower1End = new ObjectDef("GuardTower1");
					DOgtower1End.AddItem(gTower, 1, 0);
					DOgtower1End.PlaceAtLoc(m_HumanPlayerID, 0.75f, 0.85f);
					ObjectDef DOgtower2End = new ObjectDef("GuardTower2");
					DOgtower2End.AddItem(gTower, 1, 0);
					DOgtower2End.PlaceAtLoc(m_HumanPlayerID, 0.85f, 0.75f);
					
					ObjectDef DOTFallyEnd = new ObjectDef("TradeTarget");
					DOTFallyEnd.AddItem(townCenter, 1, 0);
					DOTFallyEnd.AddToClass(TradeTarget);
					DOTFallyEnd.AddConstraint(AvoidAll);
					DOTFallyEnd.AddConstraint(TradeTargetVsTownCenter);	
					DOTFallyEnd.PlaceInArea(m_AllyPlayerID, Continent01, 1);
					
					UtilsCH_EnableUnitTypeBySuffix(m_HumanPlayerID, "Bldg_Storehouse");
				}
			}
			else
			{
				// The PlayerNum 3 market layout always takes these same values, so its resource
				// groups carry a tower and no storehouse.
				ComplicationTypeGold = 2;
				PendingComplications = 1;
				
				ObjectDef DOextracaravans = new ObjectDef("Caravans");
				DOextracaravans.AddItem(caravan, 5, 5);
				DOextracaravans.PlaceAtLoc(m_HumanPlayerID, 0.85f, 0.82f);
				
				ObjectDef DOextravillagers = new ObjectDef("Villagers");
				DOextravillagers.AddItem(villager, 10, 6);
				DOextravillagers.PlaceAtLoc(m_HumanPlayerID, 0.84f, 0.84f);
				
				ObjectDef DOextranomads = new ObjectDef("ExtraNomads");
				DOextranomads.AddItem(nomads, 1, 5);
				DOextranomads.PlaceAtLoc(m_HumanPlayerID, 0.82f, 0.84f);
				
				ObjectDef DOgtower1End = new ObjectDef("GuardTower1");
				DOgtower1End.AddItem(gTower, 1, 0);
				DOgtower1End.PlaceAtLoc(m_HumanPlayerID, 0.79f, 0.85f);
				ObjectDef DOgtower2End = new ObjectDef("GuardTower2");
				DOgtower2End.AddItem(gTower, 1, 0);
				DOgtower2End.PlaceAtLoc(m_HumanPlayerID, 0.85f, 0.79f);
				
				ObjectDef DOTFallyEnd = new ObjectDef("TradeTarget");
				DOTFallyEnd.AddItem(townCenter, 1, 0);
				DOTFallyEnd.AddToClass(TradeTarget);
				DOTFallyEnd.AddConstraint(AvoidAll);
				DOTFallyEnd.AddConstraint(TradeTargetVsTownCenter);	
				DOTFallyEnd.PlaceInArea(m_AllyPlayerID, Continent01, 1);
				
				// The build-limit overload unforbids storehouses and then adds a BuildLimit of 2
				// for them through TriggerEffect_ModifyProtounit, in the trigger that call has
				// just created.
				UtilsCH_EnableUnitTypeBySuffix(m_HumanPlayerID, "Bldg_Storehouse", 2);
				
				// In this layout the nomads and houses are placed after the trade target. The
				// houses still supply UnitID.
				ObjectDef DOnomads = new ObjectDef("Nomads");
				DOnomads.AddItem(nomads, 3, 5);
				DOnomads.PlaceAtLoc(m_HumanPlayerID, 0.80f, 0.85f);			
				
				ObjectDef DOhouses = new ObjectDef("Houses");
				DOhouses.AddItem(house, 4, 5);
				DOhouses.PlaceAtLoc(m_HumanPlayerID, 0.85f, 0.90f);
				UnitID = DOhouses.GetUnitPlacedOfPlayer(m_HumanPlayerID);
			}
		}
		
		// Every layout gets one scout at 0.80,0.80.
		ObjectDef DOscout = new ObjectDef("Scout");
		DOscout.AddItem(scout, 1, 0);
		DOscout.PlaceAtLoc(m_HumanPlayerID,0.80f, 0.80f);

		// Complication - HouseTrigger
		float x = 0, y = 0;
		// y receives the second map coordinate, the one the camp code calls z. The pair is stored
		// as a trigger location string, the same form the camp code passes to its trigger
		// conditions.
		GetUnitPosition(UnitID, out x, out y);
		m_Houses_loc = GetTriggerLocationString(x, y);
		
		// Complication - GoldMineTrigger With options
		ObjectDef DOGoldStoragehouse;
		if (LargeVillage == 2)
		{
			// The town center layout gets gold mines here, and the market layout gets berry bushes
			// in the else. Both still join GoldStorehouse and store their position in
			// m_GoldStorehouse01_loc.
			DOGoldStoragehouse = new ObjectDef("m_GoldMine");
			DOGoldStoragehouse.AddItem("MineGold", 2, 15);
			DOGoldStoragehouse.AddItem("AIStart", 1, 0);

			// The storehouse and tower items depend on the complication values as they stand after
			// the layouts, including any value a market layout overwrote.
			if (ComplicationTypeGold == 1)
			{
				DOGoldStoragehouse.AddItem(storehouse, 1, 5);
			}
			if (PendingComplications == 1)
			{
				DOGoldStoragehouse.AddItem(gTower, 1, 10);
			}
			DOGoldStoragehouse.AddToClass(GoldStorehouse);
			DOGoldStoragehouse.AddConstraint(AvoidAll);
			// This layout spaces the group by GoldStorehouseVsGoldStorehouse. The else uses
			// StorehouseVsStorehouse against the Storehouse class, which the stone and food groups
			// join only after this placement.
			DOGoldStoragehouse.AddConstraint(GoldStorehouseVsGoldStorehouseConstraint);
			DOGoldStoragehouse.AddConstraint(StorehouseVsTradeTargetConstraint);
			DOGoldStoragehouse.AddConstraint(GoldStorehouseVsTownCenterConstraint);

			DOGoldStoragehouse.PlaceInArea(m_HumanPlayerID, Continent01, 1);
			
			// The first unit placed for this group gives the position saved for the gold trigger
			// location.
			int UnitPlacedOfPlayer = DOGoldStoragehouse.GetUnitPlacedOfPlayer(m_HumanPlayerID);

			x = 0;
			y = 0;
			GetUnitPosition(UnitPlacedOfPlayer, out x, out y);
			m_GoldStorehouse01_loc = GetTriggerLocationString(x, y);

		}
		else
		{
			DOGoldStoragehouse = new ObjectDef("m_GoldMine");
			DOGoldStoragehouse.AddItem("BerryBush", 4, 15);
			DOGoldStoragehouse.AddItem("AIStart", 1, 0);

			if (ComplicationTypeGold == 1)
			{
				DOGoldStoragehouse.AddItem(storehouse, 1, 5);
			}
			if (PendingComplications == 1)
			{
				DOGoldStoragehouse.AddItem(gTower, 1, 10);
			}
			DOGoldStoragehouse.AddToClass(GoldStorehouse);
			DOGoldStoragehouse.AddConstraint(AvoidAll);
			DOGoldStoragehouse.AddConstraint(StorehouseVsStorehouseConstraint);
			DOGoldStoragehouse.AddConstraint(StorehouseVsTradeTargetConstraint);
			DOGoldStoragehouse.AddConstraint(GoldStorehouseVsTownCenterConstraint);

			DOGoldStoragehouse.PlaceInArea(m_HumanPlayerID, Continent01, 1);
			
			int UnitPlacedOfPlayer = DOGoldStoragehouse.GetUnitPlacedOfPlayer(m_HumanPlayerID);

			x = 0;
			y = 0;
			GetUnitPosition(UnitPlacedOfPlayer, out x, out y);
			m_GoldStorehouse01_loc = GetTriggerLocationString(x, y);
		}
		
		// Complication - StoneMineTrigger
		ObjectDef DOStoneStorehouse = new ObjectDef("m_StoneMine");
		DOStoneStorehouse.AddItem("MineStone", 2, 15);
		DOStoneStorehouse.AddItem("AIStart", 1, 0);

		if (ComplicationTypeGold == 1)
		{
			DOStoneStorehouse.AddItem(storehouse, 1, 5);
		}
		if (PendingComplications == 1)
		{
			DOStoneStorehouse.AddItem(gTower, 1, 10);
		}
		// Stone joins Storehouse, so the food group placed next is kept StorehouseVsStorehouse
		// from it. Both groups are also kept StorehouseVsGoldStorehouse from the gold group
		// already placed.
		DOStoneStorehouse.AddToClass(Storehouse);
		DOStoneStorehouse.AddConstraint(AvoidAll);
		DOStoneStorehouse.AddConstraint(StorehouseVsStorehouseConstraint);
		DOStoneStorehouse.AddConstraint(StorehouseVsTradeTargetConstraint);
		DOStoneStorehouse.AddConstraint(StorehouseVsGoldStorehouseConstraint);
		DOStoneStorehouse.AddConstraint(StorehouseVsTownCenterConstraint);

		DOStoneStorehouse.PlaceInArea(m_HumanPlayerID, Continent01, 1);
		
		int UnitPlacedOfPlayerStone = DOStoneStorehouse.GetUnitPlacedOfPlayer(m_HumanPlayerID);
		x = 0;
		y = 0;
		GetUnitPosition(UnitPlacedOfPlayerStone, out x, out y);
		m_StoneStorehouse01_loc = GetTriggerLocationString(x, y);

		// Food Trigger! - Berrybush
		ObjectDef DOFoodStorehouse = new ObjectDef("m_BerryPatch");
		// Food gets six berry bushes and follows the same storehouse and tower rules as the gold
		// and stone groups.
		DOFoodStorehouse.AddItem("BerryBush", 6, 15);
		DOFoodStorehouse.AddItem("AIStart", 1, 0);

		if (ComplicationTypeGold == 1)
		{
			DOFoodStorehouse.AddItem(storehouse, 1, 5);
		}
		if (PendingComplications == 1)
		{
			DOFoodStorehouse.AddItem(gTower, 1, 10);
		}
		DOFoodStorehouse.AddToClass(Storehouse);
		DOFoodStorehouse.AddConstraint(AvoidAll);
		DOFoodStorehouse.AddConstraint(StorehouseVsStorehouseConstraint);
		DOFoodStorehouse.AddConstraint(StorehouseVsTradeTargetConstraint);
		DOFoodStorehouse.AddConstraint(StorehouseVsGoldStorehouseConstraint);
		DOFoodStorehouse.AddConstraint(StorehouseVsTownCenterConstraint);

		DOFoodStorehouse.PlaceInArea(m_HumanPlayerID, Continent01, 1);
		
		int UnitPlacedOfPlayerFood = DOFoodStorehouse.GetUnitPlacedOfPlayer(m_HumanPlayerID);
		x = 0;
		y = 0;
		GetUnitPosition(UnitPlacedOfPlayerFood, out x, out y);
		m_FoodStorehouse01_loc = GetTriggerLocationString(x, y);
		
		// ENEMY conditions
		
		Area Player1 = new Area("Player1");
		// Four tiny quest areas sit one on each map edge. Player1 is at z 0 with x drawn between
		// 0.5 and 0.8, and Player2 at x 0 with z between 0.5 and 0.8. Player3 is at z 1 with x
		// between 0.2 and 0.8, and Player4 at x 1 with z between 0.2 and 0.8.
		Player1.SetSize(0.005f, 0.005f); 
		Player1.SetQuest(true);
		Player1.SetLocation(RandFloat(0.5f, 0.8f), 0.0f);
		Player1.SetCoherence(1.0f);
		Player1.AddToClass(EnemySpawn);
		Player1.Build();

		Area Player2 = new Area("Player2");
		Player2.SetSize(0.005f, 0.005f); 
		Player2.SetQuest(true);
		Player2.SetLocation(0.0f, RandFloat(0.5f, 0.8f));
		Player2.SetCoherence(1.0f);
		Player2.AddToClass(EnemySpawn);
		Player2.Build();

		Area Player3 = new Area("Player3");
		Player3.SetSize(0.005f, 0.005f); 
		Player3.SetQuest(true);
		Player3.SetLocation(RandFloat(0.2f, 0.8f), 1.0f);
		Player3.SetCoherence(1.0f);
		Player3.AddToClass(EnemySpawn);
		Player3.Build();

		Area Player4 = new Area("Player4");
		Player4.SetSize(0.005f, 0.005f); 
		Player4.SetQuest(true);
		Player4.SetLocation(1.0f, RandFloat(0.2f, 0.8f));
		Player4.SetCoherence(1.0f);
		Player4.AddToClass(EnemySpawn);
		Player4.Build();

		// Forests keep 15 from each edge area, so these spots stay clear of trees.
		Constraint ForestVsEnemyLoc01 = new AreaDistanceConstraint ("ForestVsEnemyLoc01", Player1, 15.0f);
		Constraint ForestVsEnemyLoc02 = new AreaDistanceConstraint ("ForestVsEnemyLoc02", Player2, 15.0f);
		Constraint ForestVsEnemyLoc03 = new AreaDistanceConstraint ("ForestVsEnemyLoc03", Player3, 15.0f);
		Constraint ForestVsEnemyLoc04 = new AreaDistanceConstraint ("ForestVsEnemyLoc04", Player4, 15.0f);
		
		// Much Forest
		for(int i=0; i<40; i++)
		{
			// Big Forest
			Area bigForest = new Area("bigForest" + i);
			bigForest.SetWarnFailure(false);
			bigForest.SetSize(RandomMap.AreaTilesToFraction(400), RandomMap.AreaTilesToFraction(650));
			bigForest.SetForestType(forestType);
			bigForest.SetForestDensity(0.40f);
			bigForest.SetForestClumpiness(0.0f);
			bigForest.SetForestUnderbrush(0.0f);
			bigForest.SetMinBlobs(2);
			bigForest.SetMaxBlobs(2);
			bigForest.SetMinBlobDistance(5.0f);
			bigForest.SetMaxBlobDistance(8.0f);
			bigForest.SetCoherence(0.7f);
			bigForest.SetSmoothDistance(4);

			bigForest.AddToClass(Forest);
			bigForest.AddConstraint(AvoidAll);
			// Every forest reuses the same constraint objects. Because each built forest joins the
			// Forest class, ForestVsForest also keeps a new forest 20 from those built before it.
			bigForest.AddConstraint(ForestVsForestConstraint);
			bigForest.AddConstraint(ForestVsMainAreaConstraint);
			bigForest.AddConstraint(ForestVsTownCenterConstraint);
			bigForest.AddConstraint(ForestVsStorehouseConstraint);
			bigForest.AddConstraint(ForestVsGoldStorehouseConstraint);
			bigForest.AddConstraint(ForestVsEnemyLoc01);
			bigForest.AddConstraint(ForestVsEnemyLoc02);
			bigForest.AddConstraint(ForestVsEnemyLoc03);
			bigForest.AddConstraint(ForestVsEnemyLoc04);
			
			// A false return from Build counts toward m_FailCount, and a success resets it to 0.
			// The loop therefore stops at the fifth failure in a row or after 40 tries. For
			// example, fail, fail and success bring the count back to 0, and five more fails then
			// end the loop early. The field is not set to 0 before the loop.
			if(!bigForest.Build())
			{
				m_FailCount++;
				if(m_FailCount<5)
				{
					continue;
				}
				break;
			}
			else
			{
				m_FailCount=0;
			}
		}
		
		// Text
		SetStatusText("", 0.70f);

		// Call PostInitSetup()
		PostInitSetup();

		// Text
		SetStatusText("Done.", 1.00f);
	}

	/// <summary>
	/// Main calls this right after SetMapSize, before the terrain, elevation and land mix are set.
	/// </summary>
	private void PreInitSetup()
	{
	}
}

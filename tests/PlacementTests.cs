/*
 * Checks placement routines reached through reflection, namely PlaceExternalObjects and
 * CreatePlayerAreas, along with RMScript's nested hunting-area, animal and unit-count types.
 * External objects are entries added to the map's ExternalObjects list. PlaceExternalObjects
 * consumes them and returns a set whose ObjectList and GroupingList fields are keyed by entry
 * name. All tests run on NewScript's 400 by 400 map, so an area at fraction 0.25 is centred on
 * tile 100.
 */
using System.Collections.Generic;
using System.Linq;
using RandomMapBuilder;
using ScenEdit_Types;
using Xunit;
using static Kit;

/// <summary>External objects, player areas, hunting grounds, animals and tiered counts.</summary>
public class PlacementTests
{
	/// <summary>
	/// Calls the private PlaceExternalObjects with the quest target class and 1, then reads the
	/// returned set's ObjectList and GroupingList fields by reflection because that set's type is
	/// not named here.
	/// </summary>
	private static (Dictionary<string, ObjectDef> Objects, Dictionary<string, Grouping> Groupings) PlaceExternalObjects(RMScript script, Class questTarget)
	{
		object set = Call(script, "PlaceExternalObjects", questTarget, 1f);
		return ((Dictionary<string, ObjectDef>)set.GetType().GetField("ObjectList").GetValue(set),
			(Dictionary<string, Grouping>)set.GetType().GetField("GroupingList").GetValue(set));
	}

	[Fact]
	public void ExternalObjects()
	{
		RMScript script = NewScript();
		Camp();
		// Two chests for team 2 flagged with the quest target indicator, and a Ruins grouping for
		// team 1 forced to the area's centre.
		M.ExternalObjects.Add(new ExternalObject { Area = "Camp", Team = 2, Name = "Chest", Data = "Qst_Chest", Count = 2, UseQuestTargetIndicator = true });
		M.ExternalObjects.Add(new ExternalObject { Area = "Camp", Team = 1, Type = "group", Name = "Ruins", Data = "Ruins.xml", ForceToCenter = true, RotateUnitOrientations = true });
		Class questTarget = new Class("QuestTarget");

		var placed = PlaceExternalObjects(script, questTarget);

		Unit[] chests = M.Units.Where(u => u.Proto == "Qst_Chest").ToArray();
		Assert.Equal(2, chests.Length);
		Assert.All(chests, c => Assert.Equal(2, c.Owner));
		// Chests land within 23 tiles of the Camp centre at 100.
		Assert.All(chests, c => Assert.InRange(c.X, 100f - 23f, 100f + 23f));
		Assert.Equal(new[] { questTarget }, placed.Objects["Chest"].Classes);
		Assert.Equal("Effects\\GamePlay\\Highlight\\Highlight.xml", placed.Objects["Chest"].Settings["QuestTargetIndicator"]);
		Unit ruins = M.Groupings.Single();
		// ForceToCenter puts the grouping exactly on the centre, (100, 100).
		Assert.Equal(("Ruins.xml", 1, 100f, 100f), (ruins.Proto, ruins.Owner, ruins.X, ruins.Z));
		Assert.Equal(new[] { questTarget }, placed.Groupings["Ruins"].Classes);
		Assert.Equal(("True", "True"), (placed.Groupings["Ruins"].Settings["PlaceOffMapOK"], placed.Groupings["Ruins"].Settings["RotateUnitOrientations"]));
	}

	[Fact]
	public void ExternalObjects_SkippedEntries_ZeroCount_AndTheAreasSettings()
	{
		RMScript script = NewScript();
		Camp();
		Constraint avoid = new TypeDistanceConstraint("AvoidAll", "all", 2f);
		// Constraints and centre placement registered for the Camp area apply to every object
		// placed there.
		script.mQuestTargetConstraints["Camp"] = new List<Constraint> { avoid };
		script.SetQuestTargetPlaceAtCenter("Camp", true);
		// Entries with an unknown area, team -1 or empty data are dropped entirely. A zero count
		// keeps the entry but places no unit.
		M.ExternalObjects.Add(new ExternalObject { Area = "Nowhere", Team = 1, Name = "Lost", Data = "Qst_Chest" });
		M.ExternalObjects.Add(new ExternalObject { Area = "Camp", Team = -1, Name = "NoTeam", Data = "Qst_Chest" });
		M.ExternalObjects.Add(new ExternalObject { Area = "Camp", Team = 1, Name = "NoData", Data = "" });
		M.ExternalObjects.Add(new ExternalObject { Area = "Camp", Team = 1, Name = "None", Data = "Qst_Chest", Count = 0 });
		M.ExternalObjects.Add(new ExternalObject { Area = "Camp", Team = 1, Name = "Centred", Data = "Qst_Statue" });

		var placed = PlaceExternalObjects(script, null);

		// Key order follows the entries' order.
		Assert.Equal(new[] { "None", "Centred" }, placed.Objects.Keys);
		Assert.DoesNotContain(M.Units, u => u.Proto == "Qst_Chest");
		Unit statue = M.Units.Single();
		Assert.Equal(("Qst_Statue", 100f, 100f), (statue.Proto, statue.X, statue.Z));
		// The statue is centred by the area's setting and carries the area's constraint.
		Assert.Equal(new[] { avoid }, placed.Objects["Centred"].Constraints);
	}

	[Fact]
	public void ExternalObjects_GoToTheCentreOfAPlayerAreaNamedAfterItsCounter()
	{
		RMScript script = NewScript();
		// Players 1 and 3 are human here, so player 3's area is the second one created and is
		// named Player2.
		M.Players[3].Human = true;
		Call(script, "CreatePlayerAreas", new Class("PlayerArea"), 100);
		M.ExternalObjects.Add(new ExternalObject { Area = "Player2", Team = 3, Name = "Gift", Data = "Qst_Chest" });

		PlaceExternalObjects(script, null);

		Unit gift = M.Units.Single();
		// The Player2 area's centre is (200, 200) on this map.
		Assert.Equal((200f, 200f), (gift.X, gift.Z));
	}

	[Fact]
	public void PlayerAreas()
	{
		RMScript script = NewScript();

		Call(script, "CreatePlayerAreas", new Class("PlayerArea"), 100);

		Area area = M.Areas.Single();
		// On a fresh setup only player 1 gets an area, placed at 0.85, 0.85 and built.
		Assert.Equal(("Player1", 0.85f, 0.85f, true), (area.Name, area.X, area.Z, area.Built));
		Assert.Equal((RandomMap.AreaTilesToFraction(100), RandomMap.AreaTilesToFraction(100)), (area.MinSize, area.MaxSize));
		Assert.Equal("1", area.Settings["PlayersArea"]);
		// Each created player area is registered for centre placement of quest targets.
		Assert.Equal(new Dictionary<string, bool> { { "Player1", true } }, script.mQuestTargetPlaceAtCenter);
	}

	[Fact]
	public void PlayerAreas_WithAI_WithoutSpectators()
	{
		RMScript script = NewScript();
		M.Players[2].Spectator = true;

		// The two flags bring AI players in and leave spectators out.
		Call(script, "CreatePlayerAreas", new Class("PlayerArea"), 100, true, false);

		// Player 2, a spectator, is skipped, so player 3's area takes the name Player2 and sits at
		// X 0.5.
		Assert.Equal(new[] { ("Player1", 0.85f, "1"), ("Player2", 0.5f, "3") }, M.Areas.Select(a => (a.Name, a.X, a.Settings["PlayersArea"])));
		Assert.Equal("greek\\citytile01_df", M.Areas[0].Settings["TerrainType"]);
		Assert.Equal(new[] { "Player1", "Player2" }, script.mQuestTargetPlaceAtCenter.Keys);
	}

	[Fact]
	public void HuntingGrounds()
	{
		NewScript();
		RMScript.DeerHuntingArea hunt = new RMScript.DeerHuntingArea("Greek Inland", 5);

		// Place returns true once the area is built.
		Assert.True(hunt.Place());

		Assert.True(hunt.MainArea.Built);
		Assert.Equal("Greek\\forestfloor21_df", hunt.MainArea.Settings["TerrainType"]);
		Assert.Equal(5, Count(0, "deer"));
		Assert.InRange(Count(0, "TreeGreekOak"), 1, 2);
		// Owner 0 holds the animals and decoration: 5 deer, one or two oaks, and one to three
		// bushes and rocks together.
		Assert.InRange(Count(0, "Env_GreekBush") + Count(0, "Env_GreekRocks"), 1, 3);
	}

	[Theory]
	[InlineData("celtic alps", false, "Celt\\forestfloor41_df", "TreeCeltAlpPine")]
	[InlineData("Indian Marsh", false, "Indian\\ForestFloor01_df", "TreeIndianPalm")]
	[InlineData("Indian Marsh", true, "Greek\\forestfloor11_df", "TreeGreekPine")]
	[InlineData("Atlantis", false, "Greek\\forestfloor11_df", "TreeGreekPine")]
	public void HuntingGrounds_RegionTable_AndItsFallback(string region, bool generic, string floor, string tree)
	{
		NewScript();
		// The generic hunting area in Indian Marsh and the unknown region Atlantis both end up
		// with the Greek pine floor and trees.
		RMScript.HuntingArea hunt = generic ? new RMScript.GenericHuntingArea(region, "boar", 3) : new RMScript.DeerHuntingArea(region, 3);

		hunt.Place();

		Assert.Equal(floor, hunt.MainArea.Settings["TerrainType"]);
		Assert.InRange(Count(0, tree), 1, 2);
		Assert.Equal(3, Count(0, generic ? "boar" : "deer"));
	}

	[Fact]
	public void RandomAnimal()
	{
		NewScript();
		RMScript.AnimalCollective.AnimalData wolf = new RMScript.AnimalCollective.AnimalData { Protounit = "wolf", ExcludeList = new List<string> { "Greek Coast" } };
		RMScript.AnimalCollective.AnimalData bear = new RMScript.AnimalCollective.AnimalData { Protounit = "bear", ExcludeList = new List<string> { "Celtic Alps" } };
		RMScript.AnimalCollective.AnimalData deer = new RMScript.AnimalCollective.AnimalData { Protounit = "deer" };
		List<RMScript.AnimalCollective.AnimalData> animals = new List<RMScript.AnimalCollective.AnimalData> { wolf, bear, deer };

		// Sixty draws are taken, each from a new collective, on the seeded setup.
		string[] drawn = Enumerable.Range(0, 60).Select(i => new RMScript.AnimalCollective().GetRandomAnimalData(animals, "Greek Coast").Protounit).ToArray();

		// Wolf lists Greek Coast as excluded, so it is never drawn there, while bear and deer both
		// appear.
		Assert.DoesNotContain("wolf", drawn);
		Assert.Equal(new[] { "bear", "deer" }, drawn.Distinct().OrderBy(a => a));
	}

	[Theory]
	[InlineData(1, 2)]
	[InlineData(2, 4)]
	[InlineData(3, 6)]
	[InlineData(4, 8)]
	[InlineData(5, 10)]
	[InlineData(0, 1)]
	public void TieredUnitCounts(int tier, int count)
	{
		// Tiers 1 to 5 pick the matching count out of 2, 4, 6, 8 and 10; tier 0 gives 1. The
		// maintain count stays -1.
		RMScript.UnitDataSet units = new RMScript.UnitDataSet("Npc_Inf_Bandit", 2, 4, 6, 8, 10, tier);

		Assert.Equal(("Npc_Inf_Bandit", count, -1), (units.UnitType, units.UnitCount, units.MaintainCount));
	}
}

/*
 * Runs the whole of Main through RunMain and checks what it records. This covers the map's size
 * and terrain, the player's starting units, the village branch chosen by the seed, the
 * civilisation restrictions and tech triggers, the player tier quest variable and the bandit and
 * ram attack schedule. Each test resets the map through Kit's setup first, so results depend only
 * on the seed, civilisation and level passed in. Tests that use NewScript and Call instead check
 * one builder on its own, without Main's sequence around it.
 */
using System.Linq;
using RandomMapBuilder;
using ScenEdit;
using Xunit;
using static Kit;

/// <summary>Main: the quest map, the civilisation's limits, the player tier and the attack schedule.</summary>
public class MapTests
{
	[Fact]
	public void BuildTheQuestMap()
	{
		// Seed 1, with the default Greek civilisation and level 20.
		RunMain(1);

		Assert.Equal((400f, 400f, "greek_coast", "grass"), (M.SizeX, M.SizeZ, M.Mix, M.Type));
		Assert.StartsWith("ElevTurbulence", M.Elevation);
		// The last status entry, "Done." at progress 1, shows Main ran to its end.
		Assert.Equal(("Done.", 1f), M.Status.Last());
		Area main = RandomMap.FindArea("MainArea");
		Assert.True(main.Built);
		Assert.Equal((0.85f, 0.85f), (main.X, main.Z));
		Assert.Equal(1, Count(1, "Gr_Bldg_Market"));
		Assert.Equal(1, Count(1, "Gr_Cav_Scout"));
		// Count(3, ...) counts player 3's units; that player is the ally whose town centre serves
		// as a trade target.
		Assert.Equal(1, Count(3, "Gr_Bldg_TownCenter"));
		Assert.Equal(2, Count(1, "MineStone"));

		// The three sites, each marked by its AIStart, are the bandits' targets.
		string[] sites = M.Units.Where(u => u.Proto == "AIStart").Select(u => RandomMap.GetTriggerLocationString(u.X, u.Z)).ToArray();
		Assert.Equal(3, sites.Length);
		// Every move trigger of army 1001 except its loop targets one of the three sites; both
		// sides are sorted, so the order of the moves does not matter.
		Assert.Equal(sites.OrderBy(s => s), M.Triggers.Where(t => t.Name.StartsWith("UtilsAH_A1001_MOVE_") && t.Name != "UtilsAH_A1001_MOVE_LOOP")
			.Select(t => t.Do("Army Move")["DstPoint"]).OrderBy(s => s));

		// The enemy spawn areas lie on the four edges.
		Assert.Equal(0f, RandomMap.FindArea("Player1").Z);
		// Player1 to Player4 sit on the south, west, north and east edges, in fractions where 0
		// and 1 are the map's bounds.
		Assert.Equal(0f, RandomMap.FindArea("Player2").X);
		Assert.Equal(1f, RandomMap.FindArea("Player3").Z);
		Assert.Equal(1f, RandomMap.FindArea("Player4").X);

		Area[] forests = M.Areas.Where(a => a.Name.StartsWith("bigForest")).ToArray();
		// Forty forest areas named bigForest are made, each with the Greek Coast forest type.
		Assert.Equal(40, forests.Length);
		Assert.All(forests, f => Assert.Equal("Greek Coast Forest", f.Settings["ForestType"]));
	}

	/// <summary>Each size and complication branch of Main's village options (the large village has
	/// at most two players). Counts are player 1's, sites included; trade targets are the ally's.</summary>
	[Theory]
	[InlineData(8, 200, "Bldg_TownCenter", 5, 3, 3, 3, 0, 0, 6, 0)]
	[InlineData(21, 200, "Bldg_TownCenter", 5, 3, 2, 3, 0, 0, 6, 0)]
	[InlineData(36, 200, "Bldg_TownCenter", 10, 3, 3, 1, 0, 0, 6, 1)]
	[InlineData(4, 200, "Bldg_TownCenter", 10, 3, 2, 0, 0, 0, 6, 0)]
	[InlineData(2, 300, "Bldg_TownCenter", 5, 3, 3, 3, 0, 0, 6, 0)]
	[InlineData(38, 300, "Bldg_TownCenter", 5, 3, 2, 3, 0, 0, 6, 0)]
	[InlineData(56, 300, "Bldg_TownCenter", 10, 3, 3, 1, 0, 0, 6, 1)]
	[InlineData(6, 300, "Bldg_TownCenter", 10, 3, 2, 0, 0, 0, 6, 1)]
	[InlineData(22, 200, "Bldg_Market", 20, 3, 5, 3, 0, 0, 10, 1)]
	[InlineData(3, 200, "Bldg_Market", 25, 5, 0, 4, 0, 0, 10, 1)]
	[InlineData(14, 300, "Bldg_Market", 10, 5, 0, 0, 5, 1, 10, 1)]
	[InlineData(51, 300, "Bldg_Market", 25, 5, 0, 4, 0, 0, 10, 0)]
	[InlineData(5, 300, "Bldg_Market", 5, 3, 5, 0, 5, 1, 10, 1)]
	[InlineData(1, 400, "Bldg_Market", 10, 4, 5, 0, 5, 1, 10, 2)]
	public void Main_VillageOptions(int seed, int size, string centre, int villagers, int nomads, int towers, int storehouses,
		int caravans, int tradeTargets, int berryBushes, int storehouseEnabled)
	{
		// Each row pins a seed that leads Main into one branch. For example, seed 1 gives a 400
		// map with a market, 10 villagers and storehouseEnabled 2.
		RunMain(seed);

		Assert.Equal(size, M.SizeX);
		Assert.Equal(1, Count(1, "Gr_" + centre));
		Assert.Equal(4, Count(1, "Gr_Bldg_House"));
		Assert.Equal((villagers, nomads, towers, storehouses, caravans, tradeTargets, berryBushes),
			(Count(1, "Gr_Civ_Villager"), Count(1, "Eg_Cav_NomadCav_C"), Count(1, "Gr_Bldg_GuardTower"), Count(1, "Gr_Bldg_Storehouse"),
			Count(1, "Gr_Civ_Caravan"), Count(3, "Gr_Bldg_TownCenter"), Count(1, "BerryBush")));
		// Gold mines appear only alongside 6 berry bushes, which the town-centre rows show.
		Assert.Equal(berryBushes == 6 ? 2 : 0, Count(1, "MineGold"));
		Trigger[] enabling = M.Triggers.Where(t => t.Effects.Any(e => e["ProtoUnit"] == "Gr_Bldg_Storehouse" && e.Name == "Unforbid and Enable Unit")).ToArray();
		// storehouseEnabled 0 means no trigger unforbids storehouses; 1 or 2 means exactly one
		// does.
		Assert.Equal(storehouseEnabled == 0 ? 0 : 1, enabling.Length);
		// Only storehouseEnabled 2 also adds a Modify ProtoUnit effect with Delta 2; otherwise the
		// lookup yields null.
		Assert.Equal(storehouseEnabled == 2 ? "2" : null, enabling.SelectMany(t => t.Effects).FirstOrDefault(e => e.Name == "Modify ProtoUnit")?["Delta"]);
	}

	[Fact]
	public void RestrictThePlayersCivilisation()
	{
		// The Egyptian civilisation shows that proto names take the civ's prefix, Eg_ here.
		RunMain(1, "Egyptian");

		string[] common = { "Bldg_TownCenter", "Bldg_Market", "Bldg_House", "Bldg_Storehouse", "Bldg_GuardTower", "Civ_Villager", "Civ_Caravan", "Cav_Scout" };
		Trigger forbid = T("UtilsCH_1001");
		// The forbid trigger runs immediately, and its effects follow the common list in order,
		// each for player 1.
		Assert.True(forbid.RunImmediately);
		Assert.Equal(common.Select(s => "Eg_" + s), forbid.Effects.Select(e => e["ProtoUnit"]));
		Assert.All(forbid.Effects, e => Assert.Equal(("Forbid and Disable Unit", "1"), (e.Name, e["PlayerID"])));

		// Order and repeats are checked exactly, and every tech is set to status 0.
		Assert.Equal(new[] { "113", "110", "111", "112", "110", "111", "112", "442", "443", "444" }, T("UtilsCT_1001").Effects.Select(e => e["TechID"]));
		Assert.All(T("UtilsCT_1001").Effects, e => Assert.Equal("0", e["Status"]));

		// Four later triggers unforbid a guard tower, villager, caravan and storehouse, in that
		// order.
		Assert.Equal(new[] { "Eg_Bldg_GuardTower", "Eg_Civ_Villager", "Eg_Civ_Caravan", "Eg_Bldg_Storehouse" },
			new[] { "UtilsCH_1002", "UtilsCH_1003", "UtilsCH_1004", "UtilsCH_1005" }.Select(n => T(n).Do("Unforbid and Enable Unit")["ProtoUnit"]));
		TriggerItem limit = T("UtilsCH_1005").Do("Modify ProtoUnit");
		// The storehouse unforbid also modifies field 10 by a delta of 2.
		Assert.Equal(("Eg_Bldg_Storehouse", "10", "2"), (limit["ProtoUnit"], limit["Field"], limit["Delta"]));

		// Age II: the start tech, the first age tech and its dummy.
		Assert.Equal(new[] { "113", "110", "442" }, T("UtilsCT_1002").Effects.Select(e => e["TechID"]));
		// Each of the three techs of the second tech trigger gets status 2.
		Assert.All(T("UtilsCT_1002").Effects, e => Assert.Equal("2", e["Status"]));
		// The market is still placed even though its proto was forbidden.
		Assert.Equal(1, Count(1, "Eg_Bldg_Market"));
	}

	[Fact]
	public void CivTechs_SkipMissingTechs_AndWaitForTheDelay()
	{
		RMScript script = NewScript();
		script.UtilsCH_DisableAllCivTech(1);
		// A PlayerAge of 4 with a 30-second delay.
		script.UtilsCH_UpgradeTech(1, new RMScript.TechLevelSet { PlayerAge = 4 }, 30f);

		Assert.Equal(new[] { "74", "0", "1", "2", "0", "1498", "1179" }, T("UtilsCT_1001").Effects.Select(e => e["TechID"]));
		Trigger upgrade = T("UtilsCT_1002");
		Assert.Equal(new[] { "74", "0", "1", "2" }, upgrade.Effects.Select(e => e["TechID"]));
		Assert.Equal("30", upgrade.If("Timer")["Seconds"]);
		// The delay becomes a Timer condition, so the upgrade trigger does not run immediately.
		Assert.False(upgrade.RunImmediately);
	}

	[Fact]
	public void PlayerTier()
	{
		// At level 31 the tier comes out as 3.
		RunMain(1, "Greek", 31);

		Trigger tier = T("UtilsGT_1001");
		Assert.True(tier.RunImmediately);
		Assert.Equal(("GT_PlayerTier", "3"), (tier.Do("Quest Var Set")["QVName"], tier.Do("Quest Var Set")["Value"]));
	}

	[Theory]
	[InlineData(19, "1")]
	[InlineData(24, "1")]
	[InlineData(25, "2")]
	[InlineData(40, "5")]
	[InlineData(45, "5")]
	public void PlayerTier_KeepsTheLevelInBounds_AndIsSetOnce(int level, string tier)
	{
		// Sample values: 19 and 24 give tier 1, 25 gives 2, and 40 and 45 both give 5, so levels
		// outside the range clamp to 1 and 5.
		RMScript script = NewScript();
		M.Players[1].Level = level;
		Call(script, "UtilsGT_Init");
		// A second init call adds no second trigger; Single fails if one were added.
		Call(script, "UtilsGT_Init");

		Assert.Equal(tier, M.Triggers.Single().Do("Quest Var Set")["Value"]);
	}

	[Fact]
	public void EnemyAttackSchedule()
	{
		RunMain(1);

		// The first four waves fall 30 seconds apart from 45. From 165 on, waves come in pairs 5
		// seconds apart every 30 seconds until a last single wave at 915: 4 + 25 × 2 + 1 = 55.
		float[] times = { 45, 75, 105, 135, 165, 170, 195, 200, 225, 230, 255, 260, 285, 290, 315, 320, 345, 350, 375, 380, 405, 410,
			435, 440, 465, 470, 495, 500, 525, 530, 555, 560, 585, 590, 615, 620, 645, 650, 675, 680, 705, 710, 735, 740, 765, 770,
			795, 800, 825, 830, 855, 860, 885, 890, 915 };
		Trigger[] bandits = M.Triggers.Where(t => t.Effects.Any(e => e["ProtoName"] == "Npc_Inf_Bandit")).ToArray();
		// Triggers are compared in creation order, so the schedule's order matters.
		Assert.Equal(times.Select(t => t.ToString()), bandits.Select(t => t.If("Timer")["Seconds"]));
		// Markers placed in Player1-Player4, then in Player2 and Player1 for the two rams.
		string[] spawns = M.Units.Where(u => u.Proto == "Qst_SpawnPoint2").Select(u => RandomMap.GetTriggerLocationString(u.X, u.Z)).ToArray();
		// Six markers in all: the first four are bandit spawns, and the last two serve the rams in
		// order.
		Assert.Equal(6, spawns.Length);
		Assert.All(bandits, t =>
		{
			Assert.Contains(t.Do("Army Deploy")["Location"], spawns.Take(4));
			// The condition order is checked exactly: population under 180 and ATTACK_COMPLETE
			// still 0 gate every bandit wave.
			Assert.Equal(new[] { "Player Population", "Quest Var Check", "Timer" }, t.Conditions.Names());
			Assert.Equal("<", t.If("Player Population")["Oper"]);
			Assert.Equal("180", t.If("Player Population")["Count"]);
			Assert.Equal("ATTACK_COMPLETE", t.If("Quest Var Check")["QVName"]);
			Assert.Equal("0", t.If("Quest Var Check")["Value"]);
		});
		// Army 1001's return loop waits 19 seconds and moves it back to its own deploy point.
		Assert.Equal("19", T("UtilsAH_A1001_MOVE_LOOP").If("Timer")["Seconds"]);
		Assert.Equal("2", T("UtilsAH_A1001_MOVE_0").If("Army Owned")["PlayerID"]);
		Assert.Equal(T("UtilsAH_A1001_DEPLOY").Do("Army Deploy")["Location"], T("UtilsAH_A1001_MOVE_LOOP").Do("Army Move")["DstPoint"]);

		Trigger[] rams = M.Triggers.Where(t => t.Effects.Any(e => e["ProtoName"] == "Gr_Sie_BatteringRam")).ToArray();
		// The ram waves deploy at the fifth and sixth markers, in that order.
		Assert.Equal(spawns.Skip(4), rams.Select(r => r.Do("Army Deploy")["Location"]));
		Assert.All(rams, ram =>
		{
			TriggerItem gold = ram.If("Player Resource Count");
			Assert.Equal(("1", "gold", ">=", "1500"), (gold["PlayerID"], gold["ResName"], gold["Oper"], gold["Amount"]));
			Assert.False(ram.Active);
			// Stripping "_DEPLOY" from a ram trigger's name gives its wave prefix, which is used
			// to find the DELAY and LOOP triggers.
			string wave = ram.Name.Replace("_DEPLOY", "");
			Assert.Equal("180", T(wave + "_DELAY").If("Timer")["Seconds"]);
			Assert.Equal("30", T(wave + "_LOOP").If("Timer")["Seconds"]);
			Assert.Equal(ram.ID.ToString(), T(wave + "_LOOP").Do("Fire Event")["EventID"]);
		});
		// Army 1056's first move goes to the same site as army 1001's.
		Assert.Equal(T("UtilsAH_A1001_MOVE_0").Do("Army Move")["DstPoint"], T("UtilsAH_A1056_MOVE_0").Do("Army Move")["DstPoint"]);
	}
}

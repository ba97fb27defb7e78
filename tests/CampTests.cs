/*
 * Exercises the camp builders UtilsCA_MakeCampInArea, UtilsCA_MakeCampAtLoc and
 * UtilsCA_MakeCampAtLocForceArmy, plus the area helpers beneath them, by reading back the units,
 * armies and triggers they record on the current map. Each test starts a fresh 400 by 400 map
 * through NewScript and places its areas with Kit helpers. It then calls a builder and looks
 * triggers up by their generated names; on a fresh map these are numbered from 1001 and carry
 * CAMPA for area camps or CAMPL for camps at a location. A camp is a spawn trigger that deploys at
 * the factory and can fire a move trigger toward a target.
 */
using System.Collections.Generic;
using System.Linq;
using RandomMapBuilder;
using ScenEdit;
using ScenEdit_Types;
using Xunit;
using static Kit;

/// <summary>Camps and the area helpers they rest on.</summary>
public class CampTests
{
	[Fact]
	public void Camps()
	{
		RMScript script = NewScript();
		Area area = Camp();
		// The area at 0.8, 0.8 becomes the camp's move target, passed as a trigger location
		// string.
		string target = Locations(script, 0.8f, 0.8f)[0];

		// A zero fourth argument leaves out the start trigger, which Camps_OptionalParts_InArea
		// gets by passing 20; the 30 becomes the spawn trigger's timer.
		int spawn = script.UtilsCA_MakeCampInArea(2, "Bldg_Camp", "Npc_Inf_Bandit", 0f, 30f, target, new Class("Spawner"), area, 0f, 0f);

		Unit factory = M.Units.Single(u => u.Proto == "Bldg_Camp");
		// The factory's own position, as a trigger location string, is both where units deploy and
		// the point the distance condition measures against.
		string at = RandomMap.GetTriggerLocationString(factory.X, factory.Z);
		Assert.Equal(2, factory.Owner);
		// The Camp area sits at a quarter of the 400-tile width, so X / 400 lands near 0.25. The
		// 0.06 slack, about 24 tiles, allows for placement inside the area.
		Assert.InRange(factory.X / 400, 0.25f - 0.06f, 0.25f + 0.06f);
		Army spawnArmy = M.Armies.Single(a => a.Name == "UtilsCA_CAMPA_1001_ARMY_SPAWN");
		Assert.Equal(new[] { factory.ID }, spawnArmy.Units);

		Trigger trigger = T("UtilsCA_CAMPA_1001_TRIGGER_SPAWN"), move = T("UtilsCA_CAMPA_1001_TRIGGER_MOVE");
		Assert.Equal(trigger.ID, spawn);
		// Active with ResetTimer set, the spawn repeats every 30 seconds rather than firing once.
		Assert.Equal((true, true), (trigger.Active, trigger.ResetTimer));
		Assert.Equal(new[] { "Timer", "Army Distance To Point", "Player Population", "Quest Var Check" }, trigger.Conditions.Names());
		Assert.Equal("30", trigger.If("Timer")["Seconds"]);
		// SrcArmy is written as owner,armyID, so "2," plus the factory army's ID here; the
		// distance condition uses 10.
		Assert.Equal(("2," + spawnArmy.ID, at, "10"), (trigger.If("Army Distance To Point")["SrcArmy"], trigger.If("Army Distance To Point")["DstPoint"], trigger.If("Army Distance To Point")["Distance"]));
		TriggerItem deploy = trigger.Do("Army Deploy");
		Assert.Equal(("Npc_Inf_Bandit", at, "1", "true"), (deploy["ProtoName"], deploy["Location"], deploy["Count"], deploy["Clear"]));
		// The spawn fires the move trigger by ID, and that trigger moves the same army the deploy
		// fills to the target.
		Assert.Equal(move.ID.ToString(), trigger.Do("Fire Event")["EventID"]);
		Assert.Equal((target, deploy["SrcArmy"]), (move.Do("Army Move")["DstPoint"], move.Do("Army Move")["SrcArmy"]));
	}

	[Fact]
	public void Camps_NoAreaOrNoFactory_GiveMinusOne()
	{
		RMScript script = NewScript();
		Area area = new Area("CampArea");

		// A null area yields -1.
		Assert.Equal(-1, script.UtilsCA_MakeCampInArea(2, "Bldg_Camp", "Npc_Inf_Bandit", 0f, 30f, null, new Class("Spawner"), null, 0f, 0f));
		// An empty factory proto also yields -1 inside an area, although the at-location builder
		// accepts one.
		Assert.Equal(-1, script.UtilsCA_MakeCampInArea(2, "", "Npc_Inf_Bandit", 0f, 30f, null, new Class("Spawner"), area, 0f, 0f));
		// Failure records nothing: no partial triggers or armies are left behind.
		Assert.Empty(M.Triggers);
		Assert.Empty(M.Armies);
	}

	[Fact]
	public void Camps_OptionalParts_InArea()
	{
		RMScript script = NewScript();
		Area area = Camp();

		// The extra arguments add a grouping "Camp.xml" offset 10 and 5 from the factory, the
		// quest variable CAMP_DONE and a unit cap of 4; the target is null.
		int spawn = script.UtilsCA_MakeCampInArea(2, "Bldg_Camp", "Npc_Inf_Bandit", 20f, 30f, null, new Class("Spawner"), area, 5f, 5f,
			"Camp.xml", 10f, 5f, true, "CAMP_DONE", 4);

		Trigger trigger = T("UtilsCA_CAMPA_1001_TRIGGER_SPAWN"), start = T("UtilsCA_CAMPA_1001_TRIGGER_START");
		// With a 20-second start delay the spawn begins inactive, and the start trigger's Fire
		// Event switches it on.
		Assert.False(trigger.Active);
		Assert.Equal(("20", spawn.ToString()), (start.If("Timer")["Seconds"], start.Do("Fire Event")["EventID"]));
		Assert.Equal(("<", "4"), (trigger.If("Player Unit Count")["Oper"], trigger.If("Player Unit Count")["Count"]));
		Assert.Equal("CAMP_DONE", trigger.Conditions.First(c => c.Name == "Quest Var Check")["QVName"]);
		// A null target drops both the move trigger and the spawn's Fire Event.
		Assert.DoesNotContain(M.Triggers, t => t.Name.EndsWith("_TRIGGER_MOVE"));
		Assert.DoesNotContain("Fire Event", trigger.Effects.Names());
		Unit factory = M.Units.Single(u => u.Proto == "Bldg_Camp");
		Unit camp = M.Groupings.Single();
		Assert.Equal(("Camp.xml", 2), (camp.Proto, camp.Owner));
		// The grouping is offset from the factory, compared to two decimal places.
		Assert.Equal(factory.X + 10f, camp.X, 2);
		Assert.Equal(factory.Z + 5f, camp.Z, 2);
	}

	[Fact]
	public void Camps_AtLoc_WithoutFactory_AndForcedArmy()
	{
		RMScript script = NewScript();
		string target = Locations(script, 0.8f, 0.8f)[0];

		// Without a factory the deploy point is the fraction itself: 0.25 × 400 = 100 and 0.5 ×
		// 400 = 200, giving "100,0,200". There is also no distance condition.
		script.UtilsCA_MakeCampAtLoc(2, "", "Npc_Inf_Bandit", 0f, 5f, target, new Class("Spawner"), 0.25f, 0.5f);
		script.UtilsCA_MakeCampAtLocForceArmy(2, "Bldg_Camp", "Npc_Inf_Bandit", 0f, 30f, target, new Class("Spawner"), 0.5f, 0.5f, null, 3, 25f);

		Trigger first = T("UtilsCA_CAMPL_1001_TRIGGER_SPAWN");
		Assert.Equal("100,0,200", first.Do("Army Deploy")["Location"]);
		Assert.DoesNotContain("Army Distance To Point", first.Conditions.Names());
		Assert.Equal(4, first.Priority);
		// With no follow-up trigger, the move's EventID is -1.
		Assert.Equal("-1", T("UtilsCA_CAMPL_1001_TRIGGER_MOVE").Do("Army Move")["EventID"]);

		Trigger loop = T("UtilsCA_CAMPL_1002_TRIGGER_LOOP"), spawn = T("UtilsCA_CAMPL_1002_TRIGGER_SPAWN");
		// The forced-army camp adds a loop trigger that starts inactive, resets and waits 25
		// seconds before moving the army to the target again.
		Assert.Equal((false, true, "25"), (loop.Active, loop.ResetTimer, loop.If("Timer")["Seconds"]));
		Assert.Equal(target, loop.Do("Army Move")["DstPoint"]);
		// The move trigger chains into the loop by ID.
		Assert.Equal(loop.ID.ToString(), T("UtilsCA_CAMPL_1002_TRIGGER_MOVE").Do("Army Move")["EventID"]);
		Assert.Equal(0, spawn.Priority);
		Assert.Equal(("<", "3"), (spawn.If("Player Unit Count")["Oper"], spawn.If("Player Unit Count")["Count"]));
		Assert.Equal("200,0,200", spawn.Do("Army Deploy")["Location"]);
	}

	[Fact]
	public void AreaHelpers()
	{
		RMScript script = NewScript();
		// A tiny area at fraction (0, 0.5) lies on the map's west edge; its centre is around Z =
		// 200.
		Area area = new Area("Spawn");
		area.SetSize(0.005f, 0.005f);
		area.SetLocation(0f, 0.5f);

		// Converting an area places a Qst_SpawnPoint2 marker owned by player 0, and its location
		// string matches that marker.
		string inArea = script.UtilsAH_ConvertAreaToTriggerString("Spawn");
		script.UtilsAH_AddGrouping(2, "Camp.xml", 100f, 300f, "Test_", 1, true);
		// An empty grouping name places nothing; only the first call adds a grouping.
		script.UtilsAH_AddGrouping(2, "", 100f, 300f, "Test_", 2, true);

		Unit marker = M.Units.Single();
		Assert.Equal(("Qst_SpawnPoint2", 0), (marker.Proto, marker.Owner));
		Assert.Equal(RandomMap.GetTriggerLocationString(marker.X, marker.Z), inArea);
		Assert.InRange(marker.Z, 200f - 16f, 200f + 16f);
		// An unknown area name gives "0,0,0" and places no marker, since only one marker unit
		// exists.
		Assert.Equal("0,0,0", script.UtilsAH_ConvertAreaToTriggerString("Nowhere"));
		Unit camp = M.Groupings.Single();
		Assert.Equal(("Camp.xml", 2, 100f, 300f), (camp.Proto, camp.Owner, camp.X, camp.Z));
	}
}

/*
 * Checks the UtilsWA_ wave builders and the UtilsAH_ attack helpers through the triggers they
 * record. Each trigger is named UtilsAH_A, then an army counter from 1001, then a role such as
 * DEPLOY, DELAY, LOOP, MOVE_n, MOVE_LOOP or DROPOFF. A wave is a deploy trigger that fires a chain
 * of moves through the targets and back to the spawn. Delays, loops, maintain counts, transports,
 * patrols and conditions add to that chain or change it. Spawn and target strings come from map
 * fractions through Kit.Locations.
 */
using System.Collections.Generic;
using System.Linq;
using ScenEdit;
using Xunit;
using static Kit;

/// <summary>Waves, transports, patrols, conditional attacks and the attack's end.</summary>
public class WaveTests
{
	[Fact]
	public void SpawnWaves()
	{
		RMScript script = NewScript();
		List<string> spawn = Locations(script, 0f, 0.5f);
		List<string> targets = Locations(script, 0.8f, 0.8f, 0.9f, 0.7f);

		// Owner 2 gets three waves of 4 units, starting at 10 seconds and 20 seconds apart, so 10,
		// 30 and 50. The builder returns the last deploy's ID.
		int last = script.UtilsWA_SpawnWave(10f, 2, "Npc_Inf_Bandit", 4, 3, 20f, spawn, targets);

		Trigger[] deploys = { T("UtilsAH_A1001_DEPLOY"), T("UtilsAH_A1002_DEPLOY"), T("UtilsAH_A1003_DEPLOY") };
		Assert.Equal(deploys[2].ID, last);
		Assert.Equal(new[] { "10", "30", "50" }, deploys.Select(t => t.If("Timer")["Seconds"]));
		Assert.All(deploys, t =>
		{
			TriggerItem deploy = t.Do("Army Deploy");
			Assert.Equal(("Npc_Inf_Bandit", "4", spawn[0]), (deploy["ProtoName"], deploy["Count"], deploy["Location"]));
		});
		// Each wave gets a new army, numbered 1, 2 and 3 for owner 2.
		Assert.Equal(new[] { "2,1", "2,2", "2,3" }, deploys.Select(t => t.Do("Army Deploy")["SrcArmy"]));
		// The attack's state is set up once, before the first wave.
		Assert.Equal("0", T("UtilsAH_ATTACK_COMPLETE_1").Do("Quest Var Set")["Value"]);
	}

	[Fact]
	public void Movement_ChainsTheTargets_ThenReturnsToTheSpawn()
	{
		RMScript script = NewScript();
		List<string> spawn = Locations(script, 0f, 0.5f);
		List<string> targets = Locations(script, 0.8f, 0.8f, 0.9f, 0.7f);

		script.UtilsWA_SpawnWave(0f, 2, "Npc_Inf_Bandit", 4, spawn, targets);

		Trigger deploy = T("UtilsAH_A1001_DEPLOY"), move0 = T("UtilsAH_A1001_MOVE_0"), move1 = T("UtilsAH_A1001_MOVE_1"), back = T("UtilsAH_A1001_MOVE_LOOP");
		Assert.True(deploy.Active);
		// With a zero start time the deploy is active and has no Timer.
		Assert.DoesNotContain("Timer", deploy.Conditions.Names());
		Assert.Equal(move0.ID.ToString(), deploy.Do("Fire Event")["EventID"]);
		Assert.Equal((targets[0], move1.ID.ToString()), (move0.Do("Army Move")["DstPoint"], move0.Do("Army Move")["EventID"]));
		Assert.Equal((targets[1], back.ID.ToString()), (move1.Do("Army Move")["DstPoint"], move1.Do("Army Move")["EventID"]));
		// The chain runs move0, move1, the loop back to the spawn, then move0 again, each step
		// naming the next by ID.
		Assert.Equal((spawn[0], move0.ID.ToString()), (back.Do("Army Move")["DstPoint"], back.Do("Army Move")["EventID"]));
		// The order of the loop's conditions is checked exactly.
		Assert.Equal(new[] { "Timer", "Quest Var Check", "Army Owned" }, back.Conditions.Names());
		Assert.False(back.RunImmediately);
	}

	[Fact]
	public void SpawnWaveLoop_DelaysLoops_AndChecksTheArmy()
	{
		RMScript script = NewScript();
		List<string> spawn = Locations(script, 0f, 0.5f);

		// A 5-second delay, 2 units, a maintain count of 6, a 60-second loop, and true to add the
		// Army Is Dead check.
		int deploy = script.UtilsWA_SpawnWaveLoop(5f, 2, "Npc_Inf_Bandit", 2, 6, spawn, spawn, 60f, true);

		Trigger wave = T("UtilsAH_A1001_DEPLOY"), delay = T("UtilsAH_A1001_DELAY"), loop = T("UtilsAH_A1001_LOOP");
		Assert.Equal(wave.ID, deploy);
		Assert.False(wave.Active);
		// The delay trigger switches on the inactive deploy after 5 seconds.
		Assert.Equal(("5", wave.ID.ToString()), (delay.If("Timer")["Seconds"], delay.Do("Fire Event")["EventID"]));
		Assert.Equal(("60", wave.ID.ToString()), (loop.If("Timer")["Seconds"], loop.Do("Fire Event")["EventID"]));
		// The loop refires the deploy after 60 seconds once army 2,1 is dead, and the deploy in
		// turn refires the loop.
		Assert.Equal("2,1", loop.If("Army Is Dead")["SrcArmy"]);
		Assert.Contains(loop.ID.ToString(), wave.Effects.Where(e => e.Name == "Fire Event").Select(e => e["EventID"]));
		// The maintain count holds the deploy back while that many stand.
		TriggerItem maintain = wave.If("Player Unit Count");
		Assert.Equal(("Npc_Inf_Bandit", "<=", "6"), (maintain["ProtoUnit"], maintain["Oper"], maintain["Count"]));
	}

	[Fact]
	public void SpawnWave_PredefinedArmy_AndConditionalAction()
	{
		RMScript script = NewScript();
		List<string> spawn = Locations(script, 0f, 0.5f);
		List<RMScript.UnitDataSet> units = new List<RMScript.UnitDataSet> { new RMScript.UnitDataSet("Npc_Inf_Bandit", 2) };

		// A given army ID of 42 is used as is in SrcArmy.
		script.UtilsWA_SpawnWave(0f, 2, units, spawn, spawn, 42);
		List<int> called = new List<int>();
		// Two conditional waves, 10 seconds apart, pass each deploy ID to the callback as they are
		// built.
		script.UtilsWA_ConditionalSpawnWave(0f, 2, units, 2, 10f, called.Add, spawn, spawn);

		Assert.Equal("2,42", T("UtilsAH_A1001_DEPLOY").Do("Army Deploy")["SrcArmy"]);
		// Two armies are recorded in all.
		Assert.Equal(2, M.Armies.Count);
		Assert.Equal(new[] { T("UtilsAH_A1002_DEPLOY").ID, T("UtilsAH_A1003_DEPLOY").ID }, called);
	}

	[Fact]
	public void Transports()
	{
		RMScript script = NewScript();
		List<string> spawn = Locations(script, 0f, 0.5f);
		List<string> targets = Locations(script, 0.5f, 0.5f, 0.8f, 0.8f);
		List<string> attack = Locations(script, 0.9f, 0.9f);

		// One transport deploys and carries 5 bandits through the targets, and they then attack
		// the attack point.
		script.UtilsWA_SpawnTransport(0f, 2, "Transport", "Npc_Inf_Bandit", 5, spawn, targets, attack);

		Assert.Equal(("Transport", "1"), (T("UtilsAH_A1001_DEPLOY").Do("Army Deploy")["ProtoName"], T("UtilsAH_A1001_DEPLOY").Do("Army Deploy")["Count"]));
		Trigger back = T("UtilsAH_A1001_MOVE_LOOP"), drop = T("UtilsAH_A1001_DROPOFF"), attackTrigger = T("UtilsAH_A1001_DROPOFF_ATTACK");
		// The transport's loop polls every 2 seconds at priority 4 and fires the drop-off.
		Assert.Equal(("2", 4, true), (back.If("Timer")["Seconds"], back.Priority, back.RunImmediately));
		Assert.Equal(drop.ID.ToString(), back.Do("Fire Event")["EventID"]);
		TriggerItem deploy = drop.Do("Army Deploy");
		Assert.Equal(("2,2", "Npc_Inf_Bandit", "5", targets[1]), (deploy["SrcArmy"], deploy["ProtoName"], deploy["Count"], deploy["Location"]));
		TriggerItem near = drop.If("Army Distance To Point");
		// The drop-off waits until transport army 2,1 is within 5 of the last target, then deploys
		// the bandits there as army 2,2.
		Assert.Equal(("2,1", targets[1], "<", "5"), (near["SrcArmy"], near["DstPoint"], near["Oper"], near["Distance"]));
		Assert.Equal(attackTrigger.ID.ToString(), drop.Do("Fire Event")["EventID"]);
		// The attack trigger sends army 2,2 on to the attack point.
		Assert.Equal(("2,2", attack[0]), (attackTrigger.Do("Army Move")["SrcArmy"], attackTrigger.Do("Army Move")["DstPoint"]));
	}

	[Fact]
	public void Patrols()
	{
		RMScript script = NewScript();
		List<string> spawn = Locations(script, 0f, 0.5f);
		List<string> points = Locations(script, 0.5f, 0.5f, 0.8f, 0.8f, 0.2f, 0.8f);

		script.UtilsWA_SpawnPatrol(0f, 2, "Npc_Inf_Bandit", 3, spawn, points);

		// A patrol's last move chains back to its first, so there is no return to the spawn.
		Assert.Equal(T("UtilsAH_A1001_MOVE_0").ID.ToString(), T("UtilsAH_A1001_MOVE_2").Do("Army Move")["EventID"]);
		Assert.DoesNotContain(M.Triggers, t => t.Name == "UtilsAH_A1001_MOVE_LOOP");
	}

	[Fact]
	public void Patrols_Delayed_Looped_AndConditional()
	{
		RMScript script = NewScript();
		List<string> spawn = Locations(script, 0f, 0.5f);
		List<RMScript.UnitDataSet> units = new List<RMScript.UnitDataSet> { new RMScript.UnitDataSet("Npc_Inf_Bandit", 2) };

		// A 15-second delay adds a DELAY trigger and leaves the deploy inactive. Without a loop
		// time there is no LOOP trigger.
		script.UtilsWA_SpawnPatrol(15f, 2, units, spawn, spawn);
		List<int> called = new List<int>();
		// One conditional wave that loops every 40 seconds, gated on its army, 2,2, being dead.
		script.UtilsWA_ConditionalSpawnPatrolLoop(0f, 2, units, 1, 0f, called.Add, spawn, spawn, 40f);

		Assert.Equal("15", T("UtilsAH_A1001_DELAY").If("Timer")["Seconds"]);
		Assert.False(T("UtilsAH_A1001_DEPLOY").Active);
		Assert.DoesNotContain(M.Triggers, t => t.Name == "UtilsAH_A1001_LOOP");
		Assert.Equal("40", T("UtilsAH_A1002_LOOP").If("Timer")["Seconds"]);
		Assert.Equal("2,2", T("UtilsAH_A1002_LOOP").If("Army Is Dead")["SrcArmy"]);
		Assert.Equal(new[] { T("UtilsAH_A1002_DEPLOY").ID }, called);
	}

	[Fact]
	public void ConditionalAttack()
	{
		RMScript script = NewScript();
		List<string> spawn = Locations(script, 0f, 0.5f);
		List<RMScript.UnitDataSet> units = new List<RMScript.UnitDataSet> { new RMScript.UnitDataSet("Npc_Inf_Bandit", 2) };
		List<RMScript.UnitDataSet> needed = new List<RMScript.UnitDataSet> { new RMScript.UnitDataSet("Gr_Inf_Hoplite", 10) };

		int deploy = script.UtilsWA_ConditionalAttack(15f, 2, 1, units, needed, spawn, spawn);

		Trigger wave = T("UtilsAH_A1001_DEPLOY");
		Assert.Equal(wave.ID, deploy);
		Assert.Equal("15", wave.If("Timer")["Seconds"]);
		TriggerItem count = wave.If("Player Unit Count");
		// Besides the 15-second timer, the wave waits until player 1 owns at least 10 hoplites.
		Assert.Equal(("1", "Gr_Inf_Hoplite", ">=", "10"), (count["PlayerID"], count["ProtoUnit"], count["Oper"], count["Count"]));
	}

	[Fact]
	public void AttackManagement()
	{
		RMScript script = NewScript();

		script.UtilsAH_SetMaxDeployedTroopCount(30);
		// The second call adds no trigger, so the total stays at the first call's 30; T fails if
		// two exist.
		script.UtilsAH_SetMaxDeployedTroopCount(50);
		script.UtilsAH_SetAttackComplete(600f);

		Trigger total = T("ATTACK_TROOPS_TOTAL");
		Assert.Equal(("ATTACK_TROOPS_TOTAL", ">=", "30"), (total.If("Quest Var Check")["QVName"], total.If("Quest Var Check")["Oper"], total.If("Quest Var Check")["Value"]));
		// Reaching the total sets ATTACK_COMPLETE to 1, the value the bandit waves check against
		// 0.
		Assert.Equal(("ATTACK_COMPLETE", "1"), (total.Do("Quest Var Set")["QVName"], total.Do("Quest Var Set")["Value"]));
		Trigger end = T("UtilsAH_ATTACK_COMPLETE_1");
		Assert.Equal(("600", "1"), (end.If("Timer")["Seconds"], end.Do("Quest Var Set")["Value"]));
		// The attack ends on a 600-second timer rather than immediately.
		Assert.False(end.RunImmediately);
	}
}

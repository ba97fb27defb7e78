/*
 * Calls every public RMScript method named TriggerEffect_ or TriggerCondition_, except
 * TriggerEffect_ModifyUnit, with generated arguments, and checks the single item each adds to a
 * fresh trigger. Sample makes each argument distinct by position, so every argument can be found
 * among the item's comma-split parameter values. Item names must match across overloads and must
 * not repeat across different methods.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using ScenEdit;
using Xunit;
using static Kit;

/// <summary>Each TriggerEffect_* and TriggerCondition_* helper adds its own named item, with every
/// argument among its parameters.</summary>
public class TriggerTests
{
	/// <summary>
	/// Arguments vary by position: for example, index 2 gives 103 for an int, 2.25 for a float or
	/// "s2" for a string. Any other type gets the BuildLimit enum value.
	/// </summary>
	private static object Sample(Type type, int index)
	{
		if (type == typeof(int))
			return 101 + index;
		if (type == typeof(float))
			return index + 0.25f;
		if (type == typeof(string))
			return "s" + index;
		return RMScript.ModifyProtoUnitFields.BuildLimit;
	}

	private static Dictionary<string, string> AddEach(string prefix, Func<Trigger, List<TriggerItem>> items)
	{
		RMScript script = NewScript();
		Dictionary<string, string> names = new Dictionary<string, string>();
		foreach (MethodInfo method in typeof(RMScript).GetMethods().Where(m => m.Name.StartsWith(prefix) && m.Name != "TriggerEffect_ModifyUnit"))
		{
			// Each overload gets its own new trigger, so the trigger holds exactly one item
			// afterwards.
			RandomMap.CreateTrigger(method.Name, true, false);
			object[] args = method.GetParameters().Select((p, i) => Sample(p.ParameterType, i)).ToArray();
			method.Invoke(script, args);

			TriggerItem item = items(M.CurrentTrigger).Single();
			// Values are split on commas because some parameters, such as SrcArmy, join several
			// values.
			HashSet<string> values = item.Params.SelectMany(p => p.Value.Split(',')).ToHashSet();
			// Enums are compared by their integer value, and invariant culture formats 0.25 with a
			// dot.
			Assert.All(args, a => Assert.Contains(Convert.ToString(a is Enum ? (int)a : a, CultureInfo.InvariantCulture), values));
			// Overloads sharing a method name must add the same item name.
			Assert.Equal(names.GetValueOrDefault(method.Name, item.Name), item.Name);
			names[method.Name] = item.Name;
		}
		Assert.Equal(names.Count, names.Values.Distinct().Count());
		return names;
	}

	[Fact]
	public void TriggerEffects()
	{
		Dictionary<string, string> names = AddEach("TriggerEffect_", t => t.Effects);

		// 35 distinct effect methods.
		Assert.Equal(35, names.Count);
		RandomMap.CreateTrigger("Destroy", true, false);
		// The Player parameter of PlayerDestroyAllUnits is checked by name, beyond the generic
		// value search.
		new RMScript().TriggerEffect_PlayerDestroyAllUnits(2);
		Assert.Equal(("Player Destroy All Units", "2"), (M.CurrentTrigger.Effects.Single().Name, M.CurrentTrigger.Effects.Single()["Player"]));
	}

	[Fact]
	public void TriggerConditions()
	{
		Dictionary<string, string> names = AddEach("TriggerCondition_", t => t.Conditions);

		Assert.Equal(new[] { "Army Distance To Point", "Army Is Dead", "Army Owned", "Player Population", "Player Resource Count",
			"Player Unit Count", "Quest Var Check", "Timer" }, names.Values.OrderBy(n => n));
	}
}

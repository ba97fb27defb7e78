using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using RandomMapBuilder;
using ScenEdit;
using Xunit;

// The stand-in holds one map at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Sets the stand-in up as the example does, and reads what it recorded.</summary>
internal static class Kit
{
	public static Map M
	{
		get { return Map.Current; }
	}

	/// <summary>A new map, as the game starts it, run through Main.</summary>
	public static RMScript RunMain(int seed, string civ = "Greek", int level = 20)
	{
		Program.SetUp(seed, civ, level);
		RMScript script = new RMScript();
		script.Main();
		return script;
	}

	/// <summary>A new map sized as Main sizes its largest, for the calls a map's code makes.</summary>
	public static RMScript NewScript()
	{
		Program.SetUp(1, "Greek", 20);
		RandomMap.SetMapSize(400, 400);
		return new RMScript();
	}

	/// <summary>Areas at the given map fractions, and their trigger location strings.</summary>
	public static List<string> Locations(RMScript script, params float[] xz)
	{
		List<string> locations = new List<string>();
		for (int i = 0; i < xz.Length; i += 2)
		{
			Area area = new Area("Loc" + M.Areas.Count);
			area.SetLocation(xz[i], xz[i + 1]);
			locations.Add(script.UtilsAH_ConvertAreaToTriggerString(area.Name));
		}
		return locations;
	}

	/// <summary>An area "Camp" at a quarter of the map's width and depth.</summary>
	public static Area Camp()
	{
		Area camp = new Area("Camp");
		camp.SetSize(0.01f, 0.01f);
		camp.SetLocation(0.25f, 0.25f);
		return camp;
	}

	public static Trigger T(string name)
	{
		return M.Triggers.Single(t => t.Name == name);
	}

	public static TriggerItem If(this Trigger trigger, string condition)
	{
		return trigger.Conditions.Single(c => c.Name == condition);
	}

	public static TriggerItem Do(this Trigger trigger, string effect)
	{
		return trigger.Effects.Single(e => e.Name == effect);
	}

	public static IEnumerable<string> Names(this IEnumerable<TriggerItem> items)
	{
		return items.Select(i => i.Name);
	}

	/// <summary>Calls a member as a map's code would, private ones included.</summary>
	public static object Call(object target, string name, params object[] args)
	{
		MethodInfo method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			.Single(m => m.Name == name && m.GetParameters().Length == args.Length);
		return method.Invoke(target, args);
	}

	public static int Count(int owner, string proto)
	{
		return M.Units.Count(u => u.Owner == owner && u.Proto == proto);
	}
}

using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time, each on a cleared engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Host
{
	protected Host() => Engine.Reset();

	protected static GameObject Make(string name, string tag = "Untagged", float x = 0, float z = 0, bool active = true) =>
		Level.Make(name, tag, x, 0, z, active);

	protected static GameObject Walker(string tag, float z)
	{
		var walker = Make(tag, tag, 0, z);
		walker.AddComponent<SphereCollider>();
		return walker;
	}

	// Runs the frames until done, for at most a minute of game time.
	protected static void RunUntil(System.Func<bool> done)
	{
		for (int i = 0; i < 3000 && !done(); i++) Engine.Frame();
	}

	// Points the fields of those names at new objects.
	protected static GameObject[] Fill(object script, bool active, params string[] fields) => System.Array.ConvertAll(fields, field =>
	{
		var made = Make(field, active: active);
		script.GetType().GetField(field).SetValue(script, made);
		return made;
	});

	protected static void MoveTo(GameObject walker, float z)
	{
		walker.transform.position = new Vector3(0, 0, z);
		Engine.Run(5);
	}
}

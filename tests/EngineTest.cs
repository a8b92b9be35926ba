using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh engine stand-in (the xunit class is made anew per test).</summary>
public abstract class EngineTest {
	protected EngineTest() { EngineHost.Reset(); }

	protected static T Make<T>(string name) where T : Component {
		return new GameObject(name).AddComponent<T>();
	}
}

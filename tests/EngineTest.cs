using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh engine stand-in (the xunit class is made anew per test).</summary>
public abstract class EngineTest {
	protected EngineTest() { EngineHost.Reset(); }

	protected static T Make<T>(string name) where T : Component {
		return new GameObject(name).AddComponent<T>();
	}

	protected static T Inactive<T>(string name) where T : Component {
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go.AddComponent<T>();
	}

	// Unity sets a scene object's fields before its Awake: built inactive, filled, then activated.
	protected static T Built<T>(string name, Action<T> set) where T : Component {
		T c = Inactive<T>(name);
		set(c);
		c.gameObject.SetActive(true);
		return c;
	}

	protected static int Coins { get { return InventoryController.instance.GetItemQuantity(ST_Item.Coin); } }

	// A new launch: the BRALEFEN singletons take the last test's destroyed instances for the app quitting.
	protected static void Relaunch(params Type[] singletons) {
		foreach (Type t in singletons)
			typeof(BRALEFEN_Singleton<>).MakeGenericType(t).GetField("applicationIsQuitting", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
	}
}

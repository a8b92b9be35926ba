using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps one AndroidJavaClass per Java class name, so each call does not look the class up again.
/// </summary>
public class BRALEFEN_Android_BluetoothProxyPool
{
	static Dictionary<string, AndroidJavaClass> classes = new Dictionary<string, AndroidJavaClass>();

	public static void CallStatic(string className, string methodName, object[] args)
	{
		AndroidJavaClass javaClass;
		if (!classes.TryGetValue(className, out javaClass))
		{
			javaClass = new AndroidJavaClass(className);
			classes.Add(className, javaClass);
		}
		javaClass.CallStatic(methodName, args);
	}
}

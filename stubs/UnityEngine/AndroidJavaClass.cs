// Stand-in for Unity's AndroidJavaClass (the bridge to an Android Java plug-in): static calls are
// recorded in AndroidJavaClass.Calls; the host plays the Java side by sending the game object the
// messages the plug-in would send (GameObject.SendMessage).
using System.Collections.Generic;

namespace UnityEngine {
public class AndroidJavaClass {
	public class Call {
		public string className;
		public string methodName;
		public object[] args;
	}

	/// <summary>Every static call made on any Java class, in order (host side, not a Unity member).</summary>
	public static readonly List<Call> Calls = new List<Call>();

	private string className;

	public AndroidJavaClass(string className) {
		this.className = className;
	}

	public void CallStatic(string methodName, params object[] args) {
		Calls.Add(new Call { className = className, methodName = methodName, args = args });
	}
}
}

// Stand-in for the Facebook SDK's login: there is no Facebook account here, so every login
// attempt ends not logged in.
using System;

public static class FacebookLogin {
	public static void LogIn(Action<bool> done) { done(false); }
}

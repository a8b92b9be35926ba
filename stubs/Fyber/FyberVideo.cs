// Stand-in for Fyber's rewarded video: no ad network here, so no video is ever available and a
// request ends unwatched.
using System;

public static class FyberVideo {
	public static void Show(Action<bool> done) { done(false); }
}

// Stand-in for the game-services SDK (GoogleGameCenter). Sign-in services are not rebuilt: each call
// prints what was asked.
using UnityEngine;

public static class GoogleGameCenter {
	public static void showAcievements() { Debug.Log("[GameCenter] showAcievements"); }
	public static void showLeaderboard(string id) { Debug.Log("[GameCenter] showLeaderboard: " + id); }
}

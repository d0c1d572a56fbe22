// Stand-in for Rewired (Guavaman Enterprises), the input system: players whose buttons and axes the host feeds.
using System.Collections.Generic;

namespace Rewired
{
	public class Player
	{
		Dictionary<string, float> axes = new Dictionary<string, float>();
		HashSet<string> held = new HashSet<string>();
		HashSet<string> down = new HashSet<string>();
		HashSet<string> up = new HashSet<string>();
		HashSet<string> releaseNext = new HashSet<string>();

		public float GetAxis(string actionName)
		{
			float value;
			return axes.TryGetValue(actionName, out value) ? value : 0f;
		}

		public bool GetButton(string actionName) { return held.Contains(actionName) || GetAxis(actionName) > 0.5f; }
		public bool GetNegativeButton(string actionName) { return GetAxis(actionName) < -0.5f; }
		public bool GetButtonDown(string actionName) { return down.Contains(actionName); }
		public bool GetButtonUp(string actionName) { return up.Contains(actionName); }

		// The host's feed: a press is down for one frame and up the next; a hold stays down until released.
		public void Press(string actionName) { Hold(actionName); releaseNext.Add(actionName); }
		public void Hold(string actionName) { if (held.Add(actionName)) down.Add(actionName); }
		public void Release(string actionName) { if (held.Remove(actionName)) up.Add(actionName); }
		public void SetAxis(string actionName, float value) { axes[actionName] = value; }

		public void EndFrame()
		{
			down.Clear();
			up.Clear();
			foreach (string action in releaseNext) Release(action);
			releaseNext.Clear();
		}
	}

	public static class ReInput
	{
		public static PlayerHelper players { get; } = new PlayerHelper();

		public static void EndFrame() { players.EndFrame(); }
		public static void Reset() { players.Reset(); }

		public sealed class PlayerHelper
		{
			Dictionary<int, Player> byId = new Dictionary<int, Player>();

			public Player GetPlayer(int playerId)
			{
				Player player;
				// In this stub any id yields a player, created on first request, while Rewired's
				// players are the ones set up in its input manager.
				if (!byId.TryGetValue(playerId, out player)) byId[playerId] = player = new Player();
				return player;
			}

			internal void EndFrame() { foreach (Player player in byId.Values) player.EndFrame(); }
			internal void Reset() { byId.Clear(); }
		}
	}
}

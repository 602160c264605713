using System;

namespace GooglePlayGames.BasicApi.Multiplayer
{
	/// <summary>
	/// Delegate that is called when a new game invitation is received while the game is not
	/// in focus (typically presented to the user in the form of a notification). This
	/// delegate is only to be triggered if no other invite listeners are registered
	/// (that is, you should register either this delegate or an
	/// <seealso cref="IRealTimeMultiplayerListener"/>), not both).
	/// </summary>
	/// <param name="match">
	/// The <seealso cref="TurnBasedMatch"/> that is joined.
	/// </param>
	public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}

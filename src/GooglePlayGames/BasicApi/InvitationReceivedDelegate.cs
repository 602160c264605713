/**
 * Delegate that is called when a new game invitation is received while the game is not
 * in focus (typically presented to the user in the form of a notification). This
 * delegate is only to be triggered if no other invite listeners are registered
 * (that is, you should register either this delegate or an InvitationReceivedListener,
 * not both).
 *
 * @param invitation The invitation that was received (read-only).
 * @param shouldAutoAccept True if the invitation should be automatically accepted.
 */

using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// The invitation is read-only. shouldAutoAccept reports whether it should be accepted without
	/// asking.
	/// </summary>
	public delegate void InvitationReceivedDelegate(Invitation invitation,
	                                                bool shouldAutoAccept);
}

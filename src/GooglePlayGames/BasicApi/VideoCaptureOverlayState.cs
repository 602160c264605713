/*
 * Capture overlay states; Unknown is -1 and Shown is 1, so Started, Stopped and Dismissed take 2,
 * 3 and 4.
 */
namespace GooglePlayGames.BasicApi
{
	public enum VideoCaptureOverlayState
	{
		Unknown = -1,
		Shown = 1,
		Started,
		Stopped,
		Dismissed
	}
}

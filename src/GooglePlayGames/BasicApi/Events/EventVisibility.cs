namespace GooglePlayGames.BasicApi.Events
{
	/// <summary>
	/// Visibility the event can have to Players.
	/// </summary>
	public enum EventVisibility
	{
		/// <summary>
		/// Event is not visible but will be visible once it is incremented.
		/// </summary>
		Hidden = 1,

		/// <summary>
		/// Event will always be visible.
		/// </summary>
		Revealed = 2
	}
}

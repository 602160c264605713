/*
 * The events client contract: fetch all events, or one event by id, from a chosen data source, and
 * increment an event.
 */
using System.Collections.Generic;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi.Events
{

	public interface IEventsClient
	{
		void FetchAllEvents(DataSource source,
		                    System.Action<ResponseStatus, List<IEvent>> callback);

		void FetchEvent(DataSource source, string eventId,
		                System.Action<ResponseStatus, IEvent> callback);

		/// <summary>
		/// The step count is unsigned, so a negative increment cannot be expressed.
		/// </summary>
		void IncrementEvent(string eventId, uint stepsToIncrement);
	}
}

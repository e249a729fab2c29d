/*
 * Declares event operations. One fetches all events and one fetches a single event by ID, each
 * from a chosen DataSource and answering through a status callback. A third increments an event by
 * a step count.
 */
namespace GooglePlayGames.BasicApi.Events {
    using System;
    using System.Collections.Generic;

    public interface IEventsClient {

        void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);

        void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);

        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}

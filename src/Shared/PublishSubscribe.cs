using System;
using System.Collections.Generic;

namespace Valralio.Shared.PublishSubscribe
{
    /// <summary>
    /// A message sent over the bus; the bus sets Publisher to whoever published it.
    /// </summary>
    public interface IMessage
    {
        object Publisher { get; set; }
    }

    /// <summary>
    /// The bus between the views: handlers subscribe per message type and are called at once, on
    /// the publisher's thread.
    /// </summary>
    public class PublisherSubscriber
    {
        private readonly Dictionary<Type, List<Delegate>> subscribers = new Dictionary<Type, List<Delegate>>();

        public void Subscribe<T>(Action<T> handler) where T : IMessage
        {
            List<Delegate> list;
            if (!subscribers.TryGetValue(typeof(T), out list))
            {
                list = new List<Delegate>();
                subscribers[typeof(T)] = list;
            }
            list.Add(handler);
        }

        /// <summary>
        /// Removes the first handler equal to the one given (same target and method).
        /// </summary>
        public void Unsubscribe<T>(Action<T> handler) where T : IMessage
        {
            List<Delegate> list;
            if (subscribers.TryGetValue(typeof(T), out list))
            {
                list.Remove(handler);
            }
        }

        public void Publish<T>(object publisher, T message) where T : IMessage
        {
            message.Publisher = publisher;
            List<Delegate> list;
            if (subscribers.TryGetValue(typeof(T), out list))
            {
                foreach (Action<T> handler in list.ToArray())
                {
                    handler(message);
                }
            }
        }
    }
}

using System.Collections.Generic;
using Valralio.Data.Messages;
using Valralio.Shared.PublishSubscribe;
using Xunit;

namespace Valralio.Tests
{
    public class PublishSubscribeTests
    {
        [Fact]
        public void Published_message_reaches_its_type_subscribers_with_publisher_set()
        {
            PublisherSubscriber bus = new PublisherSubscriber();
            object publisher = new object();
            List<object> cursorSeen = new List<object>();
            int rangeCalls = 0;
            int removedCalls = 0;
            System.Action<DataCursorPositionChangedMessage> removed = m => removedCalls++;

            bus.Subscribe<DataCursorPositionChangedMessage>(m => cursorSeen.Add(m.Publisher));
            bus.Subscribe<DataCursorPositionChangedMessage>(removed);
            bus.Subscribe<DataRangeChangedMessage>(m => rangeCalls++);
            // Removal matches the same delegate instance, so only `removed` goes; the lambda
            // subscribed above stays.
            bus.Unsubscribe<DataCursorPositionChangedMessage>(removed);

            // The publisher passed here, not the message, is what subscribers read back as
            // m.Publisher.
            bus.Publish(publisher, new DataCursorPositionChangedMessage(1.5, 3, true, true));

            Assert.Equal(new[] { publisher }, cursorSeen);
            Assert.Equal(0, rangeCalls);
            Assert.Equal(0, removedCalls);
        }
    }
}

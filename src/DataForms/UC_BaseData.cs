using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using Valralio.Data;
using Valralio.Shared.PublishSubscribe;

namespace Valralio.DataForms
{
    /// <summary>
    /// Base of the analysis views. The host window makes a view with the bus, itself, the dock
    /// panel that holds it and the theme, then sets Data; it closes a view with Unsubscribe_All
    /// and Dispose.
    /// </summary>
    public class UC_BaseData : UserControl
    {
        protected DataModel _data;

        /// <summary>
        /// The bus the view publishes on and subscribes through; null for a view made without one.
        /// </summary>
        protected PublisherSubscriber PublisherSubscriber { get; }

        /// <summary>
        /// Each subscription made through Subscribe: the handler, and how to take it off the bus.
        /// </summary>
        private readonly List<KeyValuePair<Delegate, Action>> subscriptions = new List<KeyValuePair<Delegate, Action>>();

        public UC_BaseData()
        {
        }

        /// <summary>
        /// The host places the view in parentpanel.
        /// </summary>
        public UC_BaseData(PublisherSubscriber pubSub, IChildFormRequests parentinterface, ref DockPanel parentpanel)
        {
            PublisherSubscriber = pubSub;
        }

        public virtual DataModel Data
        {
            get { return _data; }
            set { _data = value; }
        }

        public virtual void Set_Theme(int theme)
        {
        }

        public virtual void Set_Distance_Mode(bool distance_mode)
        {
        }

        /// <summary>
        /// True while the view wants the keys typed in the host window.
        /// </summary>
        public virtual bool Receive_Keystrokes()
        {
            return false;
        }

        /// <summary>
        /// The view's settings as text, handed back through Apply_Settings when a layout is
        /// restored.
        /// </summary>
        public virtual string Get_Settings()
        {
            return "";
        }

        public virtual void Apply_Settings(string sets)
        {
        }

        protected void Subscribe<T>(Action<T> handler) where T : IMessage
        {
            if (PublisherSubscriber == null)
            {
                return;
            }
            PublisherSubscriber bus = PublisherSubscriber;
            PublisherSubscriber.Subscribe(handler);
            subscriptions.Add(new KeyValuePair<Delegate, Action>(handler, () => bus.Unsubscribe(handler)));
        }

        protected void UnSubscribe<T>(Action<T> handler) where T : IMessage
        {
            int i = subscriptions.FindIndex(s => s.Key.Equals(handler));
            if (i >= 0)
            {
                subscriptions[i].Value();
                subscriptions.RemoveAt(i);
            }
        }

        /// <summary>
        /// Takes every subscription still held off the bus; called when the view closes.
        /// </summary>
        public virtual void Unsubscribe_All()
        {
            Drop_Subscriptions();
        }

        /// <summary>
        /// A view that left a subscription on the bus stops receiving once disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Drop_Subscriptions();
            }
            base.Dispose(disposing);
        }

        private void Drop_Subscriptions()
        {
            foreach (KeyValuePair<Delegate, Action> s in subscriptions)
            {
                s.Value();
            }
            subscriptions.Clear();
        }
    }
}

// Stand-in for Prism.Forms 7.2: the event aggregator with Prism's default subscription options: delivery is
// synchronous on the publisher's thread and the subscriber is held weakly (a collected subscriber is dropped at the
// next Publish; until then Contains still finds its token).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Prism.Events
{
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    public class EventAggregator : IEventAggregator
    {
        readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (_events)
            {
                if (!_events.TryGetValue(typeof(TEventType), out var found))
                    _events[typeof(TEventType)] = found = new TEventType();
                return (TEventType)found;
            }
        }
    }

    public class SubscriptionToken
    {
    }

    public abstract class EventBase
    {
        sealed class Subscription
        {
            public readonly SubscriptionToken Token = new SubscriptionToken();
            public WeakReference Target;
            public MethodInfo Method;
            public Delegate Static;
        }

        readonly List<Subscription> _subscriptions = new List<Subscription>();

        public bool Contains(SubscriptionToken token)
        {
            lock (_subscriptions)
                return _subscriptions.Any(s => s.Token == token);
        }

        public void Unsubscribe(SubscriptionToken token)
        {
            lock (_subscriptions)
                _subscriptions.RemoveAll(s => s.Token == token);
        }

        protected SubscriptionToken InternalSubscribe(Delegate action)
        {
            var subscription = action.Target == null
                ? new Subscription { Static = action }
                : new Subscription { Target = new WeakReference(action.Target), Method = action.Method };
            lock (_subscriptions)
                _subscriptions.Add(subscription);
            return subscription.Token;
        }

        protected void InternalUnsubscribe(Delegate action)
        {
            lock (_subscriptions)
            {
                var found = _subscriptions.FirstOrDefault(s => s.Static != null ? s.Static.Equals(action) : s.Method == action.Method && s.Target.Target == action.Target);
                if (found != null)
                    _subscriptions.Remove(found);
            }
        }

        /// <summary>The live subscribers as delegates of type T; collected ones are dropped.</summary>
        protected List<T> InternalPublishTargets<T>() where T : Delegate
        {
            var targets = new List<T>();
            lock (_subscriptions)
                foreach (var subscription in _subscriptions.ToList())
                {
                    if (subscription.Static != null)
                    {
                        targets.Add((T)subscription.Static);
                        continue;
                    }
                    var target = subscription.Target.Target;
                    if (target == null)
                        _subscriptions.Remove(subscription);
                    else
                        targets.Add((T)Delegate.CreateDelegate(typeof(T), target, subscription.Method));
                }
            return targets;
        }
    }

    public class PubSubEvent : EventBase
    {
        public SubscriptionToken Subscribe(Action action) => InternalSubscribe(action);

        public void Unsubscribe(Action subscriber) => InternalUnsubscribe(subscriber);

        public void Publish() => InternalPublishTargets<Action>().ForEach(a => a());
    }

    public class PubSubEvent<TPayload> : EventBase
    {
        public SubscriptionToken Subscribe(Action<TPayload> action) => InternalSubscribe(action);

        public void Unsubscribe(Action<TPayload> subscriber) => InternalUnsubscribe(subscriber);

        public void Publish(TPayload payload) => InternalPublishTargets<Action<TPayload>>().ForEach(a => a(payload));
    }
}

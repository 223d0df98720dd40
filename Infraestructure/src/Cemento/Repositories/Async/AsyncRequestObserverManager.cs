/*
 * Holds one shared list of observers and, when a request starts or ends, calls the matching method
 * on each in registration order.
 */
using System.Collections.Generic;

namespace Infraestructure.Cemento.Repositories.Async
{
    public class AsyncRequestObserverManager
    {
        private static AsyncRequestObserverManager _instance;

        private List<IAsyncRequestObserver> _observers;

        private AsyncRequestObserverManager()
        {
            _observers = new List<IAsyncRequestObserver>();
        }

        public static AsyncRequestObserverManager GetInstance()
        {
            // Created on first call, then reused.
            return _instance = _instance ?? new AsyncRequestObserverManager();
        }

        public void RegisterObserver(IAsyncRequestObserver observer)
        {
            // There is no duplicate check, so an observer added twice is notified twice.
            _observers.Add(observer);
        }

        public void UnregisterObserver(IAsyncRequestObserver observer)
        {
            // Removes only the first matching entry; unknown observers are ignored.
            _observers.Remove(observer);
        }

        public void FireOnRequestInit()
        {
            // Observers must not register or unregister during this loop, or List enumeration
            // throws.
            foreach (IAsyncRequestObserver observer in _observers)
            {
                observer.OnRequestInit();
            }
        }

        public void FireOnRequestEnd()
        {
            foreach (IAsyncRequestObserver observer in _observers)
            {
                observer.OnRequestEnd();
            }
        }
    }
}

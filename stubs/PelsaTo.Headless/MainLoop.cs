// Stand-in for the Android head's UI thread: one thread runs every piece of app code, async continuations come
// back to it through its SynchronizationContext, and timers fire on it in real time.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace PelsaTo.Headless
{
    public sealed class MainLoop : SynchronizationContext
    {
        readonly object _gate = new object();
        readonly Queue<(SendOrPostCallback Callback, object State)> _queue = new Queue<(SendOrPostCallback, object)>();
        readonly List<(DateTime Due, TimeSpan Interval, Func<bool> Tick, bool Repeat)> _timers = new List<(DateTime, TimeSpan, Func<bool>, bool)>();
        bool _running;

        public Thread Thread { get; private set; }

        /// <summary>Runs after every piece of work (the host plays the page lifecycle there).</summary>
        public Action AfterTurn { get; set; }

        public override SynchronizationContext CreateCopy() => this;

        public override void Post(SendOrPostCallback d, object state)
        {
            lock (_gate)
            {
                _queue.Enqueue((d, state));
                Monitor.PulseAll(_gate);
            }
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (Thread.CurrentThread == Thread)
            {
                d(state);
                return;
            }
            using (var done = new ManualResetEventSlim())
            {
                Post(s => { try { d(s); } finally { done.Set(); } }, state);
                done.Wait();
            }
        }

        public void StartTimer(TimeSpan interval, Func<bool> tick, bool repeat = false)
        {
            lock (_gate)
            {
                _timers.Add((DateTime.UtcNow + interval, interval, tick, repeat));
                Monitor.PulseAll(_gate);
            }
        }

        /// <summary>Runs the loop on the calling thread, for ever.</summary>
        public void Run()
        {
            Thread = Thread.CurrentThread;
            SetSynchronizationContext(this);
            while (true)
            {
                SendOrPostCallback callback = null;
                object state = null;
                lock (_gate)
                {
                    _running = false;
                    while (callback == null)
                    {
                        var now = DateTime.UtcNow;
                        var next = _timers.FindIndex(t => t.Due <= now);
                        if (_queue.Count > 0)
                            (callback, state) = _queue.Dequeue();
                        else if (next >= 0)
                        {
                            var timer = _timers[next];
                            _timers.RemoveAt(next);
                            callback = _ =>
                            {
                                if (timer.Tick())
                                    StartTimer(timer.Interval, timer.Tick, true);
                            };
                        }
                        else
                        {
                            var wait = _timers.Count == 0 ? Timeout.InfiniteTimeSpan : Min() - now;
                            Monitor.Wait(_gate, wait < TimeSpan.Zero ? TimeSpan.Zero : wait);
                        }
                    }
                    _running = true;
                }
                try
                {
                    callback(state);
                    AfterTurn?.Invoke();
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"[error] {ex.GetType().Name}: {ex.Message}");
                    Console.Error.WriteLine(ex);
                }
            }
        }

        DateTime Min()
        {
            var min = DateTime.MaxValue;
            foreach (var t in _timers)
                if (t.Due < min)
                    min = t.Due;
            return min;
        }

        bool Idle(TimeSpan window)
        {
            ThreadPool.GetAvailableThreads(out var available, out _);
            ThreadPool.GetMaxThreads(out var max, out _);
            lock (_gate)
                return !_running && _queue.Count == 0 && _timers.TrueForAll(t => t.Repeat || t.Due > DateTime.UtcNow + window)
                    && HttpWatch.InFlight == 0 && ThreadPool.PendingWorkItemCount == 0 && available == max;
        }

        /// <summary>
        /// Blocks the calling (non-loop) thread until the app is idle: no queued work, no timer due soon (a timer that
        /// keeps repeating, like a countdown, runs on in the background), no HTTP request in flight and no thread-pool
        /// work queued, running or finishing, for a short quiet period; gives up after a while.
        /// </summary>
        public void WaitIdle()
        {
            var window = TimeSpan.FromMilliseconds(500);
            var quiet = TimeSpan.FromMilliseconds(200);
            var total = Stopwatch.StartNew();
            var still = Stopwatch.StartNew();
            var completed = ThreadPool.CompletedWorkItemCount;
            while (total.Elapsed < TimeSpan.FromSeconds(30))
            {
                Thread.Sleep(20);
                var now = ThreadPool.CompletedWorkItemCount;
                if (!Idle(window) || now != completed)
                {
                    completed = now;
                    still.Restart();
                }
                else if (still.Elapsed >= quiet)
                    return;
            }
        }
    }

    /// <summary>Counts the HTTP requests in flight, from the events .NET's HttpClient emits for each request.</summary>
    sealed class HttpWatch : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
    {
        const string Request = "System.Net.Http.Request", Response = "System.Net.Http.Response";
        static int _inFlight;

        public static int InFlight => Volatile.Read(ref _inFlight);

        public static void Start() => DiagnosticListener.AllListeners.Subscribe(new HttpWatch());

        public void OnNext(DiagnosticListener listener)
        {
            if (listener.Name == "HttpHandlerDiagnosticListener")
                listener.Subscribe(this, name => name == Request || name == Response);
        }

        public void OnNext(KeyValuePair<string, object> e)
        {
            if (e.Key == Request)
                Interlocked.Increment(ref _inFlight);
            else if (e.Key == Response)
                Interlocked.Decrement(ref _inFlight);
        }

        public void OnCompleted() { }

        public void OnError(Exception error) { }
    }
}

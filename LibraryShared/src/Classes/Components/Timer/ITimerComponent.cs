using Xamarin.Forms;
using System;
using LibraryShared.Enums;

namespace LibraryShared.Classes.Components.Timer
{
    /// <summary>
    /// Countdown that moves through TimerStatusEnum states and raises Action as it does.
    /// </summary>
    public interface ITimerComponent
    {
        /// <summary>
        /// Value for IsRunning prop
        /// </summary>
        bool IsRunning { get; set; }
        /// <summary>
        /// Value for IsCanceled prop
        /// </summary>
        bool IsCanceled { get; set; }

        /// <summary>
        /// Raised by the timer; subscribers should unsubscribe when they no longer need updates.
        /// </summary>
        event Action Action;

        /// <summary>
        /// Value for State prop
        /// </summary>
        TimerStatusEnum State { get; set; }

        /// <summary>
        /// Value for EndDate prop
        /// </summary>
        DateTime EndDate { get; set; }

        /// <summary>
        /// Time remain for the Alert state, when that time is complete, the Action must invoke with an AlertState
        /// </summary>
        TimeSpan RemainTime { get; set; }

        /// <summary>
        /// Method for stop the timer.
        /// this its not for when the timer change his state.
        /// this does completely stop all the timer with his respective actions.
        /// </summary>
        void Cancel();

        /// <summary>
        /// Duration is given in whole seconds.
        /// </summary>
        void Start(int seconds);

        /// <summary>
        /// Unlike Cancel, Stop is not described as ending all of the timer's actions.
        /// </summary>
        void Stop();
    }
}

/*
 * Countdown timer that polls every 100 ms through Device.StartTimer, recomputing RemainTime from a
 * fixed EndDate and raising Action on each tick. State moves from OnTime to Caution below two
 * thirds of the duration and to Warning below one third. At zero it stops, sets Alert and raises
 * Action once more. Stop and Cancel only clear flags that the next tick reads.
 */
using LibraryShared.Enums;
using System;
using Xamarin.Forms;

namespace LibraryShared.Classes.Components.Timer
{
    public class TimerComponent : ITimerComponent
    {
        public event Action Action;

        public DateTime EndDate { get; set; }
        public TimeSpan RemainTime { get; set; }
        public bool IsRunning { get; set; }
        public bool IsCanceled { get; set; }
        public TimerStatusEnum State { get; set; }

        public void Start(int seconds)
        {
            // A Start call while running is ignored, and EndDate is not reset.
            if (IsRunning)
                return;

            IsCanceled = false;
            IsRunning = true;

            // Integer thirds: 30 seconds give interval 10 and limit 20, so Caution begins under 20
            // s left and Warning under 10 s. Under 3 seconds both are 0, and State stays OnTime
            // until Alert.
            int interval = seconds / 3;
            int limit = interval * 2;
            State = TimerStatusEnum.OnTime;

            EndDate = DateTime.Now.AddSeconds(seconds);

            Device.StartTimer(TimeSpan.FromMilliseconds(100), () =>
            {
                RemainTime = EndDate - DateTime.Now;

                bool counting = RemainTime.TotalSeconds > 0;

                if (IsRunning)
                {
                    if (counting)
                    {
                        if (RemainTime.TotalSeconds < limit)
                            State = TimerStatusEnum.Caution;

                        if (RemainTime.TotalSeconds < interval)
                            State = TimerStatusEnum.Warning;

                        Action?.Invoke();
                    }
                    else
                    {
                        Stop();
                        RemainTime = TimeSpan.Zero;
                        State = TimerStatusEnum.Alert;
                        Action?.Invoke();
                    }
                }

                if (IsCanceled)
                    Cancel();

                // Returning false ends the Device timer; that happens after a Stop, a Cancel or
                // expiry.
                return IsRunning && counting && !IsCanceled;
            });


        }



        public void Stop()
        {
            IsRunning = false;
        }

        public void Cancel()
        {
            // Cancel only sets flags, so the timer ends on its next tick, and Action is not
            // invoked for cancellation.
            IsCanceled = true;
            IsRunning = false;
        }
    }
}

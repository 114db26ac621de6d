/*
 * Gives timed actions a shared scheduling step. Process fires the subclass's action once its
 * invoke time has passed, acts on the handler's result and asks the subclass for the next invoke
 * time. Subclasses call Init to set the first time and enable themselves.
 */
using System.Diagnostics;

namespace MelvoRa.Cymerel
{

    public abstract class TimerActionAlgorithm
    {
        SellenorDateTime InvokeTime { get; set; } = SellenorDateTime.InvalidDateTime;

        protected bool Enabled { get; private set; } = false;

        protected abstract bool Good { get; }

        private int Invoked { get; set; } = 0;


        protected abstract string Name { get; }

        internal bool Process(SellenorDateTime now)
        {
            // The invoke time must be strictly earlier than now, so an action fires on the first
            // poll after its time.
            if (Good && Enabled && InvokeTime < now)
            {
                Invoked++;

                var actionStartTime = SellenorDateTime.UtcNow;
                TimerActionHandler.TimerResult r = Fire(now);
                switch (r)
                {
                    case TimerActionHandler.TimerResult.StopAll:
                        // Returns before rescheduling, and the caller stops processing.
                        return false;
                    case TimerActionHandler.TimerResult.DisableMe:
                        this.Enabled = false;
                        break;
                    case TimerActionHandler.TimerResult.Continue:
                    default:
                        break;
                }

                SellenorDuration passedTime = SellenorDateTime.UtcNow - actionStartTime;
                // Scheduling from the time after the action ran skips any slots that passed while
                // it ran. For example, an action that takes 5 s at 10:00:00 is scheduled from
                // 10:00:05.
                InvokeTime = NextTime(now + passedTime);
            }
            return true;
        }

        protected void Init(SellenorDateTime now)
        {
            InvokeTime = NextTime(now);
            Enabled = true;
        }

        protected abstract TimerActionHandler.TimerResult Fire(SellenorDateTime now);
        protected abstract SellenorDateTime NextTime(SellenorDateTime now);
    }
}

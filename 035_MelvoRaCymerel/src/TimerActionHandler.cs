/*
 * Wraps the callbacks that timed algorithms fire; each callback's result steers its algorithm.
 * Continue keeps the algorithm running, DisableMe switches it off, and StopAll ends all processing
 * in TimerAction. One variant calls a callback with no parameters; the other passes data fixed at
 * construction.
 */
using System.Diagnostics;

namespace MelvoRa.Cymerel
{

    public abstract class TimerActionHandler
    {
        public enum TimerResult
        {
            Continue, DisableMe, StopAll
        }

        /// <summary>
        /// False when no callback is set. Both timer algorithms check this before calling Fire.
        /// </summary>
        internal abstract bool Good { get; }

        internal abstract TimerResult Fire();
    }

    [DebuggerDisplay("Handler Param: Calling {_actorCallback.Method}")]
    public class TimerActionHandlerParameter<T> : TimerActionHandler
    {
        public delegate TimerResult ActorFunction(T param);

        private readonly ActorFunction _actorCallback;

        private readonly T _param;

        internal TimerActionHandlerParameter(ActorFunction actorCallback, T param)
        {
            _actorCallback = actorCallback;
            _param = param;
        }

        internal override bool Good => _actorCallback != null;

        internal override TimerResult Fire()
        {
            // Relies on the caller having checked Good first, as both timer algorithms do.
            return _actorCallback(_param);
        }
    }

    [DebuggerDisplay("Handler Void: Calling {_actorCallback.Method}")]
    public class TimerActionHandlerVoid : TimerActionHandler
    {
        public delegate TimerResult ActorFunction();

        private readonly ActorFunction _actorCallback;

        internal TimerActionHandlerVoid(ActorFunction actorCallback)
        {
            _actorCallback = actorCallback;
        }

        internal override bool Good => _actorCallback != null;

        internal override TimerResult Fire()
        {
            // Returns DisableMe for a missing callback even if the caller did not check Good.
            if (!Good)
            {
                return TimerResult.DisableMe;
            }

            return _actorCallback();
        }
    }
}

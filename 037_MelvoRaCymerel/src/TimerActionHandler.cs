/*
 * Wraps callbacks for the timer algorithms. Fire invokes the callback, without an argument or with
 * a fixed one, and returns a TimerResult that tells the algorithm whether to continue, disable
 * itself or stop all actions. Good reports whether a callback is present.
 */
namespace MelvoRa.Cymerel
{
    using System.Diagnostics;

    public abstract class TimerActionHandler
    {
        /// <summary>
        /// Continue keeps scheduling, DisableMe turns off only the calling algorithm, and StopAll
        /// makes TimerAction.Process return false.
        /// </summary>
        public enum TimerResult
        {
            Continue,
            DisableMe,
            StopAll,
        }

        internal abstract TimerResult Fire();
        internal abstract bool Good{ get; }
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

        /// <summary>
        /// Unlike the void variant, this does not check Good itself; the algorithms check Good
        /// before they call it.
        /// </summary>
        internal override TimerResult Fire()
        {
            return _actorCallback(_param);
        }

        internal override bool Good
        {
            get
            {
                return (_actorCallback != null);
            }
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

        /// <summary>
        /// Without a callback, the handler asks to be disabled instead of throwing.
        /// </summary>
        internal override TimerResult Fire()
        {
            if (!Good)
            {
                return TimerResult.DisableMe;
            }

            return _actorCallback();
        }

        internal override bool Good
        {
            get
            {
                return (_actorCallback != null);
            }
        }
    }
}

/*
 * Runs DoWork repeatedly on its own background thread between Initialize and Terminate, both
 * called on that thread. QueryStop only raises the stop flag, which is checked between DoWork
 * calls. Stop raises the flag, waits up to 30 seconds for the thread to finish and aborts it if it
 * is still running. Kill aborts at once.
 */
namespace MelvoRa.Cymerel
{
    using System;
    using System.Diagnostics;
    using System.Threading;

    using Logging;

    public abstract class Worker
    {
        protected Thread _MyThread;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _name;
        public string Name { get { return _name ?? "(no name)"; } set { _name = value; }}
        /// <summary>
        /// Read by the worker loop and written by other threads without a lock.
        /// </summary>
        protected bool _StopWorking;
        protected abstract void DoWork();
        protected abstract void Initialize();
        protected abstract void Terminate();

        public void Start()
        {
            Log.CSB.Debug("starting worker...");
            _StopWorking = false;
            _MyThread = new Thread(StartWork);
            if(_name != null) { _MyThread.Name = _name; }
            // A background thread does not keep the process alive when it exits.
            _MyThread.IsBackground = true;
            _MyThread.Start();
            Log.CSB.Debug("worker started");
        }

        public bool ShouldStop() { return _StopWorking; }
        /// <summary>
        /// A DoWork call that is blocked, for example waiting on a queue, sees the flag only after
        /// it wakes.
        /// </summary>
        public virtual void QueryStop() { Log.CSB.Debug(Name + ": telling worker to stop");  _StopWorking = true;}
        public virtual void Stop() 
        {
            Log.CSB.Debug($"{Name}: stopping worker {_MyThread.ManagedThreadId}|{_MyThread.ThreadState}...");
            _StopWorking = true;
            // Start must have run first, because the thread is created there.
            _MyThread.Join(TimeSpan.FromSeconds(30));
            if(_MyThread.IsAlive)
            {
                Log.CSB.Warn($"{Name}: timeout joining worker thread {_MyThread.ManagedThreadId}|{_MyThread.ThreadState}.. calling abort()");
        _MyThread.Abort();
            }
            Log.CSB.Debug(Name + ": stopped worker");
        }
        /// <summary>
        /// Aborts at once, without a stop request or a join.
        /// </summary>
        public void Kill() { Log.CSB.Debug(Name + ": killing worker..."); _MyThread.Abort();  Log.CSB.Debug(Name + ": killed worker"); }

        private void StartWork()
        {
            // Runs outside the try block, so an exception from Initialize skips Terminate.
            Initialize();
            try
            {
                // The flag is checked only between DoWork calls, so a running call always finishes
                // first.
                while (!_StopWorking) { DoWork(); }
            }
            catch(Exception e)
            {
                Log.CSB.Debug("Exception caught: " + e.Message);
                // An exception ends this worker's thread only; Terminate still runs.
            }
            finally 
            {
                Log.CSB.Debug(Name + ": Call Terminate");
                Terminate();
            }
        }
    }
}

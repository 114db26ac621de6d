/*
 * Runs a subclass's work loop on its own background thread. Start creates the thread, which calls
 * Initialize, repeats DoWork until the stop flag is set and then calls Terminate. QueryStop only
 * sets the flag, so a worker blocked inside DoWork must be woken by its queue. Stop also joins the
 * thread for up to 30 seconds and aborts it if it is still alive.
 */
using System;
using System.Diagnostics;
using MelvoRa.Cymerel.Logging;

namespace MelvoRa.Cymerel
{
    using System.Threading;

    public abstract class Worker
    {
        protected Thread _MyThread;
        protected bool   _StopWorking;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _name;

        public string Name
        {
            get => _name ?? "(no name)";
            set => _name = value;
        }

        public void Start()
        {
            Log.CSB.Debug("starting worker...");
            _StopWorking = false;
            _MyThread = new Thread(new ThreadStart(StartWork));
            if (_name != null) _MyThread.Name = _name;
            // Background threads do not keep the process alive when it exits.
            _MyThread.IsBackground = true;
            _MyThread.Start();
            Log.CSB.Debug("worker started");
        }

        private void StartWork()
        {
            // Initialize runs outside the try, so an exception here ends the thread without
            // calling Terminate.
            Initialize();
            try
            {
                while (!_StopWorking)
                {
                    DoWork();
                }
            }
            catch (Exception ex)
            {
                Log.CSB.Debug("Exception caught: " + ex.Message);
                // An exception ends this worker's thread only; Terminate still runs.
            }
            finally
            {
                Log.CSB.Debug(Name + ": Call Terminate");
                Terminate();
            }
        }

        public bool ShouldStop() => _StopWorking;

        public virtual void QueryStop()
        {
            Log.CSB.Debug(Name + ": telling worker to stop");
            _StopWorking = true;
        }

        public virtual void Stop()
        {
            // Start must have run first, because that is where the thread is created.
            Log.CSB.Debug(string.Format("{0}: stopping worker {1}|{2}...", Name,
                _MyThread.ManagedThreadId, _MyThread.ThreadState));
            _StopWorking = true;
            _MyThread.Join(TimeSpan.FromSeconds(30));
            if (_MyThread.IsAlive)
            {
                Log.CSB.Warn(string.Format("{0}: timeout joining worker thread {1}|{2}.. calling abort()", Name,
                    _MyThread.ManagedThreadId, _MyThread.ThreadState));
                _MyThread.Abort();
            }
            
            Log.CSB.Debug(Name + ": stopped worker");
        }

        public void Kill()
        {
            Log.CSB.Debug(Name + ": killing worker...");
            // Aborts without setting the stop flag or waiting. The thread's finally block still
            // runs Terminate.
            _MyThread.Abort();
            Log.CSB.Debug(Name + ": killed worker");
        }

        protected abstract void DoWork();

        protected abstract void Initialize();

        protected abstract void Terminate();
    }
}

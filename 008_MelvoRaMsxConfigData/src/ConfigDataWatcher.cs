/*
 * Reports outside changes to a stored configuration through a parameterless callback. The file
 * variant relays events from a FileWatcher on the path. The database variant runs a background
 * thread that polls the record's modification time through IConfigDataDatabaseProvider. Stop ends
 * either variant, and Dispose only calls Stop.
 */
using System;
using System.Threading;
using MelvoRa.Gemini;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.IO;

using TC;


namespace MelvoRa.Msx.ConfigData
{
    public abstract class ConfigDataWatcher : IDisposable
    {
        public delegate void
        Changed();

        internal interface
        IConfigDataDatabaseProvider
        {
            /// <summary>
            /// The current stored record, or null when none exists. Its LastModDate is what the
            /// database watcher compares.
            /// </summary>
            TC.ConfigData
            ConfigurationObject
            { get; }
        }

        public abstract void
        Stop();

        public abstract void
        Dispose();

        protected
        ConfigDataWatcher()
        {}

        internal class
        File : ConfigDataWatcher
        {
            private Changed                 Callback_;
            private FileWatcher             Watcher_;

            public
            File(string filename, Changed callback)
            {
                Callback_ = callback;
                // Started immediately, so the callback can fire as soon as the constructor
                // returns.
                Watcher_  = new FileWatcher(filename, true, false);
                Watcher_.OnChange += ConfigChanged;
                Watcher_.Start();
            }

            private void
            ConfigChanged(string filename)
            {
                // The changed path is dropped, because the callback takes no arguments.
                Callback_?.Invoke();
            }

            public override void
            Stop()
            {
                // Nulling Watcher_ makes repeated Stop calls do nothing.
                Watcher_?.Stop();
                Watcher_ = null;
            }

            public override void
            Dispose()
            {
                Stop();
            }
        }

        internal class
        Database : ConfigDataWatcher
        {
            /// <summary>
            /// Minimum time between two database checks. The loop itself wakes every 777 ms to test
            /// whether this much time has passed.
            /// </summary>
            private static readonly SellenorDuration
            INTERVAL = SellenorDuration.FromSeconds(17);

            private IConfigDataDatabaseProvider
                                            Provider_;
            private Thread                  Runner_;
            private Changed                 ChangedCallback_;
            private SellenorDateTime              LastModDate_;
            private SellenorDateTime              LastCheckTime_;

            public
            Database(IConfigDataDatabaseProvider prov, Changed callback)
            {
                // Without a callback no thread starts, so Stop and Dispose have nothing to end.
                if (callback == null) return;
                Provider_        = prov;
                // Read synchronously on the caller's thread, so later polls report only changes
                // made after construction.
                LastModDate_     = CurrentConfigTime;
                ChangedCallback_ = callback;
                LastCheckTime_   = SellenorDateTime.Now;

                Runner_ = new Thread(Run);
                Runner_.Start();
            }

            public override void
            Stop()
            {
                Runner_?.Abort();
                Runner_ = null;
            }

            public override void
            Dispose()
            {
                Stop();
            }

            private void
            Run()
            {
                try {
                    while (true) {
                        // Checks once more than INTERVAL has passed since the last check. A time
                        // that moves between a real date and InvalidDateTime, when the record
                        // appears or disappears, also fires the callback, which runs on this
                        // thread.
                        if (SellenorDateTime.Now - INTERVAL > LastCheckTime_) {
                            SellenorDateTime t = CurrentConfigTime;
                            if (t != LastModDate_) {
                                LastModDate_ = t;
                                ChangedCallback_?.Invoke();
                            }
                            LastCheckTime_ = SellenorDateTime.Now;
                        }
                        Thread.Sleep(777);
                    }
                }
                catch (ThreadAbortException)
                {
                        /* gracefully ignored */
                }
            }

            /// <summary>
            /// The record's LastModDate, or InvalidDateTime when the provider finds no record.
            /// </summary>
            private SellenorDateTime
            CurrentConfigTime
            {
                get {
                    TC.ConfigData v = Provider_.ConfigurationObject;
                    if (v != null) return v.LastModDate;
                    return SellenorDateTime.InvalidDateTime;
                }
            }
        }
    }
}

/*
 * Watches a set of files and reports changes and removals through the OnChange and OnRemove
 * events, which are raised on a worker thread rather than on the file system's callback. Each file
 * gets its own FileSystemWatcher filtered to that file name; its callbacks only turn events into
 * Tickets and push them onto a queue that exists between Start and Stop. The queue drops a ticket
 * equal to one already waiting and sleeps DelayNotification before each dequeue, so bursts of
 * events for one file fold into one notification. With needExclusiveLock, a change is reported
 * only once the file can be opened without sharing; until then the ticket is queued again.
 */
using MelvoRa.Cymerel.Collections;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.IO;
using System.Threading;
#nullable enable

namespace MelvoRa.Cymerel.IO;

[DebuggerDisplay("Watching {_filesWatched.Count==1?_filesWatched[0]:_filesWatched.Count+\" files\",nq} {_needExclusiveLock?\"(exclusive)\":\"\",nq}")]
public class FileWatcher
{
	public delegate void Changed( string filename );

	public delegate void Removed( string filename );


	/// <summary>
	/// Exact paths as given; ContainedInFilesWatched compares rename paths against these.
	/// </summary>
	readonly List<string> _filesWatched = new();

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	readonly bool _needExclusiveLock;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	readonly List<FileSystemWatcher> _watchers = new();

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	protected bool FileNamePatternCheck_;

	/// <summary>
	/// Null while stopped; Enqueue then drops events, so changes between Stop and Start are not
	/// reported.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private Queue? _notificationQueue;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	protected TimeSpan DelayNotification_;

	public FileWatcher( string filename, bool needExclusiveLock = true, bool autostart = true )
		: this( new[] { filename }, needExclusiveLock, autostart )
	{
	}


	public FileWatcher(
		ICollection<string> filenames,
        bool needExclusiveLock = true,
        bool autostart = true )
		: this( filenames.ToArray(), needExclusiveLock, autostart )
	{
	}


	public FileWatcher(
		string[] filenames,
        bool needExclusiveLock = true,
        bool autostart = true)
	{
        _needExclusiveLock = needExclusiveLock;

        // Default debounce of 1.5 seconds between dequeues.
        DelayNotification_ = TimeSpan.FromMilliseconds( 1500 );

        FileNamePatternCheck_ = false;

        _notificationQueue = null;

		// A null array leaves the watcher empty and not started even with autostart.
		if( filenames == null )
			return;

		AddAll( filenames );

		if( autostart )
		    Start();
	}

    public event Changed? OnChange;
    public event Removed? OnRemove;


    public TimeSpan DelayNotification => DelayNotification_;


    /// <summary>
    /// Stopping first means calling Start twice never leaves two queues and workers running.
    /// </summary>
    public virtual void Start()
	{
		Stop();

		_notificationQueue = new Queue( this );
		_notificationQueue.AddWorkerAndStart( new Worker( _notificationQueue, _needExclusiveLock ) );
	}


	public virtual void Stop()
	{
		if( _notificationQueue != null )
		{
			// Asks the worker to finish before tearing the queue down.
			_notificationQueue.QueryTerminate();
			_notificationQueue.Terminate();
			_notificationQueue = null;
		}
	}


	public void Add( string filename ) => AddAll( new[] { filename } );


	/// <summary>
	/// Paths already in the list are skipped, so adding the same file twice creates only one
	/// FileSystemWatcher.
	/// </summary>
	public void AddAll( string[] filenames )
	{
		foreach( string filename in filenames )
		{
			if( !_filesWatched.Contains( filename ) )
			{
				_filesWatched.Add( filename );

				// FileSystemWatcher watches a directory, so the path is split into the directory
				// to watch and the file name used as the filter.
				var dirName = Path.GetDirectoryName( filename );
				var fileName = Path.GetFileName( filename );

				var watcher = new FileSystemWatcher( dirName )
				              {
					              EnableRaisingEvents = true,
					              Filter = fileName,
					              IncludeSubdirectories = false
				              };

                watcher.Changed += FileHasChanged;
                watcher.Created += FileHasChanged;
                watcher.Deleted += FileHasChanged;
                watcher.Renamed += FileWasRenamed;

                _watchers.Add( watcher );
			}
		}
	}


	/// <summary>
	/// Created and Changed both become change tickets; only Deleted becomes a removal.
	/// </summary>
	private void FileHasChanged( object sender, FileSystemEventArgs e )
	{
        if( e.ChangeType == WatcherChangeTypes.Deleted )
        {
            Enqueue( new Ticket { Changed = false, Filename = e.FullPath } );
        }
        else
        {
            Enqueue( new Ticket { Changed = true, Filename = e.FullPath } );
        }
    }


	private bool ContainedInFilesWatched( string filepath )
	{
		if( _filesWatched.Contains( filepath ) )
			return true;

		return FileNamePatternCheck_ && _filesWatched.Any( file =>
			                                 PatternMatcher.StrictMatchPattern( file, filepath ) );
    }


	/// <summary>
	/// A rename counts as a change for the new path and a removal for the old one, each only if
	/// that path is watched, for example renaming a temp file onto a watched file reports a change
	/// for the watched file.
	/// </summary>
	private void FileWasRenamed( object sender, RenamedEventArgs e )
	{
		if( ContainedInFilesWatched( e.FullPath ) )
			Enqueue( new Ticket { Changed = true, Filename = e.FullPath } );

		if( ContainedInFilesWatched( e.OldFullPath ) )
			Enqueue( new Ticket { Changed = false, Filename = e.OldFullPath } );
	}


	private void Enqueue( Ticket t ) => _notificationQueue?.InsertElement( t );


	private sealed class Ticket
	{
		public bool Changed { get; internal set; }
		public string Filename { get; internal set; } = null!;


        public static bool operator !=( Ticket left, Ticket right ) => !(left == right);


        /// <summary>
        /// Two tickets are equal when both kind and path match, which is what lets the queue ignore
        /// a duplicate waiting ticket.
        /// </summary>
        public static bool operator ==( Ticket left, Ticket right )
        {
            if( left.Changed != right.Changed )
                return false;

            if( left.Filename != right.Filename )
                return false;

            return true;
        }


        /// <inheritdoc />
        public override int GetHashCode() => base.GetHashCode();


        /// <inheritdoc />
        public override bool Equals( object? obj )
        {
            if( ReferenceEquals( null, obj ) )
                return false;

            return obj.GetType() == GetType() && this == ( Ticket )obj;
        }
    }

    private sealed class Queue : StandardWorkerQueue<Ticket>
    {
        public FileWatcher Watcher { get; }

        public Queue( FileWatcher fw )
            : base( new SynchronizedQueue< Ticket >() )
        {
            Watcher = fw;
        }

        /// <summary>
        /// Skips a ticket already waiting in the queue, so repeated events for one file during the
        /// delay give one notification.
        /// </summary>
        public override void InsertElement( Ticket t )
        {
            if( ContainsElement( t ) )
                return;

            base.InsertElement( t );
        }


        /// <inheritdoc />
        protected override void BeforeDequeue()
        {
            base.BeforeDequeue();
            // Runs on the worker before every dequeue, so each ticket waits at least
            // DelayNotification; this gives the writer time to finish before the file is opened.
            Thread.Sleep( Watcher.DelayNotification );
        }
    }

    private sealed class Worker : QueueWorker< Ticket >
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		readonly bool _needExclusiveLock;

		public Worker( Queue queue, bool needExclusiveLock )
			: base( queue )
		{
			_needExclusiveLock = needExclusiveLock;
		}
		

		/// <summary>
		/// The queue passed to the constructor is always a FileWatcher.Queue, so this cast holds.
		/// </summary>
		private Queue MyQ => (Queue)_workerQueue;

        public override void ProcessQueueElement( Ticket item )
		{
			if( item.Changed )
			{
				if( _needExclusiveLock )
				{
					try
					{
						// Opening with FileShare.None fails with IOException while any other
						// process still has the file open, which shows the writer has not
						// finished.
						using( File.Open( item.Filename, FileMode.Open, FileAccess.Read, FileShare.None ) )
						{
						}
					}
					catch( IOException )
					{
						Console.Out.WriteLine( "Could not lock " + item.Filename );
						// Re-queued through the watcher, so it is retried after another delay;
						// this repeats until the lock succeeds or the watcher is stopped.
						MyQ.Watcher.Enqueue( item );
						return;
					}
				}

				MyQ.Watcher.OnChange?.Invoke( item.Filename );
			}
			else
			{
				MyQ.Watcher.OnRemove?.Invoke( item.Filename );
			}
		}


        protected override void Initialize()
		{
		}


		protected override void Terminate()
		{
		}
	}
}

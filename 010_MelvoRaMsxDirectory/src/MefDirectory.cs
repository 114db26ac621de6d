namespace MelvoRa.Msx.Directory
{
    using System;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using System.Diagnostics;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Directory that represents an underlying MEF container.
    /// </summary>
    internal class MefDirectory : DirectoryDelegate
    {
        /// <summary>
        /// Must match the name of the main directory.
        /// </summary>
        private const string Domain = "MEF Directory";

        /// <summary>
        /// The directory.
        /// </summary>
        [Import(typeof(IDirectory))]
        private IDirectory _directory;

        /// <summary>
        /// Initializes a new instance of the <see cref="MefDirectory"/> class. Constructor
        /// for chain top.
        /// </summary>
        /// <param name="p">
        /// The parameters.
        /// </param>
        public MefDirectory(IDirectoryStartupParameters p)
        {
            long before = Stopwatch.GetTimestamp();
            try
            {
                // Only a file with exactly this name is loaded from each path, so one plugin DLL
                // is loaded per directory type.
                string filename = "MelvoRa.Msx.Directory." + p.DirectoryType + ".dll";
                Logging.Info(Domain, "Searching for directory (" + filename + ") in path '" + string.Join(";", p.SearchPath) + "'");
                var catalog = new AggregateCatalog();
                foreach (var path in p.SearchPath)
                {
                    // A path that does not exist makes the DirectoryCatalog constructor throw
                    // here, before composition starts.
                    catalog.Catalogs.Add(new DirectoryCatalog(path, filename));
                }

                CompositionContainer container = new CompositionContainer(catalog);

                try
                {
                    // Fills _directory; zero or several matching exports in the search paths make
                    // composition fail.
                    container.ComposeParts(this);
                }
                catch (CompositionException ce)
                {
                    Logging.Fatal(Domain, "Could not find a directory: " + ce.Message);
                    // Rethrown so Startup can count this type as failed after the fatal log entry.
                    throw;
                }

                Logging.Info(Domain, "Found directory '" + this._directory.DisplayName + "'");
                // All five roles go to the one imported plugin, which must implement every
                // interface.
                this.SearchParent = this._directory;
                this.LoginParent = this._directory;
                this.TextResolverParent = this._directory;
                this.TokenValidatorParent = this._directory;
                this.IdentityValidatorParent = this._directory;
            }
            finally
            {
                var elapsedTicks = Stopwatch.GetTimestamp() - before;
                var elapsedSpan = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsedTicks));
                // Also logged on failure; MethodTimeLogger only writes something once a logger has
                // been set by Startup.
                MethodTimeLogger.Log(typeof(MefDirectory).GetConstructor(new[] { typeof(IDirectoryStartupParameters) }), (long)elapsedSpan.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MefDirectory"/> class. Constructor
        /// for chain top.
        /// </summary>
        /// <param name="p">
        /// The parameters.
        /// </param>
        public MefDirectory(IDirectoryInitParameters p)
            : this((IDirectoryStartupParameters)p)
        {
            // Init runs only after the chained constructor has composed and assigned _directory;
            // its return value is discarded.
            this.Init(p);
        }

        /// <summary>
        /// Gets the directory type name.
        /// </summary>
        /// <value>
        /// The directory type name.
        /// </value>
        public override string DirectoryTypeName => this._directory.DirectoryTypeName;

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>
        /// The display name.
        /// </value>
        public override string DisplayName => this._directory.DisplayName;

        /// <summary>
        /// Fills the directory information.
        /// </summary>
        /// <param name="info">
        /// A directory information structure.
        /// </param>
        public override void FillDirectoryInfo(IDirectoryInfo info)
        {
            this._directory.FillDirectoryInfo(info);
        }

        /// <summary>
        /// Fills the directory information extensively.
        /// </summary>
        /// <param name="info">
        /// A directory information structure.
        /// </param>
        public override void FillDirectoryInfoEx(IDirectoryInfo info)
        {
            this._directory.FillDirectoryInfoEx(info);
        }

        /// <summary>
        /// Startup the underlying directory.
        /// </summary>
        /// <param name="p">
        /// The parameters.
        /// </param>
        public override void Startup(DirectoryStartupParameters p)
        {
            // The logger is static and global, so the last Startup call decides the timing sink
            // for every directory.
            MethodTimeLogger.SetLogger(p.MethodTimeLogger);
            this._directory.Startup(p);
        }

        /// <summary>
        /// Initializes the directory.
        /// </summary>
        /// <param name="p">
        /// Counted configuration and initialization parameters.
        /// </param>
        /// <returns>
        /// The directory, for chaining.
        /// </returns>
        public override IDirectory Init(IDirectoryInitParameters p)
        {
            return this._directory.Init(p);
        }
    }
}

using MelvoRa.Cymerel;
using MelvoRa.Gemini;


namespace TC
{

    /// <summary>
    /// Automatically generated class <see cref="StatusQueues"/>.<para/>
    /// </summary>
    public partial class StatusQueues : SellenorDBEntityTC 
    {
		/// <summary>
		/// Two counters exist for each queue, a file count and an "old" file count, both stored as
		/// long.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_lngInQFileCount;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_lngInQOldFileCount;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrInQPath;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_lngOutQFileCount;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_lngOutQOldFileCount;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrOutQPath;


		/// <summary>
		/// One schema is shared by all StatusQueues objects, built lazily on the same two-stage
		/// pattern as the other model classes.
		/// </summary>
		private static SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, "statq", "StatusQueues", "urn:schemas:group-ag:content-classes:statusqueues", "StatusQueues", typeof(StatusQueues).Namespace);
			}

			// Elements are added once, only on a full-initialisation request, and Complete is set
			// last.
			if ((ignoreInitialization == false) && (_schema.Complete == false))
			{
				// The base schema is fully initialised first and set as parent.
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "statq";

				MemberSchema.InQFileCount = _schema.AddSchemaElement(typeof(long), "InQFileCount", 0L);
				MemberSchema.InQOldFileCount = _schema.AddSchemaElement(typeof(long), "InQOldFileCount", 0L);
				MemberSchema.InQPath = _schema.AddSchemaElement(typeof(string), "InQPath", 0L);
				MemberSchema.OutQFileCount = _schema.AddSchemaElement(typeof(long), "OutQFileCount", 0L);
				MemberSchema.OutQOldFileCount = _schema.AddSchemaElement(typeof(long), "OutQOldFileCount", 0L);
				MemberSchema.OutQPath = _schema.AddSchemaElement(typeof(string), "OutQPath", 0L);
				// This is a pure relation, so no column or field exists on this class. The link is
				// held by StatusServer's "Queues" member, and StatusServer's schema is fetched
				// only as a shell.
				MemberSchema.Server = _schema.AddPureRelationElement("Server", StatusServer.GetRFLClassSchema(true), "Queues", string.Empty);
				MemberSchema.Server.Tags["gemini::generated"] = "true";
				MemberSchema.Server.Tags["gemini::reftype"] = "single";
				// Single in both directions: a server has at most one queue record, and the record
				// belongs to at most one server.
				MemberSchema.Server.Tags["gemini::reversereftype"] = "single";
				_schema.Complete = true;
			}
		}
		/// <summary>
		/// All schema information about element <see cref="InQFileCount"/>.<para/>
		/// </summary>
        public long InQFileCount
        {
            get
            {
				 return m_lngInQFileCount;
            }
		
            set
            {
				// SetChanged receives the old value before the assignment replaces it.
				SetChanged(MemberSchema.InQFileCount, m_lngInQFileCount, value);
				m_lngInQFileCount = value;		  
            }
        }

		/// <summary>
		/// All schema information about element <see cref="InQOldFileCount"/>.<para/>
		/// </summary>
        public long InQOldFileCount
        {
            get
            {
				 return m_lngInQOldFileCount;
            }
		
            set
            {
				SetChanged(MemberSchema.InQOldFileCount, m_lngInQOldFileCount, value);
				m_lngInQOldFileCount = value;		  
            }
        }

		/// <summary>
		/// All schema information about element <see cref="InQPath"/>.<para/>
		/// </summary>
        public string InQPath
        {
            get
            {
				 return m_wstrInQPath;
            }
		
            set
            {
				SetChanged(MemberSchema.InQPath, m_wstrInQPath, value);
				m_wstrInQPath = value;		  
            }
        }

		/// <summary>
		/// All schema information about element <see cref="OutQFileCount"/>.<para/>
		/// </summary>
        public long OutQFileCount
        {
            get
            {
				 return m_lngOutQFileCount;
            }
		
            set
            {
				SetChanged(MemberSchema.OutQFileCount, m_lngOutQFileCount, value);
				m_lngOutQFileCount = value;		  
            }
        }

		/// <summary>
		/// All schema information about element <see cref="OutQOldFileCount"/>.<para/>
		/// </summary>
        public long OutQOldFileCount
        {
            get
            {
				 return m_lngOutQOldFileCount;
            }
		
            set
            {
				SetChanged(MemberSchema.OutQOldFileCount, m_lngOutQOldFileCount, value);
				m_lngOutQOldFileCount = value;		  
            }
        }

		/// <summary>
		/// All schema information about element <see cref="OutQPath"/>.<para/>
		/// </summary>
        public string OutQPath
        {
            get
            {
				 return m_wstrOutQPath;
            }
		
            set
            {
				SetChanged(MemberSchema.OutQPath, m_wstrOutQPath, value);
				m_wstrOutQPath = value;		  
            }
        }

		/// <summary>
		/// All schema information about relationship <see cref="Server"/>.<para/>
		/// </summary>
        public StatusServer Server
        {
            get
            {
				// The owning server is found by searching for the StatusServer whose Queues member
				// points at this object's ObjectID. Nothing is stored on this side.
				return Contexts.GetInstanceFrom<StatusServer>(DBContext, StatusServer.MemberSchema.Queues, ObjectID);
            }
			
            set
            {
				// Because the link lives on the server, changing it means editing server objects;
				// the current owner is read first.
				StatusServer objTmp = this.Server;
				
                // A previous owner that differs from the new value is detached first, which keeps
                // the one-to-one rule of a single server per queue record. Reassigning the same
                // server skips this step.
                if ((objTmp != value) && (objTmp != null))
				{
					objTmp.Queues = null;
				}

                // Assigning null only detaches the old owner. A non-null server is then pointed at
                // this record.
                if (value != null)
                {
					value.Queues = this;
                }				
            }
        }

        /// <summary>
        /// Standard default constructor.
        /// </summary>
        public StatusQueues()

        {
			// Counts start at 0 and paths start empty, not null.
			m_lngInQFileCount = 0L;
			m_lngInQOldFileCount = 0L;
			m_wstrInQPath = "";
			m_lngOutQFileCount = 0L;
			m_lngOutQOldFileCount = 0L;
			m_wstrOutQPath = "";
		}
		
        /// <summary>
        /// Standard copy constructor.
        /// </summary>
        public StatusQueues(StatusQueues other) : base(other)
        {
            // Only the six stored values are copied, since the server link is not a field of this
            // class.
            m_lngInQFileCount = other.m_lngInQFileCount;
            m_lngInQOldFileCount = other.m_lngInQOldFileCount;
            m_wstrInQPath = other.m_wstrInQPath;
            m_lngOutQFileCount = other.m_lngOutQFileCount;
            m_lngOutQOldFileCount = other.m_lngOutQOldFileCount;
            m_wstrOutQPath = other.m_wstrOutQPath;
        }

        #region Methods

		/// <summary>
		/// Returns the associated SellenorRFLSchema instance.<para/>
		/// </summary>
        public static SellenorRFLSchema ClassSchema
		{
			get
			{
				// Full initialisation, so the returned schema includes all elements.
				return GetRFLClassSchema(false);
			}
		}

		/// <summary>
		/// Returns the associated SellenorRFLSchema instance.<para/>
		/// </summary>
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Returns the associated SellenorRFLSchema instance.<para/>
		/// </summary>
        public override SellenorRFLSchema Schema
		{
			get
			{
				// Returns the static field without initialising it, so it is null until the static
				// accessors have run.
				return _schema;
			}
		}

		/// <summary>
		/// Clones itself.<para/>
		/// </summary>
        public new StatusQueues Clone()
        {
            // Valid because CloneRFL always returns a StatusQueues.
            return (StatusQueues)CloneRFL();
        }

		/// <summary>
		/// Clones itself.<para/>
		/// </summary>
        public override SellenorReflection CloneRFL()
		{
			return new StatusQueues(this);
		}

		/// <summary>
		/// Factory method used by the schema to create new instances.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
            // Used by the schema as its instance factory, giving new objects the default
            // constructor's values.
            return new StatusQueues();
		}

		#endregion Methods

	  
		/// <summary>
		/// This class provides access to the RFL schema.<para/>
		/// </summary>
		public new class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
			/// <summary>
			/// Automatically generated element <see cref="InQFileCount"/>.<para/>
			/// </summary>
			public static SellenorRFLSchemaElement InQFileCount { get; internal set; }

			/// <summary>
			/// Automatically generated element <see cref="InQOldFileCount"/>.<para/>
			/// </summary>
			public static SellenorRFLSchemaElement InQOldFileCount { get; internal set; }

			/// <summary>
			/// Automatically generated element <see cref="InQPath"/>.<para/>
			/// </summary>
			public static SellenorRFLSchemaElement InQPath { get; internal set; }

			/// <summary>
			/// Automatically generated element <see cref="OutQFileCount"/>.<para/>
			/// </summary>
			public static SellenorRFLSchemaElement OutQFileCount { get; internal set; }

			/// <summary>
			/// Automatically generated element <see cref="OutQOldFileCount"/>.<para/>
			/// </summary>
			public static SellenorRFLSchemaElement OutQOldFileCount { get; internal set; }

			/// <summary>
			/// Automatically generated element <see cref="OutQPath"/>.<para/>
			/// </summary>
			public static SellenorRFLSchemaElement OutQPath { get; internal set; }

			/// <summary>
			/// Automatically generated element <see cref="Server"/>.<para/>
			/// </summary>
			public static SellenorRFLSchemaElement Server { get; internal set; }

        }
	}
}

using MelvoRa.Gemini;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Timer;
using System;
using System.Diagnostics;

namespace TNT {

	/// <summary>
	/// Represents a a directory connection
	/// </summary>
	public partial class DirectoryConnection
		: SellenorDBEntityTenant {

		/// <summary>
    /// The one and only schema of this tenant class.
		/// Holds the necessary information to handle RFL operations such as Serialization, SetChanged or MergeChangesFrom.
		/// </summary>
		private static SellenorRFLSchema _schema;


        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnEwsUpdateAutoReply;
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SellenorTimer m_timEwsUpdateAutoReplyTimer;

		/// <summary>
		/// Initializes the schema fields of this class.
		/// Populates the _schema field with meta-information about the members of this class.
		/// </summary>
		/// <remarks>Needs to be called before the _schema is actually used from the outside.
		/// Use <see cref="GetRFLClassSchema"/> when accessing the static field from outside.</remarks>
		/// <param name="ignoreInitialization">Should normally be <code>false</code>
		/// and only set to <code>true</code> when the schema is referenced while another schema is initialized, to prevent a recursion.</param>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL)
					, "dircon", "DirectoryConnection", "urn:schemas:group-ag:content-classes:directoryconnection", "DirectoryConnection", typeof(DirectoryConnection).Namespace);
			}

			if (!ignoreInitialization && !_schema.Complete)
			{
                _schema.Parent = SellenorDBEntityTenant.GetRFLClassSchema(false);

				_schema.Tags["classkey"] = "dircon";

				_schema.Tags["sqltable"] = "baseclass";

				// The flag and the timer that schedules auto-reply updates are both kept in the
				// shared "ExtendedData" column of the base-class table.
				DirectoryConnection.MemberSchema.EwsUpdateAutoReply = _schema.AddSchemaElement(typeof(System.Boolean), "EwsUpdateAutoReply", 0);

				DirectoryConnection.MemberSchema.EwsUpdateAutoReply.Tags["sqlfield"] = "ExtendedData";

				// The timer is registered as a SellenorTimer, so the whole schedule is stored as a
				// single member value.
				DirectoryConnection.MemberSchema.EwsUpdateAutoReplyTimer = _schema.AddSchemaElement(typeof(MelvoRa.Cymerel.Timer.SellenorTimer), "EwsUpdateAutoReplyTimer", 0);

				DirectoryConnection.MemberSchema.EwsUpdateAutoReplyTimer.Tags["sqlfield"] = "ExtendedData";

				_schema.Complete = true;
			}
		}

		#region Member properties
		
        public System.Boolean EwsUpdateAutoReply
        {
            get { return m_blnEwsUpdateAutoReply; }
            set
            {
                SetChanged(MemberSchema.EwsUpdateAutoReply, m_blnEwsUpdateAutoReply, value);
                m_blnEwsUpdateAutoReply = value;
            }
        }
        public SellenorTimer EwsUpdateAutoReplyTimer
        {
            get { return m_timEwsUpdateAutoReplyTimer; }
            set
            {
                // The old timer value is passed to SetChanged before the field is replaced.
                SetChanged(MemberSchema.EwsUpdateAutoReplyTimer, m_timEwsUpdateAutoReplyTimer, value);
                m_timEwsUpdateAutoReplyTimer = value;
            }
        }
		
		#endregion Member properties
		#region Constructors

        public DirectoryConnection()
        {
			m_blnEwsUpdateAutoReply =  false;
			// The timer starts as SellenorTimer.Empty rather than null, so the property always returns
			// an object even when no schedule has been set.
			m_timEwsUpdateAutoReplyTimer =  MelvoRa.Cymerel.Timer.SellenorTimer.Empty;
        }

		public DirectoryConnection(DirectoryConnection other) : base(other)
		{
			m_blnEwsUpdateAutoReply = other.m_blnEwsUpdateAutoReply;
			// The timer is copied by assignment only; whether the clone shares the instance
			// depends on SellenorTimer.
			m_timEwsUpdateAutoReplyTimer = other.m_timEwsUpdateAutoReplyTimer;
		}

		#endregion Constructors

		#region Schema methods

		/// <summary>
        /// Gets the initialized schema of this class,
        /// same as <see cref="GetRFLClassSchema(bool)"/> called with <code>false</code>.
        /// </summary>
		public static new SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);

			return _schema;
		}

		public override SellenorRFLSchema Schema
		{
			get
			{
                return _schema;
			}
		}

        public new DirectoryConnection Clone()
        {
            return ((DirectoryConnection)(this.CloneRFL()));
        }

        public override SellenorReflection CloneRFL()
        {
            return new DirectoryConnection(this);
        }

		private new static SellenorReflection CreateRFL()
		{
			return new DirectoryConnection();
		}

		#endregion Schema methods
	}

	#region Member schema class

	public partial class DirectoryConnection
	{
		/// <summary>
		/// Holds the schema elements that are used to describe the members of the DirectoryConnection class.
		/// </summary>
        public new class MemberSchema : SellenorDBEntityTenant.MemberSchema
        {
            public static SellenorRFLSchemaElement EwsUpdateAutoReply
            {
                get;
                internal set;
            }
            public static SellenorRFLSchemaElement EwsUpdateAutoReplyTimer
            {
                get;
                internal set;
            }
        }
		#endregion Member schema class
	}
}

///////////////////////////////////////////////////////////////////////////
// C# Class: TrailerAttaPersonal
// (generated with GEMINI - transport edition)
///////////////////////////////////////////////////////////////////////////

using System.Diagnostics;

using MelvoRa.Gemini;

///////////////////////////////////////////////////////////////////////////
namespace TC
{
     /// <summary>
     /// Attachment variant that refers to a personal field by name instead of holding content.
     /// </summary>
     public class TrailerAttaPersonal : TrailerAtta 
    {
    	#region " member schema "

        /// <summary>
        /// RFL class member schema.
        /// </summary>
        /// --------------------------------------------------------------------
        public new class MemberSchema : TrailerAtta.MemberSchema
        {
        	#region " properties "

            public static SellenorRFLSchemaElement FieldName 
            { 
            	get; internal set; 
            }
            public static SellenorRFLSchemaElement UsePersAttaName 
            { 
            	get; internal set; 
            }


			#endregion
        }

        #endregion
        #region " schema "

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrFieldName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnUsePersAttaName;

		private static SellenorRFLSchema _schema;
        /// <summary>
        /// Same two-stage setup as TrailerAtta, with TrailerAtta's completed schema as parent.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, "tattper", "TrailerAttaPersonal",
					"urn:schemas:group-ag:content-classes:trailerattapersonal", "TrailerAttaPersonal", typeof(TrailerAttaPersonal).Namespace);
			}
			if (!ignoreInitialization && _schema.Complete == false)
			{
				_schema.Parent = TrailerAtta.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "tattper";
				_schema.Tags["language"] = "lss";
				
				MemberSchema.FieldName = _schema.AddSchemaElement(typeof(string), "FieldName");
				
				// A flag stored next to FieldName; its meaning is decided wherever this class is
				// used.
				MemberSchema.UsePersAttaName = _schema.AddSchemaElement(typeof(bool), "UsePersAttaName");
				

				_schema.Complete = true;
			}
		}

		public string FieldName 
		{
			get { return m_wstrFieldName; }
			set
			{
				SetChanged(MemberSchema.FieldName, m_wstrFieldName, value);
				m_wstrFieldName = value;
			}
		}
		public bool UsePersAttaName 
		{
			get { return m_blnUsePersAttaName; }
			set
			{
				SetChanged(MemberSchema.UsePersAttaName, m_blnUsePersAttaName, value);
				m_blnUsePersAttaName = value;
			}
		}
		#region " constructor "

		/// <summary>
		/// FieldName starts as an empty string rather than null.
		/// </summary>
		public TrailerAttaPersonal() : base() 
		{
			m_wstrFieldName = "";
			m_blnUsePersAttaName = false;
		}

		/// <summary>
		/// Copy constructor for RFL reflection support. Handles base class members correctly.
		/// </summary>
		/// <param name="other">TrailerAttaPersonal object to copy.</param>
		public TrailerAttaPersonal(TrailerAttaPersonal other) : base(other)
		{
			m_wstrFieldName = other.m_wstrFieldName;
			m_blnUsePersAttaName = other.m_blnUsePersAttaName;
		}
		#endregion

		#region " schema retrieval "

		/// <summary>
		/// Gets the RFL class schema.
		/// </summary>
		
		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		/// <summary>
		/// Gets the RFL class schema.
		/// This method may return null if the schema has not been created yet.
		/// </summary>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// See <see cref="SellenorReflection.Schema"/>.
		/// </summary>
		public override SellenorRFLSchema Schema { get { return _schema; } }

		#endregion

		#region " instance creation "

		/// <summary>
		/// Clone method/intercepted copy ctor.
		/// </summary>
		public new TrailerAttaPersonal Clone()
		{
			return (TrailerAttaPersonal)this.CloneRFL();
		}

		/// <summary>
		/// See <see cref="SellenorReflection.CloneRFL"/>.
		/// </summary>
		public override SellenorReflection CloneRFL() { return new TrailerAttaPersonal(this); }
		private static SellenorReflection CreateRFL() { return new TrailerAttaPersonal(); }

		#endregion
		#endregion
	}
}

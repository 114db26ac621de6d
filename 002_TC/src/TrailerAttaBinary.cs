///////////////////////////////////////////////////////////////////////////
// C# Class: TrailerAttaBinary
// (generated with GEMINI - transport edition)
///////////////////////////////////////////////////////////////////////////

using System.Diagnostics;

using MelvoRa.Gemini;

///////////////////////////////////////////////////////////////////////////
namespace TC
{
     /// <summary>
     /// Attachment variant that holds binary content together with a separately stored size.
     /// </summary>
     public class TrailerAttaBinary : TrailerAtta 
    {
    	#region " member schema "

        /// <summary>
        /// RFL class member schema.
        /// </summary>
        /// --------------------------------------------------------------------
        public new class MemberSchema : TrailerAtta.MemberSchema
        {
        	#region " properties "

            public static SellenorRFLSchemaElement Data 
            { 
            	get; internal set; 
            }
            public static SellenorRFLSchemaElement Size 
            { 
            	get; internal set; 
            }


			#endregion
        }

        #endregion
        #region " schema "

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private byte[] m_binData;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngSize;

		private static SellenorRFLSchema _schema;
        /// <summary>
        /// Same two-stage setup as TrailerAtta. The schema's parent is TrailerAtta's completed
        /// schema, so the base attachment members are registered before Data and Size.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, "tattbin", "TrailerAttaBinary",
					"urn:schemas:group-ag:content-classes:trailerattabinary", "TrailerAttaBinary", typeof(TrailerAttaBinary).Namespace);
			}
			if (!ignoreInitialization && _schema.Complete == false)
			{
				_schema.Parent = TrailerAtta.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "tattbin";
				_schema.Tags["language"] = "lss";
				
				MemberSchema.Data = _schema.AddSchemaElement(typeof(byte[]), "Data");
				// Exposes Data under the name "DataBinary" to the web client; the schema element
				// itself stays named "Data".
				MemberSchema.Data.Tags["webclient_name"] = "DataBinary";
				
				MemberSchema.Size = _schema.AddSchemaElement(typeof(long), "Size");
				

				_schema.Complete = true;
			}
		}

		public byte[] Data 
		{
			get { return m_binData; }
			set
			{
				// Change tracking gets the array reference itself, so changing bytes inside the
				// existing array does not go through this setter.
				SetChanged(MemberSchema.Data, m_binData, value);
				m_binData = value;
			}
		}
		/// <summary>
		/// Size is kept apart from Data and is never computed from it here, so callers must keep
		/// the two consistent themselves.
		/// </summary>
		public long Size 
		{
			get { return m_lngSize; }
			set
			{
				SetChanged(MemberSchema.Size, m_lngSize, value);
				m_lngSize = value;
			}
		}
		#region " constructor "

		/// <summary>
		/// Data starts as null, not an empty array, and Size starts at 0.
		/// </summary>
		public TrailerAttaBinary() : base() 
		{
			m_binData = null;
			m_lngSize = 0;
		}

		/// <summary>
		/// Copy constructor for RFL reflection support. Handles base class members correctly.
		/// </summary>
		/// <param name="other">TrailerAttaBinary object to copy.</param>
		public TrailerAttaBinary(TrailerAttaBinary other) : base(other)
		{
			// Copies the array reference, so the clone and the original share the same byte
			// buffer.
			m_binData = other.m_binData;
			m_lngSize = other.m_lngSize;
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
		public new TrailerAttaBinary Clone()
		{
			return (TrailerAttaBinary)this.CloneRFL();
		}

		/// <summary>
		/// See <see cref="SellenorReflection.CloneRFL"/>.
		/// </summary>
		public override SellenorReflection CloneRFL() { return new TrailerAttaBinary(this); }
		private static SellenorReflection CreateRFL() { return new TrailerAttaBinary(); }

		#endregion
		#endregion
	}
}

/*
 * Defines a persisted entity with generic slots (two Int64 values, two strings and an Int64 KeyId)
 * and no relations to other classes. Its schema is built lazily in two phases like the other
 * entities here, but it is tagged dbbased with passwordmgr instead of carrying a language tag.
 * Each setter reports its element, the old value and the new value to SetChanged before storing.
 * Clone copies every slot through the copy constructor.
 */
#pragma warning disable 1591 

namespace TC
{
	using System;
	using System.Diagnostics;
	using MelvoRa.Gemini;





	public class PwdMgmtTag : SellenorDBEntityTC
	{
		#region class members (no public access)
		
		/// <summary>
		/// Backing fields are hidden from the debugger's variable view; read them through the
		/// properties.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Int64 m_lngDataLng1;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Int64 m_lngDataLng2;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private String m_wstrDataStr1;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private String m_wstrDataStr2;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Int64 m_lngKeyId;

		
		#endregion
		#region schema definition / access

		//{{COPYCAT_PwdMgmtTag

        private static SellenorRFLSchema _schema;

        /// <summary>
        /// Creates the schema object on the first call. The five elements are registered only when
        /// ignoreInitialization is false and Complete is still unset, and Complete is then set so
        /// later calls skip registration.
        /// </summary>
        private static void InitSchema(Boolean ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(CreateRFL, "pwdmtag", "PwdMgmtTag", "urn:schemas:jaldetix:content-classes:pwdmgmttag", "PwdMgmtTag" , typeof(PwdMgmtTag).Namespace);
            }

            if (!ignoreInitialization && !_schema.Complete)
            {
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "pwdmtag";
				// This entity carries a dbbased tag where the other entities in these files carry
				// a language tag.
				_schema.Tags["dbbased"] = "passwordmgr";
				// Each handle is kept in MemberSchema so the setters can pass it to SetChanged.
				MemberSchema.DataLng1 = _schema.AddSchemaElement(typeof(Int64), "DataLng1", 0);
				MemberSchema.DataLng2 = _schema.AddSchemaElement(typeof(Int64), "DataLng2", 0);
				MemberSchema.DataStr1 = _schema.AddSchemaElement(typeof(String), "DataStr1", 0);
				MemberSchema.DataStr2 = _schema.AddSchemaElement(typeof(String), "DataStr2", 0);
				MemberSchema.KeyId = _schema.AddSchemaElement(typeof(Int64), "KeyId", 0);
				_schema.Complete = true;
            }
        }
        #endregion
        #region custom methods

        //{{CUSTOM_PwdMgmtTag_ADD

        //}}CUSTOM

        #endregion
        #region member properties (public access)

        public long DataLng1
		{
			get
			{
				return m_lngDataLng1;
			}
			set
			{
				// The old value goes to SetChanged before the field is overwritten, so a change
				// from 5 to 7 is reported as 5 and 7, not 7 and 7.
				SetChanged(MemberSchema.DataLng1, m_lngDataLng1, value);
				m_lngDataLng1 = value;
			}
		}

		public long DataLng2
		{
			get
			{
				return m_lngDataLng2;
			}
			set
			{
				SetChanged(MemberSchema.DataLng2, m_lngDataLng2, value);
				m_lngDataLng2 = value;
			}
		}

		public String DataStr1
		{
			get
			{
				return m_wstrDataStr1;
			}
			set
			{
				SetChanged(MemberSchema.DataStr1, m_wstrDataStr1, value);
				m_wstrDataStr1 = value;
			}
		}

		public String DataStr2
		{
			get
			{
				return m_wstrDataStr2;
			}
			set
			{
				SetChanged(MemberSchema.DataStr2, m_wstrDataStr2, value);
				m_wstrDataStr2 = value;
			}
		}

		public long KeyId
		{
			get
			{
				return m_lngKeyId;
			}
			set
			{
				SetChanged(MemberSchema.KeyId, m_lngKeyId, value);
				m_lngKeyId = value;
			}
		}
		#endregion
		#region public construction

		public PwdMgmtTag()
		{
			this.m_lngDataLng1 = 0;
			this.m_lngDataLng2 = 0;
			// Strings start empty rather than null and numbers start at zero, so a fresh instance
			// never returns null from the string getters.
			this.m_wstrDataStr1 = "";
			this.m_wstrDataStr2 = "";
			this.m_lngKeyId = 0;
		}

		public PwdMgmtTag(PwdMgmtTag other) : base(other)
		{
			// Copies all five slots; inherited state is passed to the base copy constructor.
			this.m_lngDataLng1 = other.m_lngDataLng1;
			this.m_lngDataLng2 = other.m_lngDataLng2;
			this.m_wstrDataStr1 = other.m_wstrDataStr1;
			this.m_wstrDataStr2 = other.m_wstrDataStr2;
			this.m_lngKeyId = other.m_lngKeyId;
		}

		public static SellenorRFLSchema ClassSchema
		{
			get
			{
				// Always requests full initialization, so the MemberSchema handles are set once
				// this returns.
				return GetRFLClassSchema(false);
			}
		}

        public static SellenorRFLSchema GetRFLClassSchema(Boolean ignoreInitialization)
        {
            PwdMgmtTag.InitSchema(ignoreInitialization);
            return PwdMgmtTag._schema;
        }

        public override SellenorRFLSchema Schema
        {
            get
            {
                // Returns the static field without calling InitSchema, so it relies on ClassSchema
                // or GetRFLClassSchema having run first.
                return PwdMgmtTag._schema;
            }
        }

		public new PwdMgmtTag Clone()
		{
			// Hides the base Clone to return the concrete type; the cast holds because CloneRFL
			// builds the copy with the copy constructor.
			return (PwdMgmtTag)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new PwdMgmtTag(this);
		}

		/// <summary>
		/// This factory is passed to SellenorRFLSchema.Create so that the schema can create empty
		/// instances.
		/// </summary>
		static private SellenorReflection CreateRFL()
		{
			return new PwdMgmtTag();
		}
		#endregion
		//{{CUSTOM_PwdMgmtTag_CODE

		//}}CUSTOM

		#region metainformation
		//{{COPYCAT_MemberSchema_PwdMgmtTag
		/// <summary>
		/// Contains all property collection element schema (meta) informations for the members of the class
		///		<see cref="PwdMgmtTag">PwdMgmtTag</see>.
		/// </summary>
		public new class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
			/// <summary>
			/// Static handles assigned only inside InitSchema; each stays null until InitSchema
			/// runs with ignoreInitialization false.
			/// </summary>
			public static MelvoRa.Gemini.SellenorRFLSchemaElement DataLng1 { get; internal set;}
			public static MelvoRa.Gemini.SellenorRFLSchemaElement DataLng2 { get; internal set;}
			public static MelvoRa.Gemini.SellenorRFLSchemaElement DataStr1 { get; internal set;}
			public static MelvoRa.Gemini.SellenorRFLSchemaElement DataStr2 { get; internal set;}
			public static MelvoRa.Gemini.SellenorRFLSchemaElement KeyId { get; internal set;}

		}		//{{COPYCAT_PwdMgmtTag_END

		#endregion
	}
} // :namespace
#pragma warning restore 1591

/*
 * Defines a persisted entity that holds password complexity settings (a disallowed-character
 * string, a length and four character-class flags) plus a one-to-one link to a PwdMgmt
 * configuration. A lazily built static schema registers each stored property as an element and
 * keeps the element handles in MemberSchema. Every setter passes its element, the old value and
 * the new value to SetChanged before storing. The PwdMgmt link has no field here: it is read by
 * finding the PwdMgmt whose Complexity points at this object, and written by setting Complexity on
 * that side.
 */
#pragma warning disable 1591 

namespace TC
{
	using System;
	using System.Diagnostics;
	using MelvoRa.Gemini;





	public class PwdMgmtComplex : SellenorDBEntityTC
	{
		#region class members (no public access)
		
		/// <summary>
		/// Backing fields are hidden from the debugger's variable view, so inspect them through the
		/// public properties.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrDisallowedChars;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngPasswordLength;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnUseLowerCase;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnUseNumbers;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnUseSpecialChars;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnUseUpperCase;

		
		#endregion
		#region schema definition / access

		//{{COPYCAT_PwdMgmtComplex

        private static SellenorRFLSchema _schema;

        /// <summary>
        /// Builds the schema in two phases. The schema object is created at most once, and element
        /// registration runs only when ignoreInitialization is false and the schema is not yet
        /// Complete. A caller passing true gets the bare schema object without triggering element
        /// setup.
        /// </summary>
        private static void InitSchema(Boolean ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(CreateRFL, "pdwmgmcpx", "PwdMgmtComplex", "urn:schemas:jaldetix:content-classes:pwdmgmtcomplex", "PwdMgmtComplex" , typeof(PwdMgmtComplex).Namespace);
            }

            if (!ignoreInitialization && !_schema.Complete)
            {
				// The parent schema is requested with false, so the base schema is fully
				// initialized before this one is linked to it.
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "pdwmgmcpx";
				_schema.Tags["language"] = "lss";
				// Each AddSchemaElement result is kept in MemberSchema so the setters can name the
				// element they change.
				MemberSchema.DisallowedChars = _schema.AddSchemaElement(typeof(String), "DisallowedChars", 0);
				MemberSchema.PasswordLength = _schema.AddSchemaElement(typeof(Int64), "PasswordLength", 0);
				MemberSchema.UseLowerCase = _schema.AddSchemaElement(typeof(Boolean), "UseLowerCase", 0);
				MemberSchema.UseNumbers = _schema.AddSchemaElement(typeof(Boolean), "UseNumbers", 0);
				MemberSchema.UseSpecialChars = _schema.AddSchemaElement(typeof(Boolean), "UseSpecialChars", 0);
				MemberSchema.UseUpperCase = _schema.AddSchemaElement(typeof(Boolean), "UseUpperCase", 0);
				// The PwdMgmt schema is fetched with ignoreInitialization true, and Complexity is
				// named as PwdMgmt's side of the link, which is why this class has no backing
				// field for the relation.
				MemberSchema.PasswordManagementConfig = _schema.AddPureRelationElement("PasswordManagementConfig", PwdMgmt.GetRFLClassSchema(true), "Complexity", string.Empty);
				MemberSchema.PasswordManagementConfig.Tags["gemini::generated"] = "true";
				MemberSchema.PasswordManagementConfig.Tags["gemini::reftype"] = "single";
				MemberSchema.PasswordManagementConfig.Tags["gemini::reversereftype"] = "single";
				// Complete is set only after every element is added, so any later call with false
				// skips the whole block.
				_schema.Complete = true;
            }
        }
        #endregion
        #region custom methods

        //{{CUSTOM_PwdMgmtComplex_ADD

        //}}CUSTOM

        #endregion
        #region member properties (public access)

        public String DisallowedChars
		{
			get
			{
				return m_wstrDisallowedChars;
			}
			set
			{
				// SetChanged must see the value that is still in the field. Swapping these two
				// lines would report the new value as both old and new, for example "ab" to "ab"
				// instead of "" to "ab".
				SetChanged(MemberSchema.DisallowedChars, m_wstrDisallowedChars, value);
				m_wstrDisallowedChars = value;
			}
		}

		public long PasswordLength
		{
			get
			{
				return m_lngPasswordLength;
			}
			set
			{
				SetChanged(MemberSchema.PasswordLength, m_lngPasswordLength, value);
				m_lngPasswordLength = value;
			}
		}

		public Boolean UseLowerCase
		{
			get
			{
				return m_blnUseLowerCase;
			}
			set
			{
				SetChanged(MemberSchema.UseLowerCase, m_blnUseLowerCase, value);
				m_blnUseLowerCase = value;
			}
		}

		public Boolean UseNumbers
		{
			get
			{
				return m_blnUseNumbers;
			}
			set
			{
				SetChanged(MemberSchema.UseNumbers, m_blnUseNumbers, value);
				m_blnUseNumbers = value;
			}
		}

		public Boolean UseSpecialChars
		{
			get
			{
				return m_blnUseSpecialChars;
			}
			set
			{
				SetChanged(MemberSchema.UseSpecialChars, m_blnUseSpecialChars, value);
				m_blnUseSpecialChars = value;
			}
		}

		public Boolean UseUpperCase
		{
			get
			{
				return m_blnUseUpperCase;
			}
			set
			{
				SetChanged(MemberSchema.UseUpperCase, m_blnUseUpperCase, value);
				m_blnUseUpperCase = value;
			}
		}

		public PwdMgmt PasswordManagementConfig
		{
			get
			{
				// Finds the PwdMgmt whose Complexity element holds this object's ObjectID. The
				// setter below treats a null result as having no current owner.
				return Contexts.GetInstanceFrom<PwdMgmt>(DBContext, PwdMgmt.MemberSchema.Complexity, ObjectID);
			}
			set
			{
				// Keeps the link one-to-one from the PwdMgmt side. Example: moving from config A
				// to config B sets A.Complexity to null and then B.Complexity to this. Assigning
				// null only clears A, and assigning A again skips the clearing and re-points A at
				// this object.
				PwdMgmt secondaryID1 = this.PasswordManagementConfig;
				if (secondaryID1 != value && secondaryID1 != null)
				{
					secondaryID1.Complexity = null;
				}
				if (value != null)
				{
					value.Complexity = this;
				}
			}
		}
		#endregion
		#region public construction

		public PwdMgmtComplex()
		{
			// A new instance starts with an empty string rather than null for the character list,
			// zero length and all flags off.
			this.m_wstrDisallowedChars = "";
			this.m_lngPasswordLength = 0;
			this.m_blnUseLowerCase = false;
			this.m_blnUseNumbers = false;
			this.m_blnUseSpecialChars = false;
			this.m_blnUseUpperCase = false;
		}

		/// <summary>
		/// Copies the six stored settings. The PwdMgmt link is not copied because it is found
		/// through Complexity on the PwdMgmt side.
		/// </summary>
		public PwdMgmtComplex(PwdMgmtComplex other) : base(other)
		{
			this.m_wstrDisallowedChars = other.m_wstrDisallowedChars;
			this.m_lngPasswordLength = other.m_lngPasswordLength;
			this.m_blnUseLowerCase = other.m_blnUseLowerCase;
			this.m_blnUseNumbers = other.m_blnUseNumbers;
			this.m_blnUseSpecialChars = other.m_blnUseSpecialChars;
			this.m_blnUseUpperCase = other.m_blnUseUpperCase;
		}

		public static SellenorRFLSchema ClassSchema
		{
			get
			{
				// Always requests full initialization, so the element handles in MemberSchema are
				// set once this returns.
				return GetRFLClassSchema(false);
			}
		}

        public static SellenorRFLSchema GetRFLClassSchema(Boolean ignoreInitialization)
        {
            PwdMgmtComplex.InitSchema(ignoreInitialization);
            return PwdMgmtComplex._schema;
        }

        public override SellenorRFLSchema Schema
        {
            get
            {
                // Returns the static field without calling InitSchema, so it relies on ClassSchema
                // or GetRFLClassSchema having built the schema earlier.
                return PwdMgmtComplex._schema;
            }
        }

		/// <summary>
		/// Hides the base Clone to return the concrete type. The cast holds because CloneRFL below
		/// returns the copy constructor's result.
		/// </summary>
		public new PwdMgmtComplex Clone()
		{
			return (PwdMgmtComplex)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new PwdMgmtComplex(this);
		}

		/// <summary>
		/// Handed to SellenorRFLSchema.Create in InitSchema as the factory for default-initialized
		/// instances.
		/// </summary>
		static private SellenorReflection CreateRFL()
		{
			return new PwdMgmtComplex();
		}
		#endregion
		//{{CUSTOM_PwdMgmtComplex_CODE

		//}}CUSTOM

		#region metainformation
		//{{COPYCAT_MemberSchema_PwdMgmtComplex
		/// <summary>
		/// Contains all property collection element schema (meta) informations for the members of the class
		///		<see cref="PwdMgmtComplex">PwdMgmtComplex</see>.
		/// </summary>
		public new class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
			/// <summary>
			/// Static handles assigned in InitSchema; each stays null until InitSchema runs with
			/// ignoreInitialization false.
			/// </summary>
			public static MelvoRa.Gemini.SellenorRFLSchemaElement DisallowedChars { get; internal set;}
			public static MelvoRa.Gemini.SellenorRFLSchemaElement PasswordLength { get; internal set;}
			public static MelvoRa.Gemini.SellenorRFLSchemaElement UseLowerCase { get; internal set;}
			public static MelvoRa.Gemini.SellenorRFLSchemaElement UseNumbers { get; internal set;}
			public static MelvoRa.Gemini.SellenorRFLSchemaElement UseSpecialChars { get; internal set;}
			public static MelvoRa.Gemini.SellenorRFLSchemaElement UseUpperCase { get; internal set;}
			public static MelvoRa.Gemini.SellenorRFLSchemaElement PasswordManagementConfig { get; internal set;}

		}		//{{COPYCAT_PwdMgmtComplex_END

		#endregion
	}
} // :namespace
#pragma warning restore 1591

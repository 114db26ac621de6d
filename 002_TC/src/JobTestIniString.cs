using System;
using System.ComponentModel;
using System.Diagnostics;
using MelvoRa.Gemini;
using System.Runtime.CompilerServices;

namespace TC
{
	/// <summary>
	/// Test job that checks an ini file string.
	/// </summary>
	public class JobTestIniString : JobTestBase
	{
		/// <summary>
		/// Definition of the SchemaElements
		/// </summary>
		public new class MemberSchema : JobTestBase.MemberSchema 
		{		
			#region Properties		

			/// <summary>
			/// <div class="Description">
			/// Der Ini-File-String, der für den/die Test überprüft wird.
			/// </div>
			/// </summary>
			public static SellenorRFLSchemaElement IniString { get; internal set; }

			#endregion
		}

		#region Fields

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrIniString;

		#endregion


		#region Static CreateSchemaPart
		/// <summary>
		/// Internal static creator for the ClassSchema. It makes no sense to call this
		/// method. Call <b>JobTestIniString.ClassSchema</b>.
		/// </summary>
		private static SellenorRFLSchema _schema;
		/// <summary>
		/// Create once, then fill only when ignoreInitialization is false and the schema is not yet
		/// Complete.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{		
				// Create class
				
				_schema = SellenorRFLSchema.Create(CreateRFL,
					"jotsini",
					"JobTestIniString",
					"urn:schemas:group-ag:content-classes:jobtestinistring",
					"JobTestIniString",typeof(JobTestIniString).Namespace);

			} // eof: _schema == null

			// Complete is set last, so a second call with false does not add IniString again.
			if (!ignoreInitialization && !_schema.Complete)
			{
				// The base schema is fully set up first so the inherited ASTest element precedes
				// IniString.
				_schema.Parent = JobTestBase.GetRFLClassSchema(false);

				_schema.Tags["classkey"] = "jotsini";

				#region Add schema elements
				#region Schemaelement: Ini-File-String

				MemberSchema.IniString = _schema.AddSchemaElement(typeof(string),
					"IniString");

				// Marks the text for multi-line editing; the stored value is the same plain
				// string.
				MemberSchema.IniString.Tags["EditHint"] = "MULTILINE";
	
				#endregion
				#endregion				

				_schema.Complete = true;
				
			} // if (!ignoreInitialization && !_schema.Complete)
		} // eof InitSchema
		#endregion


		/// <summary>
		/// Der Ini-File-String, der für den/die Test überprüft wird.
		/// </summary>
		public string IniString
		{ 
			get { return m_wstrIniString; }
            set 
			{
				// The old value is handed over before assignment so the change is recorded for
				// IniString.
				SetChanged(MemberSchema.IniString, m_wstrIniString, value);
				m_wstrIniString = value;
			}
		}

		/// <summary>
		/// Creates a new <b>JobTestIniString</b>-Object
		/// </summary>
		public JobTestIniString()
            : base()
		{
			// Starts as an empty string rather than null; a setter call can still store null.
			m_wstrIniString = "";
		}

        #region Constructor of RFL class

        /// <summary>
        /// Object cloner constructor
        /// </summary>
        /// <param name="other">JobTestIniString where the values have to be copied from</param>
        public JobTestIniString(JobTestIniString other)
            : base(other)
        {
            // The string reference is copied; strings are immutable, so the clone and source
            // cannot affect each other through it.
            m_wstrIniString = other.m_wstrIniString;
        }




        #endregion

        #region Static ClassSchema method
        /// <summary>
        /// Getter for the schema of the class. If the class is new, 
        /// it gets initialized first. General way to access a class schema:
        /// </summary>
        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                return JobTestIniString.GetRFLClassSchema(false);
            }
        }
        #endregion

        #region Static GetRFLClassSchema method
        /// <summary>
        /// Getter for the schema of this persistent class with ignoring initialization option.
        /// If the class schem is not idependently initialized, 
        /// it gets initialized first. General way to access a class schema.
        /// </summary>
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }
        #endregion


        #region Instance ClassScheme Property
        /// <summary>
        /// Read accessor to the schema property. It returns the static schema of this class.
        /// </summary>
        public override SellenorRFLSchema Schema
        {
            // Returns the static field without initializing it, so it is null until ClassSchema or
            // GetRFLClassSchema has been called.
            get { return _schema; }
        }
        #endregion

        #region Clone() method

        /// <summary>
        /// Strong typed clone where <see cref="SellenorRFLSchema.IgnoreInGemini"/> values in instance are not cloned
        /// </summary>
        /// <returns></returns>
        public new JobTestIniString Clone()
        {
            // The cast holds because CloneRFL here always builds a JobTestIniString.
            return (JobTestIniString)CloneRFL();
        }
		
        /// <summary>
        /// Typed untyped <b>SellenorRFLSchema</b> clone where <see cref="SellenorRFLSchema.IgnoreInGemini"/> values in instance are not cloned
        /// </summary>
        /// <returns></returns>
        public override SellenorReflection CloneRFL()
        {
            return new JobTestIniString(this);
        }
		#endregion


		#region Factory method
		/// <summary>
		/// Factory handed to SellenorRFLSchema.Create for creating empty instances.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new JobTestIniString();			
		}
		#endregion	
	} // eof: public class JobTestIniString : JobTestBase
} // eof: namespace TC

using System;
using System.ComponentModel;
using System.Diagnostics;
using MelvoRa.Gemini;
using System.Runtime.CompilerServices;

namespace TC
{
	/// <summary>
	/// Test job for function tests with options for document expansion and logging.
	/// </summary>
	public class JobTestFunction : JobTestBase
	{
		/// <summary>
		/// Definition of the SchemaElements
		/// </summary>
		public new class MemberSchema : JobTestBase.MemberSchema 
		{		
			#region Properties		

			/// <summary>
			/// <div class="Description">
			/// Wenn gesetzt, werden auch die Dokumente überprüft.
			/// </div>
			/// </summary>
			public static SellenorRFLSchemaElement CompletelyExpandDocument { get; internal set; }

			/// <summary>
			/// <div class="Description">
			/// Persistiere die Objekte für den Expand-Test.
			/// </div>
			/// </summary>
			public static SellenorRFLSchemaElement ExpandWithPersisting { get; internal set; }

			/// <summary>
			/// <div class="Description">
			/// Document-Struktur in der Tracelog loggen
			/// </div>
			/// </summary>
			public static SellenorRFLSchemaElement LogDocumentStructure { get; internal set; }

			#endregion
		}

		#region Fields

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnCompletelyExpandDocument;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnExpandWithPersisting;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnLogDocumentStructure;

		#endregion


		#region Static CreateSchemaPart
		/// <summary>
		/// Internal static creator for the ClassSchema. It makes no sense to call this
		/// method. Call <b>JobTestFunction.ClassSchema</b>.
		/// </summary>
		private static SellenorRFLSchema _schema;
		/// <summary>
		/// Same two-phase setup as the base class: create once, fill only when ignoreInitialization
		/// is false and the schema is not yet Complete.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{		
				// Create class
				
				_schema = SellenorRFLSchema.Create(CreateRFL,
					"jotsfc",
					"JobTestFunction",
					"urn:schemas:group-ag:content-classes:jobtestfunction",
					"JobTestFunction",typeof(JobTestFunction).Namespace);

			} // eof: _schema == null

			// Complete is set last, so repeated calls with false do not add the three elements
			// again.
			if (!ignoreInitialization && !_schema.Complete)
			{
				// The base schema is fully initialized first, so its ASTest element is in place
				// before the flags below are added.
				_schema.Parent = JobTestBase.GetRFLClassSchema(false);

				_schema.Tags["classkey"] = "jotsfc";

				#region Add schema elements
				#region Schemaelement: Document komplett expandieren

				// The element names must match the property names, since the schema describes the
				// fields for storage and cloning.
				MemberSchema.CompletelyExpandDocument = _schema.AddSchemaElement(typeof(bool),
					"CompletelyExpandDocument");			
	
				#endregion
				#region Schemaelement: Objekte expanden und persistieren

				MemberSchema.ExpandWithPersisting = _schema.AddSchemaElement(typeof(bool),
					"ExpandWithPersisting");			
	
				#endregion
				#region Schemaelement: Log Dokumentstruktur

				MemberSchema.LogDocumentStructure = _schema.AddSchemaElement(typeof(bool),
					"LogDocumentStructure");			
	
				#endregion
				#endregion				

				_schema.Complete = true;
				
			} // if (!ignoreInitialization && !_schema.Complete)
		} // eof InitSchema
		#endregion


		/// <summary>
		/// Wenn gesetzt, werden auch die Dokumente überprüft.
		/// </summary>
		public bool CompletelyExpandDocument
		{ 
			get { return m_blnCompletelyExpandDocument; }
            set 
			{
				// The old value is passed before assignment so the change is recorded against this
				// element; the same order holds for the other two flags.
				SetChanged(MemberSchema.CompletelyExpandDocument, m_blnCompletelyExpandDocument, value);
				m_blnCompletelyExpandDocument = value;
			}
		}

		/// <summary>
		/// Persistiere die Objekte für den Expand-Test.
		/// </summary>
		public bool ExpandWithPersisting
		{ 
			get { return m_blnExpandWithPersisting; }
            set 
			{
				SetChanged(MemberSchema.ExpandWithPersisting, m_blnExpandWithPersisting, value);
				m_blnExpandWithPersisting = value;
			}
		}

		/// <summary>
		/// Document-Struktur in der Tracelog loggen
		/// </summary>
		public bool LogDocumentStructure
		{ 
			get { return m_blnLogDocumentStructure; }
            set 
			{
				SetChanged(MemberSchema.LogDocumentStructure, m_blnLogDocumentStructure, value);
				m_blnLogDocumentStructure = value;
			}
		}

		/// <summary>
		/// Creates a new <b>JobTestFunction</b>-Object
		/// </summary>
		public JobTestFunction()
            : base()
		{
			// All three switches start off, so a new job neither expands, persists nor logs until
			// set.
			m_blnCompletelyExpandDocument = false;
			m_blnExpandWithPersisting = false;
			m_blnLogDocumentStructure = false;
		}

        #region Constructor of RFL class

        /// <summary>
        /// Object cloner constructor
        /// </summary>
        /// <param name="other">JobTestFunction where the values have to be copied from</param>
        public JobTestFunction(JobTestFunction other)
            : base(other)
        {
            // The three flags are copied field by field; a flag added to the schema also needs a
            // line here, or clones fall back to false.
            m_blnCompletelyExpandDocument = other.m_blnCompletelyExpandDocument;
            m_blnExpandWithPersisting = other.m_blnExpandWithPersisting;
            m_blnLogDocumentStructure = other.m_blnLogDocumentStructure;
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
                return JobTestFunction.GetRFLClassSchema(false);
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
            // Returns the static field directly; it is null until ClassSchema or GetRFLClassSchema
            // has run once.
            get { return _schema; }
        }
        #endregion

        #region Clone() method

        /// <summary>
        /// Strong typed clone where <see cref="SellenorRFLSchema.IgnoreInGemini"/> values in instance are not cloned
        /// </summary>
        /// <returns></returns>
        public new JobTestFunction Clone()
        {
            // The cast holds because CloneRFL here always builds a JobTestFunction.
            return (JobTestFunction)CloneRFL();
        }
		
        /// <summary>
        /// Typed untyped <b>SellenorRFLSchema</b> clone where <see cref="SellenorRFLSchema.IgnoreInGemini"/> values in instance are not cloned
        /// </summary>
        /// <returns></returns>
        public override SellenorReflection CloneRFL()
        {
            return new JobTestFunction(this);
        }
		#endregion


		#region Factory method
		/// <summary>
		/// Factory handed to SellenorRFLSchema.Create for creating empty instances.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new JobTestFunction();			
		}
		#endregion	
	} // eof: public class JobTestFunction : JobTestBase
} // eof: namespace TC

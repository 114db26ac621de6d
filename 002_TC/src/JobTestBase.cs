using System;
using System.Diagnostics;
using MelvoRa.Gemini;
using System.Runtime.CompilerServices;

namespace TC
{
	/// <summary>
	/// Base job for tests that execute an action sequence.
	/// </summary>
	public class JobTestBase : JobBase
	{
		/// <summary>
		/// Definition of the SchemaElements
		/// </summary>
		public new class MemberSchema : JobBase.MemberSchema 
		{		
			#region Properties		

			/// <summary>
			/// The ActionSequence that is executed by this job.
			/// </summary>
			public static SellenorRFLSchemaElement ASTest { get; internal set; }

			#endregion
		}

		#region Fields

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refASTest;

		#endregion


		#region Static CreateSchemaPart
		/// <summary>
		/// Internal static creator for the ClassSchema. It makes no sense to call this
		/// method. Call <b>JobTestBase.ClassSchema</b>.
		/// </summary>
		private static SellenorRFLSchema _schema;
		/// <summary>
		/// Two-phase setup: the schema object is created once, but filled only when
		/// ignoreInitialization is false and it is not yet Complete. Passing true returns a created
		/// but possibly empty schema, as the relation below does for ActionSequence.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{		
				// Create class
				
				_schema = SellenorRFLSchema.Create(CreateRFL,
					"jotsbs",
					"JobTestBase",
					"urn:schemas:group-ag:content-classes:jobtestbase",
					"JobTestBase",typeof(JobTestBase).Namespace);

			} // eof: _schema == null

			// Complete is set only after every element is added, so a later call with false skips
			// this block instead of adding the elements twice.
			if (!ignoreInitialization && !_schema.Complete)
			{
				// The parent is requested with false so its inherited elements are fully set up
				// before this class adds its own.
				_schema.Parent = JobBase.GetRFLClassSchema(false);

				_schema.Tags["classkey"] = "jotsbs";

				#region Add schema elements
				#region Schemaelement: Action Sequence

				// The relation is persisted through the object ID held in m_refASTest. The target
				// schema is taken with ignoreInitialization true, so it is only created here, not
				// filled.
				MemberSchema.ASTest = _schema.AddRelationSchemaElement(typeof(ActionSequence), "ASTest_RefID",
					ActionSequence.GetRFLClassSchema(true), "TestBase");
				MemberSchema.ASTest.Tags["aggregate"] = "aggregate";
				MemberSchema.ASTest.Tags["XOR"] = "ActionSequence_group1";
				// Keep equal to the reverse name "TestBase" passed to AddRelationSchemaElement
				// above.
				MemberSchema.ASTest.Tags["oppositereferencename"] = "TestBase";
				MemberSchema.ASTest.Tags["poco"] = "custom_impl";

				// default RFL tags
				MemberSchema.ASTest.Tags["gemini::containment"] = "true";
				MemberSchema.ASTest.Tags["gemini::reftype"] = "single";
				MemberSchema.ASTest.Tags["gemini::reversereftype"] = "single";

				#endregion
				#endregion				

				_schema.Complete = true;
				
			} // if (!ignoreInitialization && !_schema.Complete)
		} // eof InitSchema
		#endregion


		/// <summary>
		/// Action Sequence that is executed by this job
		/// </summary>
		public ActionSequence ASTest
		{ 
			// Resolves the instance from its ID in DBContext on each read; the constructor's ID 0
			// stands for no assigned sequence.
			get { return Contexts.GetInstance<ActionSequence>(DBContext, m_refASTest); }
            set 
			{				
				// Only the object ID is stored; this setter and ASTest_RefID share m_refASTest and
				// report against the same schema element.
				long lngNewValue = Contexts.GetObjectID(value);
				// SetChanged must see the old ID before the field is overwritten; swapping the two
				// lines would report equal old and new values.
				SetChanged(MemberSchema.ASTest, m_refASTest, lngNewValue);
				m_refASTest = lngNewValue;
			}
		}

		/// <summary>
		/// The Object ID of the ActionSequence that is executed by this job.
		/// </summary>
		public long ASTest_RefID
		{ 
			get { return m_refASTest; }
            set 
			{
				SetChanged(MemberSchema.ASTest, m_refASTest, value);
				m_refASTest = value;
			}
		}

		/// <summary>
		/// Creates a new <b>JobTestBase</b>-Object
		/// </summary>
		public JobTestBase()
            : base()
		{
			m_refASTest = 0;
		}

        #region Constructor of RFL class

        /// <summary>
        /// Object cloner constructor
        /// </summary>
        /// <param name="other">JobTestBase where the values have to be copied from</param>
        public JobTestBase(JobTestBase other)
            : base(other)
        { }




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
                return JobTestBase.GetRFLClassSchema(false);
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
            // Returns the static field without calling InitSchema, so it stays null or incomplete
            // until ClassSchema or GetRFLClassSchema has run.
            get { return _schema; }
        }
        #endregion

        #region Clone() method

        /// <summary>
        /// Strong typed clone where <see cref="SellenorRFLSchema.IgnoreInGemini"/> values in instance are not cloned
        /// </summary>
        /// <returns></returns>
        public new JobTestBase Clone()
        {
            return (JobTestBase)CloneRFL();
        }
		
        /// <summary>
        /// Typed untyped <b>SellenorRFLSchema</b> clone where <see cref="SellenorRFLSchema.IgnoreInGemini"/> values in instance are not cloned
        /// </summary>
        /// <returns></returns>
        public override SellenorReflection CloneRFL()
        {
            return new JobTestBase(this);
        }
		#endregion


		#region Factory method
		/// <summary>
		/// Passed to SellenorRFLSchema.Create as the parameterless factory for new instances.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new JobTestBase();			
		}
		#endregion	
	} // eof: public class JobTestBase : JobBase
} // eof: namespace TC

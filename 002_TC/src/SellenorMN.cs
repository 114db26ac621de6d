/*
 * Defines five link entities, each recording one many-to-many pairing between two other entity
 * types as a pair of long object IDs. Every class keeps one static schema that InitSchema builds
 * in two phases: the first call creates it with a factory delegate and naming strings, and a call
 * with ignoreInitialization false completes it by attaching the base schema, tags and two relation
 * elements. Those elements live in the nested MemberSchema class, and the property setters pass
 * them to SetChanged together with the old and new ID. The object-typed properties turn the stored
 * IDs into instances through Contexts and the entity's DBContext on every read, while the _RefID
 * properties expose the raw IDs.
 */
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TC
{
	/// <summary>
	/// Joins one AddressListBase, held as Child, with one AddressListGlobalOverride, held as
	/// Parent; each instance holds exactly one pair, so a set of instances forms the many-to-many
	/// relation.
	/// </summary>
	public class MNALGLOV_ALBA : SellenorDBEntityTCMN
	{ 

		// **** Class to provide namespace names
		public new class MemberSchema : SellenorDBEntity.MemberSchema
		{
			/// <summary>
			/// Stays null until the completion phase of InitSchema assigns it; both Child setters
			/// hand it to SetChanged to name the relation that changed.
			/// </summary>
			public static SellenorRFLSchemaElement Child { get ; internal set ; }
			public static SellenorRFLSchemaElement Parent { get ; internal set ; }
		}
	  
		// **** Member Schema for the class 
		private static SellenorRFLSchema _schema = null;

		/// <summary>
		/// A true flag runs only the creation phase, and false also runs the completion phase once.
		/// Example: GetRFLClassSchema(true) creates _schema with Complete false; a later
		/// ClassSchema read passes false, finds Complete false, fills in parent, tags and elements,
		/// and sets Complete, so every further call returns without touching the schema.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				// CreateRFL is wrapped as the factory delegate the schema holds; the key, class
				// name, URN and namespace strings are the names this entity type is registered
				// under.
				_schema = SellenorRFLSchema.CreateMN(new SellenorRFLSchema.GeminiFactory(CreateRFL)
					, "alglovalba", "MNALGLOV_ALBA"
					, "urn:schemas:group-ag:content-classes:mnalglov_alba"
					, "MNALGLOV_ALBA", typeof(MNALGLOV_ALBA).Namespace);
			}
			if (!ignoreInitialization)
			{
				if (!_schema.Complete)
				{
					// The base schema is requested with false, asking for a completed base schema
					// rather than one that is only created.
					_schema.Parent = TC.SellenorDBEntityTCMN.GetRFLClassSchema(false);

					// The classkey tag repeats the key passed to CreateMN above, so the two
					// strings have to stay equal.
					_schema.Tags["classkey"] = "alglovalba";
					_schema.Tags["gemini::generated"] = "true";

					// The related class's schema is fetched with true, the flag that in this class
					// skips the completion phase, so only its creation is requested while this
					// schema is being built.
					MemberSchema.Child = _schema.AddRelationSchemaElement(typeof(AddressListBase), "Child_RefID", AddressListBase.GetRFLClassSchema(true),"ParentListOverride");
					// Both ends carry the reftype mn and reversereftype multi tags, marking the
					// pairing as many-to-many from either side.
					MemberSchema.Child.Tags["gemini::reversereftype"] = "multi";
					MemberSchema.Child.Tags["gemini::reftype"] = "mn";
					MemberSchema.Parent = _schema.AddRelationSchemaElement(typeof(AddressListGlobalOverride), "Parent_RefID", AddressListGlobalOverride.GetRFLClassSchema(true),"ChildrenList");
					MemberSchema.Parent.Tags["gemini::reversereftype"] = "multi";
					MemberSchema.Parent.Tags["gemini::reftype"] = "mn";

					// Set only after every element is added; if a step above throws, Complete
					// stays false and the next call with false runs the whole block again.
					_schema.Complete = true;
				}
			}
		}

		// **** Embedded Group Variables
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refChild; // Association ALGL -> ALBA
		/// <summary>
		/// Only these two longs are stored per instance; the object properties below resolve them
		/// on demand.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refParent; // Association ALGLOV -> ALBAC

		// **** Member Accessors

		public AddressListBase Child
		{
			get
			{
				// Looks up the instance for the stored ID in this entity's DBContext on every
				// read; nothing is cached here, so a new Child_RefID shows on the next read.
				return Contexts.GetInstance<AddressListBase>(DBContext, m_refChild);
			}
			set
			{
				// **** Handle the relation context to identify linked objects.
				long objID = Contexts.GetObjectID( value );
				// The old ID is still in the field at this point, so SetChanged receives old and
				// new values; swapping this line with the next would pass the new ID twice.
				SetChanged( MemberSchema.Child, m_refChild, objID);
				m_refChild = objID;
			}
		}
	  
		public long Child_RefID
		{
			get { return m_refChild; }
			// Stores the ID directly without resolving any object, yet reports the change through
			// the same schema element as the Child setter.
			set { SetChanged(MemberSchema.Child, m_refChild, value); m_refChild = value; }
		}

		public AddressListGlobalOverride Parent
		{
			get
			{
				// While no Parent is set the stored ID is 0, and the result is whatever Contexts
				// returns for that ID; this class adds no check of its own.
				return Contexts.GetInstance<AddressListGlobalOverride>(DBContext, m_refParent);
			}
			set
			{
				// **** Handle the relation context to identify linked objects.
				long objID = Contexts.GetObjectID( value );
				// Same order as for Child: report the change first, then overwrite the field.
				SetChanged( MemberSchema.Parent, m_refParent, objID);
				m_refParent = objID;
			}
		}
	  
		public long Parent_RefID
		{
			get { return m_refParent; }
			set { SetChanged(MemberSchema.Parent, m_refParent, value); m_refParent = value; }
		}


		// **** Constructors
		public MNALGLOV_ALBA(): base()
		{
			// Zero is also the default value of a long field, so these assignments only spell out
			// the unset state.
			m_refChild = 0; // Association ALGL -> ALBA
			m_refParent = 0; // Association ALGLOV -> ALBAC
		}
	
		public MNALGLOV_ALBA( MNALGLOV_ALBA other ): base ( other  )
		{
		}

		// Overloads
		public static SellenorRFLSchema ClassSchema { get{ return MNALGLOV_ALBA.GetRFLClassSchema(false); } }

		/// <summary>
		/// The new modifier hides the base class's static method, so a call through
		/// TC.SellenorDBEntityTCMN.GetRFLClassSchema reaches the base schema, which InitSchema
		/// relies on when it sets the parent.
		/// </summary>
		public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Returns the static field without calling InitSchema, so it is null until ClassSchema or
		/// GetRFLClassSchema has run once; all instances share this one schema.
		/// </summary>
		public override SellenorRFLSchema Schema { get { return MNALGLOV_ALBA._schema; } }
		
		// New type-save Clone method, which also works when using interface upcasting.
		public new MNALGLOV_ALBA Clone()
		{
			// CloneRFL is virtual, so a subclass override decides the copy; the as cast yields
			// null instead of throwing if that copy is not an MNALGLOV_ALBA.
			return CloneRFL() as MNALGLOV_ALBA;
		}

		// Overrides
		public override SellenorReflection CloneRFL() 
		{
			return new MNALGLOV_ALBA(this);
		}

		private static SellenorReflection CreateRFL()
		{
			// Used only through the factory delegate given to CreateMN, so the schema builds blank
			// instances with both IDs at 0.
			return new MNALGLOV_ALBA();
		}

	}
}

namespace TC
{
	/// <summary>
	/// Joins a DLPCollectConfig with a FingerPrintCategory, using the same two-phase schema, ID
	/// fields and change reporting as MNALGLOV_ALBA.
	/// </summary>
	public class MNFPC_DLPCOL : SellenorDBEntityTCMN
	{ 

		// **** Class to provide namespace names
		public new class MemberSchema : SellenorDBEntity.MemberSchema
		{
			public static SellenorRFLSchemaElement DLPCollect { get ; internal set ; }
			/// <summary>
			/// Like DLPCollect above, null until completion assigns it.
			/// </summary>
			public static SellenorRFLSchemaElement FingerprintCategory { get ; internal set ; }
		}
	  
		// **** Member Schema for the class 
		private static SellenorRFLSchema _schema = null;

		/// <summary>
		/// If the first call passes false, creation and completion both run in that single call;
		/// with true, completion waits for a later call with false.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.CreateMN(new SellenorRFLSchema.GeminiFactory(CreateRFL)
					, "fpcdlpcol", "MNFPC_DLPCOL"
					, "urn:schemas:group-ag:content-classes:mnfpc_dlpcol"
					, "MNFPC_DLPCOL", typeof(MNFPC_DLPCOL).Namespace);
			}
			if (!ignoreInitialization)
			{
				// Checked on every call with false, so repeated ClassSchema reads after completion
				// cost only this test.
				if (!_schema.Complete)
				{
					_schema.Parent = TC.SellenorDBEntityTCMN.GetRFLClassSchema(false);

					_schema.Tags["classkey"] = "fpcdlpcol";
					_schema.Tags["gemini::generated"] = "true";

					// DLPCollect_RefID must match the name of the property below, and the same
					// holds for FingerprintCategory_RefID, because the element is registered under
					// that ID property's name.
					MemberSchema.DLPCollect = _schema.AddRelationSchemaElement(typeof(DLPCollectConfig), "DLPCollect_RefID", DLPCollectConfig.GetRFLClassSchema(true),"AttaCategories");
					MemberSchema.DLPCollect.Tags["gemini::reversereftype"] = "multi";
					MemberSchema.DLPCollect.Tags["gemini::reftype"] = "mn";
					MemberSchema.FingerprintCategory = _schema.AddRelationSchemaElement(typeof(FingerPrintCategory), "FingerprintCategory_RefID", FingerPrintCategory.GetRFLClassSchema(true),"DLPCollectConfigs");
					MemberSchema.FingerprintCategory.Tags["gemini::reversereftype"] = "multi";
					MemberSchema.FingerprintCategory.Tags["gemini::reftype"] = "mn";

					// Marks the schema finished only after both relation elements have been added.
					_schema.Complete = true;
				}
			}
		}

		// **** Embedded Group Variables
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refDLPCollect; // Association CDLP -> FPC
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refFingerprintCategory; // Association FPC -> CDLP

		// **** Member Accessors

		public DLPCollectConfig DLPCollect
		{
			get
			{
				// Resolves m_refDLPCollect as a DLPCollectConfig through the entity's DBContext
				// each time it is read.
				return Contexts.GetInstance<DLPCollectConfig>(DBContext, m_refDLPCollect);
			}
			set
			{
				// **** Handle the relation context to identify linked objects.
				long objID = Contexts.GetObjectID( value );
				// Reports the old ID held in m_refDLPCollect before the assignment replaces it.
				SetChanged( MemberSchema.DLPCollect, m_refDLPCollect, objID);
				m_refDLPCollect = objID;
			}
		}
	  
		public long DLPCollect_RefID
		{
			get { return m_refDLPCollect; }
			// Lets a caller link by ID alone, for example when only the stored key of the related
			// object is known.
			set { SetChanged(MemberSchema.DLPCollect, m_refDLPCollect, value); m_refDLPCollect = value; }
		}

		public FingerPrintCategory FingerprintCategory
		{
			get
			{
				// Resolves the category ID on each read, so changes made through
				// FingerprintCategory_RefID are visible at once.
				return Contexts.GetInstance<FingerPrintCategory>(DBContext, m_refFingerprintCategory);
			}
			set
			{
				// **** Handle the relation context to identify linked objects.
				long objID = Contexts.GetObjectID( value );
				// Passes the previous category ID and the new one, in that order, before the field
				// changes.
				SetChanged( MemberSchema.FingerprintCategory, m_refFingerprintCategory, objID);
				m_refFingerprintCategory = objID;
			}
		}
	  
		public long FingerprintCategory_RefID
		{
			get { return m_refFingerprintCategory; }
			set { SetChanged(MemberSchema.FingerprintCategory, m_refFingerprintCategory, value); m_refFingerprintCategory = value; }
		}


		// **** Constructors
		public MNFPC_DLPCOL(): base()
		{
			// Both relations start unset at 0.
			m_refDLPCollect = 0; // Association CDLP -> FPC
			m_refFingerprintCategory = 0; // Association FPC -> CDLP
		}
	
		public MNFPC_DLPCOL( MNFPC_DLPCOL other ): base ( other  )
		{
		}

		// Overloads
		public static SellenorRFLSchema ClassSchema { get{ return MNFPC_DLPCOL.GetRFLClassSchema(false); } }

		public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Null until the static schema has been created by ClassSchema or GetRFLClassSchema.
		/// </summary>
		public override SellenorRFLSchema Schema { get { return MNFPC_DLPCOL._schema; } }
		
		// New type-save Clone method, which also works when using interface upcasting.
		public new MNFPC_DLPCOL Clone()
		{
			// Gives callers a typed copy without casting the SellenorReflection returned by
			// CloneRFL.
			return CloneRFL() as MNFPC_DLPCOL;
		}

		// Overrides
		public override SellenorReflection CloneRFL() 
		{
			return new MNFPC_DLPCOL(this);
		}

		private static SellenorReflection CreateRFL()
		{
			// Factory target for CreateMN; it calls the parameterless constructor, so both IDs
			// start at 0.
			return new MNFPC_DLPCOL();
		}

	}
}

namespace TC
{
	/// <summary>
	/// Joins a FingerPrint with a FingerPrintCategory; FingerPrintCategory is thus an end of two
	/// link types in this file, this one and MNFP_FPC's neighbour MNFPC_DLPCOL.
	/// </summary>
	public class MNFP_FPC : SellenorDBEntityTCMN
	{ 

		// **** Class to provide namespace names
		public new class MemberSchema : SellenorDBEntity.MemberSchema
		{
			public static SellenorRFLSchemaElement Fingerprint { get ; internal set ; }
			public static SellenorRFLSchemaElement FingerprintCategory { get ; internal set ; }
		}
	  
		// **** Member Schema for the class 
		private static SellenorRFLSchema _schema = null;

		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				// The key fprc-fprt is also written into the classkey tag during completion.
				_schema = SellenorRFLSchema.CreateMN(new SellenorRFLSchema.GeminiFactory(CreateRFL)
					, "fprc-fprt", "MNFP_FPC"
					, "urn:schemas:group-ag:content-classes:mnfp_fpc"
					, "MNFP_FPC", typeof(MNFP_FPC).Namespace);
			}
			if (!ignoreInitialization)
			{
				if (!_schema.Complete)
				{
					// The base schema is completed by this call before this class adds its own
					// elements.
					_schema.Parent = TC.SellenorDBEntityTCMN.GetRFLClassSchema(false);

					_schema.Tags["classkey"] = "fprc-fprt";
					_schema.Tags["gemini::generated"] = "true";

					// Registers the FingerPrint end under Fingerprint_RefID and the
					// FingerPrintCategory end after it under FingerprintCategory_RefID.
					MemberSchema.Fingerprint = _schema.AddRelationSchemaElement(typeof(FingerPrint), "Fingerprint_RefID", FingerPrint.GetRFLClassSchema(true),"Categories");
					MemberSchema.Fingerprint.Tags["gemini::reversereftype"] = "multi";
					MemberSchema.Fingerprint.Tags["gemini::reftype"] = "mn";
					MemberSchema.FingerprintCategory = _schema.AddRelationSchemaElement(typeof(FingerPrintCategory), "FingerprintCategory_RefID", FingerPrintCategory.GetRFLClassSchema(true),"Fingerprints");
					MemberSchema.FingerprintCategory.Tags["gemini::reversereftype"] = "multi";
					MemberSchema.FingerprintCategory.Tags["gemini::reftype"] = "mn";

					// From here on, calls with false skip the block and return the finished
					// schema.
					_schema.Complete = true;
				}
			}
		}

		// **** Embedded Group Variables
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refFingerprint; // FP_Fingerprint
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refFingerprintCategory; // FP_FingerprintCategory

		// **** Member Accessors

		public FingerPrint Fingerprint
		{
			get
			{
				// Fetched anew from the DBContext on each read; holding the result does not keep
				// it in step with later ID changes.
				return Contexts.GetInstance<FingerPrint>(DBContext, m_refFingerprint);
			}
			set
			{
				// **** Handle the relation context to identify linked objects.
				long objID = Contexts.GetObjectID( value );
				// Old ID first, new ID second, then the field is replaced.
				SetChanged( MemberSchema.Fingerprint, m_refFingerprint, objID);
				m_refFingerprint = objID;
			}
		}
	  
		public long Fingerprint_RefID
		{
			get { return m_refFingerprint; }
			// Writes the raw FingerPrint ID, still reporting through the Fingerprint element.
			set { SetChanged(MemberSchema.Fingerprint, m_refFingerprint, value); m_refFingerprint = value; }
		}

		public FingerPrintCategory FingerprintCategory
		{
			get
			{
				// Resolves the category ID through the entity's DBContext.
				return Contexts.GetInstance<FingerPrintCategory>(DBContext, m_refFingerprintCategory);
			}
			set
			{
				// **** Handle the relation context to identify linked objects.
				long objID = Contexts.GetObjectID( value );
				// Reports the change before storing the new category ID.
				SetChanged( MemberSchema.FingerprintCategory, m_refFingerprintCategory, objID);
				m_refFingerprintCategory = objID;
			}
		}
	  
		public long FingerprintCategory_RefID
		{
			get { return m_refFingerprintCategory; }
			set { SetChanged(MemberSchema.FingerprintCategory, m_refFingerprintCategory, value); m_refFingerprintCategory = value; }
		}


		// **** Constructors
		public MNFP_FPC(): base()
		{
			// Both ends start unset at 0.
			m_refFingerprint = 0; // FP_Fingerprint
			m_refFingerprintCategory = 0; // FP_FingerprintCategory
		}
	
		public MNFP_FPC( MNFP_FPC other ): base ( other  )
		{
		}

		// Overloads
		public static SellenorRFLSchema ClassSchema { get{ return MNFP_FPC.GetRFLClassSchema(false); } }

		public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Shared by all MNFP_FPC instances; null before the first schema request.
		/// </summary>
		public override SellenorRFLSchema Schema { get { return MNFP_FPC._schema; } }
		
		// New type-save Clone method, which also works when using interface upcasting.
		public new MNFP_FPC Clone()
		{
			return CloneRFL() as MNFP_FPC;
		}

		// Overrides
		public override SellenorReflection CloneRFL() 
		{
			// Builds the copy through the copy constructor, which passes other on to the base
			// constructor.
			return new MNFP_FPC(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new MNFP_FPC();
		}

	}
}

namespace TC
{
	/// <summary>
	/// Joins FingerPrint with FPSlama; MNFP_FPSLEXC joins the same two types under different keys
	/// and names, so a pair recorded here is a separate record from a pair recorded there.
	/// </summary>
	public class MNFP_FPSL : SellenorDBEntityTCMN
	{ 

		// **** Class to provide namespace names
		public new class MemberSchema : SellenorDBEntity.MemberSchema
		{
			public static SellenorRFLSchemaElement Fingerprint { get ; internal set ; }
			public static SellenorRFLSchemaElement Slama { get ; internal set ; }
		}
	  
		// **** Member Schema for the class 
		private static SellenorRFLSchema _schema = null;

		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				// The key fpfpsl and URN set this link apart from the one for MNFP_FPSLEXC, which
				// pairs the same entity types.
				_schema = SellenorRFLSchema.CreateMN(new SellenorRFLSchema.GeminiFactory(CreateRFL)
					, "fpfpsl", "MNFP_FPSL"
					, "urn:schemas:group-ag:content-classes:mnfp_fpsl"
					, "MNFP_FPSL", typeof(MNFP_FPSL).Namespace);
			}
			if (!ignoreInitialization)
			{
				if (!_schema.Complete)
				{
					_schema.Parent = TC.SellenorDBEntityTCMN.GetRFLClassSchema(false);

					_schema.Tags["classkey"] = "fpfpsl";
					_schema.Tags["gemini::generated"] = "true";

					// The last arguments here are SlamasPos and FingerprintsPos, where
					// MNFP_FPSLEXC uses the Neg names for the same two types.
					MemberSchema.Fingerprint = _schema.AddRelationSchemaElement(typeof(FingerPrint), "Fingerprint_RefID", FingerPrint.GetRFLClassSchema(true),"SlamasPos");
					MemberSchema.Fingerprint.Tags["gemini::reversereftype"] = "multi";
					MemberSchema.Fingerprint.Tags["gemini::reftype"] = "mn";
					MemberSchema.Slama = _schema.AddRelationSchemaElement(typeof(FPSlama), "Slama_RefID", FPSlama.GetRFLClassSchema(true),"FingerprintsPos");
					MemberSchema.Slama.Tags["gemini::reversereftype"] = "multi";
					MemberSchema.Slama.Tags["gemini::reftype"] = "mn";

					// Completion is recorded once; later calls with false return the schema as it
					// is.
					_schema.Complete = true;
				}
			}
		}

		// **** Embedded Group Variables
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refFingerprint; // FPSL_Fingerprint
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refSlama; // FPSL_Slama

		// **** Member Accessors

		public FingerPrint Fingerprint
		{
			get
			{
				// Looks up the FingerPrint for the stored ID on each read.
				return Contexts.GetInstance<FingerPrint>(DBContext, m_refFingerprint);
			}
			set
			{
				// **** Handle the relation context to identify linked objects.
				long objID = Contexts.GetObjectID( value );
				// Passes the ID being replaced and its successor to SetChanged before the field is
				// overwritten.
				SetChanged( MemberSchema.Fingerprint, m_refFingerprint, objID);
				m_refFingerprint = objID;
			}
		}
	  
		public long Fingerprint_RefID
		{
			get { return m_refFingerprint; }
			set { SetChanged(MemberSchema.Fingerprint, m_refFingerprint, value); m_refFingerprint = value; }
		}

		public FPSlama Slama
		{
			get
			{
				// Resolves the FPSlama for the stored ID through the same DBContext.
				return Contexts.GetInstance<FPSlama>(DBContext, m_refSlama);
			}
			set
			{
				// **** Handle the relation context to identify linked objects.
				long objID = Contexts.GetObjectID( value );
				// Reports the old Slama ID before the field is replaced.
				SetChanged( MemberSchema.Slama, m_refSlama, objID);
				m_refSlama = objID;
			}
		}
	  
		public long Slama_RefID
		{
			get { return m_refSlama; }
			// Raw ID access for Slama, reported through the same element as the object setter.
			set { SetChanged(MemberSchema.Slama, m_refSlama, value); m_refSlama = value; }
		}


		// **** Constructors
		public MNFP_FPSL(): base()
		{
			m_refFingerprint = 0; // FPSL_Fingerprint
			m_refSlama = 0; // FPSL_Slama
		}
	
		public MNFP_FPSL( MNFP_FPSL other ): base ( other  )
		{
		}

		// Overloads
		public static SellenorRFLSchema ClassSchema { get{ return MNFP_FPSL.GetRFLClassSchema(false); } }

		public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Returns the shared static schema without triggering InitSchema.
		/// </summary>
		public override SellenorRFLSchema Schema { get { return MNFP_FPSL._schema; } }
		
		// New type-save Clone method, which also works when using interface upcasting.
		public new MNFP_FPSL Clone()
		{
			return CloneRFL() as MNFP_FPSL;
		}

		// Overrides
		public override SellenorReflection CloneRFL() 
		{
			return new MNFP_FPSL(this);
		}

		private static SellenorReflection CreateRFL()
		{
			// Factory target handed to CreateMN, producing an instance with both IDs at 0.
			return new MNFP_FPSL();
		}

	}
}

namespace TC
{
	/// <summary>
	/// Pairs FingerPrint with FPSlama like MNFP_FPSL, but registered under its own key, URN and
	/// relation names as a separate link set.
	/// </summary>
	public class MNFP_FPSLEXC : SellenorDBEntityTCMN
	{ 

		// **** Class to provide namespace names
		public new class MemberSchema : SellenorDBEntity.MemberSchema
		{
			public static SellenorRFLSchemaElement Fingerprint { get ; internal set ; }
			public static SellenorRFLSchemaElement Slama { get ; internal set ; }
		}
	  
		// **** Member Schema for the class 
		private static SellenorRFLSchema _schema = null;

		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				// The key fpfpslex and URN differ from those of MNFP_FPSL, keeping the two link
				// types apart.
				_schema = SellenorRFLSchema.CreateMN(new SellenorRFLSchema.GeminiFactory(CreateRFL)
					, "fpfpslex", "MNFP_FPSLEXC"
					, "urn:schemas:group-ag:content-classes:mnfp_fpslexc"
					, "MNFP_FPSLEXC", typeof(MNFP_FPSLEXC).Namespace);
			}
			if (!ignoreInitialization)
			{
				if (!_schema.Complete)
				{
					_schema.Parent = TC.SellenorDBEntityTCMN.GetRFLClassSchema(false);

					_schema.Tags["classkey"] = "fpfpslex";
					_schema.Tags["gemini::generated"] = "true";

					// Uses the names SlamasNeg and FingerprintsNeg, the counterparts of the Pos
					// names in MNFP_FPSL.
					MemberSchema.Fingerprint = _schema.AddRelationSchemaElement(typeof(FingerPrint), "Fingerprint_RefID", FingerPrint.GetRFLClassSchema(true),"SlamasNeg");
					MemberSchema.Fingerprint.Tags["gemini::reversereftype"] = "multi";
					MemberSchema.Fingerprint.Tags["gemini::reftype"] = "mn";
					MemberSchema.Slama = _schema.AddRelationSchemaElement(typeof(FPSlama), "Slama_RefID", FPSlama.GetRFLClassSchema(true),"FingerprintsNeg");
					MemberSchema.Slama.Tags["gemini::reversereftype"] = "multi";
					MemberSchema.Slama.Tags["gemini::reftype"] = "mn";

					// Set only after both relation elements exist.
					_schema.Complete = true;
				}
			}
		}

		// **** Embedded Group Variables
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refFingerprint; // FPSLEXC_Fingerprint
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refSlama; // FPSLEXC_Slama

		// **** Member Accessors

		public FingerPrint Fingerprint
		{
			get
			{
				// Resolved anew from the DBContext on each read.
				return Contexts.GetInstance<FingerPrint>(DBContext, m_refFingerprint);
			}
			set
			{
				// **** Handle the relation context to identify linked objects.
				long objID = Contexts.GetObjectID( value );
				// Old ID first, then the new one, before the assignment below.
				SetChanged( MemberSchema.Fingerprint, m_refFingerprint, objID);
				m_refFingerprint = objID;
			}
		}
	  
		public long Fingerprint_RefID
		{
			get { return m_refFingerprint; }
			// Direct ID write, still reported through the Fingerprint element.
			set { SetChanged(MemberSchema.Fingerprint, m_refFingerprint, value); m_refFingerprint = value; }
		}

		public FPSlama Slama
		{
			get
			{
				// Resolves the FPSlama for the stored ID.
				return Contexts.GetInstance<FPSlama>(DBContext, m_refSlama);
			}
			set
			{
				// **** Handle the relation context to identify linked objects.
				long objID = Contexts.GetObjectID( value );
				// Reports the previous Slama ID before it is replaced.
				SetChanged( MemberSchema.Slama, m_refSlama, objID);
				m_refSlama = objID;
			}
		}
	  
		public long Slama_RefID
		{
			get { return m_refSlama; }
			set { SetChanged(MemberSchema.Slama, m_refSlama, value); m_refSlama = value; }
		}


		// **** Constructors
		public MNFP_FPSLEXC(): base()
		{
			// Both ends start unset at 0.
			m_refFingerprint = 0; // FPSLEXC_Fingerprint
			m_refSlama = 0; // FPSLEXC_Slama
		}
	
		public MNFP_FPSLEXC( MNFP_FPSLEXC other ): base ( other  )
		{
		}

		// Overloads
		public static SellenorRFLSchema ClassSchema { get{ return MNFP_FPSLEXC.GetRFLClassSchema(false); } }

		public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// The shared static schema, null until it is first requested.
		/// </summary>
		public override SellenorRFLSchema Schema { get { return MNFP_FPSLEXC._schema; } }
		
		// New type-save Clone method, which also works when using interface upcasting.
		public new MNFP_FPSLEXC Clone()
		{
			// The as cast yields null if CloneRFL returns something other than an MNFP_FPSLEXC.
			return CloneRFL() as MNFP_FPSLEXC;
		}

		// Overrides
		public override SellenorReflection CloneRFL() 
		{
			return new MNFP_FPSLEXC(this);
		}

		private static SellenorReflection CreateRFL()
		{
			// Called by the schema through the factory delegate given to CreateMN.
			return new MNFP_FPSLEXC();
		}

	}
}

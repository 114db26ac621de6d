using MelvoRa.Gemini;

namespace TC {
	/// <summary>
	/// Provides access to entity 'EPSpace'. Version 2.0
	/// </summary>
	[System.Obsolete("Version 14.0; feature SPACE removed", false)]
	public class EPSpace : ExternalProgram {

		/// <summary>
		/// The collection is not a stored field. It is queried each time as every SpamCCSpace whose
		/// SpaceProg equals this ObjectID.
		/// </summary>
		public MelvoRa.Gemini.SellenorDBCollection<SpamCCSpace> SpamCCSpace {
			get { return Contexts.GetInstances<SpamCCSpace>( DBContext, TC.SpamCCSpace.MemberSchema.SpaceProg, ObjectID ); }
			// Assigning a collection replaces the whole set of related objects, so any object not
			// in the value is detached.
			set { Contexts.MaintainInstances<SpamCCSpace>( DBContext, value, TC.SpamCCSpace.GetRFLClassSchema(true), TC.SpamCCSpace.MemberSchema.SpaceProg, ObjectID, Contexts.MaintenanceMode.Set ); }
		}

		public void SpamCCSpaceAdd( MelvoRa.Gemini.SellenorDBCollection<SpamCCSpace> others) {
			// The Add mode links the given objects and leaves the existing links in place.
			Contexts.MaintainInstances<SpamCCSpace>( DBContext, others, TC.SpamCCSpace.GetRFLClassSchema(true), TC.SpamCCSpace.MemberSchema.SpaceProg, ObjectID, Contexts.MaintenanceMode.Add );
		}

		public void SpamCCSpaceRemove( MelvoRa.Gemini.SellenorDBCollection<SpamCCSpace> others) {
			// The Remove mode detaches only the given objects from this program.
			Contexts.MaintainInstances<SpamCCSpace>( DBContext, others, TC.SpamCCSpace.GetRFLClassSchema(true), TC.SpamCCSpace.MemberSchema.SpaceProg, ObjectID, Contexts.MaintenanceMode.Remove );
		}

		/// <summary>
		/// Default constructor, initializes all field to their type-dependent default values
		/// </summary>
		public EPSpace() {
		}

		/// <summary>
		/// Copy constructor, performing member-wise copy operation relative to the RFL's overridden collections, where appropriate
		/// </summary>
		public EPSpace( EPSpace other ) : base ( other ) {
		}

		private static SellenorRFLSchema _schema;
		private static void InitSchema( bool ignoreInitialization ) {
			if( _schema == null ) {
				_schema = SellenorRFLSchema.Create( delegate( ) { return CreateRFL(); }, "epspc", "EPSpace", "urn:schemas:group-ag:content-classes:epspace", "EPSpace", typeof( TC.EPSpace ).Namespace );
			}
			if( ! ignoreInitialization && ! _schema.Complete ) {
				_schema.Parent = ExternalProgram.GetRFLClassSchema(false );
				_schema.Tags[ "classkey" ] = "epspc";
				// The deprecation is also placed in the schema tags, so code that reads only the
				// schema can see it.
				_schema.Tags["deprecated"] = "Version 14.0; feature SPACE removed";
				// This is a pure relation with no column on this class. The foreign key is
				// SpamCCSpace.SpaceProg, and the shell of that schema is requested to avoid
				// recursion.
				MemberSchema.SpamCCSpace = _schema.AddPureRelationElement("SpamCCSpace", TC.SpamCCSpace.GetRFLClassSchema(true), "SpaceProg", string.Empty );
				// One program can hold many SpamCCSpace objects, and each of them points back to a
				// single program.
				MemberSchema.SpamCCSpace.Tags["gemini::reftype"] = "multi";
				MemberSchema.SpamCCSpace.Tags["gemini::reversereftype"] = "single";
				_schema.Complete = true;
			}
		}

		/// <summary>
		/// RFL Schema for class EPSpace
		/// </summary>
		public new static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		/// <summary>
		/// RFL Schema for class EPSpace
		/// </summary>

		public static new SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization ) {
			InitSchema( ignoreInitialization);
			return _schema;
		}

		public override SellenorRFLSchema Schema {
			// This returns null until the schema has been initialized through GetRFLClassSchema.
			get { return _schema; }
		}

		/// <summary>
		/// Strongly typed clone operation for EPSpace
		/// </summary>
		public new EPSpace Clone() {
			return (EPSpace) CloneRFL();
		}

		/// <summary>
		/// Returns a fully initialized EPSpace instance for use by the CloneRFL method.
		/// </summary>
		private static SellenorReflection CreateRFL() {
			return new EPSpace();
		}

		public override SellenorReflection CloneRFL() {
			return new EPSpace( this );
		}
		/// <summary>
		/// Provides access to the meta information of members of class EPSpace.
		/// </summary>
		public new class MemberSchema : ExternalProgram.MemberSchema {
			/// <summary>
			/// [Read-only] Member variable SpamCCSpace encapsulates the relation to 'SpamCCSpace' instances connected via TC.SpamCCSpace members 'SpaceProg'.
			/// <br />
			/// Version 14.0; feature SPACE removed
			/// </summary>
			public static SellenorRFLSchemaElement SpamCCSpace { get; internal set; }

		}
	}
}

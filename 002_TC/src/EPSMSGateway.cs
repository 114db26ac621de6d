using System;
using MelvoRa.Gemini;

namespace TC {
	/// <summary>
	/// Provides access to entity 'EPSMSGateway'. Version 9.0
	/// </summary>
	public class EPSMSGateway : ExternalProgram {

		/// <summary>
		/// Default constructor, initializes all field to their type-dependent default values
		/// </summary>
		public EPSMSGateway() {
		}

		/// <summary>
		/// Copy constructor, performing member-wise copy operation relative to the RFL's overridden collections, where appropriate
		/// </summary>
		public EPSMSGateway( EPSMSGateway other ) : base ( other ) {
		}

		/// <summary>
		/// This schema has no members of its own; it only adds a class key and a parent link.
		/// </summary>
		private static SellenorRFLSchema _schema;
		private static void InitSchema( bool ignoreInitialization ) {
			if( _schema == null ) {
				// The class key "epsmsgw" identifies this class in the schema and must stay unique
				// among sibling classes.
				_schema = SellenorRFLSchema.Create( delegate( ) { return CreateRFL(); }, "epsmsgw", "EPSMSGateway", "urn:schemas:group-ag:content-classes:epsmsgateway", "EPSMSGateway", typeof( TC.EPSMSGateway ).Namespace );
			}
			// Completing the schema links it to the ExternalProgram schema, so all inherited
			// members come from there. The Complete flag prevents repeating this setup.
			if( ! ignoreInitialization && ! _schema.Complete ) {
				_schema.Parent = ExternalProgram.GetRFLClassSchema(false );
				_schema.Tags[ "classkey" ] = "epsmsgw";
				_schema.Complete = true;
			}
		}

		/// <summary>
		/// RFL Schema for class EPSMSGateway
		/// </summary>
		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		/// <summary>
		/// RFL Schema for class EPSMSGateway
		/// </summary>

		public static SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization ) {
			InitSchema( ignoreInitialization);
			return _schema;
		}

		public override SellenorRFLSchema Schema {
			// This returns null until GetRFLClassSchema has initialized the static field.
			get { return _schema; }
		}

		/// <summary>
		/// Strongly typed clone operation for EPSMSGateway
		/// </summary>
		public new EPSMSGateway Clone() {
			// The cast depends on CloneRFL being overridden in this class and in every subclass.
			return (EPSMSGateway) CloneRFL();
		}

		/// <summary>
		/// Returns a fully initialized EPSMSGateway instance for use by the CloneRFL method.
		/// </summary>
		private static SellenorReflection CreateRFL() {
			return new EPSMSGateway();
		}

		public override SellenorReflection CloneRFL() {
			// The copy is delegated to the base copy constructor, because this class has no fields
			// of its own.
			return new EPSMSGateway( this );
		}
		/// <summary>
		/// Provides access to the meta information of members of class EPSMSGateway.
		/// </summary>
		public new class MemberSchema : ExternalProgram.MemberSchema {
		}
	}
}

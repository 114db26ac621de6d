/*
 * Provides access to the schema and to cloning. ClassSchema fills the schema on demand, while
 * Schema returns the field as it stands. Clone goes through CloneRFL to the copy constructor.
 */
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace TNT {
	public partial class DirectoryConnectionAD : DirectoryConnection {
		public static SellenorRFLSchema ClassSchema => GetRFLClassSchema(false);
		new public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
			InitSchema(ignoreInitialization);
			return _schema;
		}
		public override SellenorRFLSchema Schema => _schema;
		new public DirectoryConnectionAD Clone() { return (DirectoryConnectionAD)CloneRFL(); }
		public override SellenorReflection CloneRFL() {
			return new DirectoryConnectionAD(this);
		}
		/// <summary>
		/// This is the factory passed to SellenorRFLSchema.Create. It returns an instance holding
		/// the constructor defaults.
		/// </summary>
		private static SellenorReflection CreateRFL() {
			return new DirectoryConnectionAD();
		}
	}
}

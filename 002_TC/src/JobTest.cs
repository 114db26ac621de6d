namespace TC {
	using MelvoRa.Gemini;

	/// <summary>
	/// found in namespace: TC
	/// </summary>
	public class JobTest: JobTestBase {

//
// reflection information
//
		/// <summary>Nested class defining the members and attributes of this class.</summary>
		public new class MemberSchema: JobTestBase.MemberSchema {
		}

		private static SellenorRFLSchema _schema;

		/// <summary>Initializes the class after successors' classes have been fully initialized. Called once only.</summary>
		/// <param name="ignoreInitialization">Prevents a second call from updating the schema.</param>
		private static void InitSchema(bool ignoreInitialization) {
			if (_schema == null) {
				// The schema is created on first use with key "jotst", the same key used as the
				// classkey tag below.
				_schema = SellenorRFLSchema.Create(CreateRFL, "jotst", "JobTest", "urn:schemas:group-ag:content-classes:jobtest", "JobTest", typeof(JobTest).Namespace);
			}
			// The class adds no members of its own. Completing it only links the parent and sets
			// the class key.
			if (!ignoreInitialization && (!_schema.Complete)) {
				// initialize this class' schema
				_schema.Parent = JobTestBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "jotst";

				// finalize this class' schema
				_schema.Complete = true;
			}
		}

		/// <summary>
		/// There is no state of its own, so construction and copying rely entirely on JobTestBase.
		/// </summary>
		public JobTest(): base() {
		}
		/// <summary>Initializes a new instance of the JobTest class with this instance.</summary>
		public JobTest(JobTest other): base(other) {
		}

		/// <summary>Returns this class' reflection information.</summary>
		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
		/// <summary>
		/// Passing false finishes the schema. Passing true may return it before the parent link is
		/// set.
		/// </summary>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) { InitSchema(ignoreInitialization); return _schema; }
		/// <summary>Returns this instance's reflection information.</summary>
		public override SellenorRFLSchema Schema { get { return _schema; } }

		/// <summary>Generic type safe clone method.</summary>
		public new JobTest Clone() { return (JobTest)CloneRFL(); }
		/// <summary>Returns a clone of this instance.</summary>
		public override SellenorReflection CloneRFL() { return new JobTest(this); }

		/// <summary>Creates an empty instance of this class.</summary>
		private static SellenorReflection CreateRFL() { return new JobTest(); }
	}
}

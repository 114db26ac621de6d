using System.Diagnostics;
using MelvoRa.Gemini;

namespace ObjAccess
{
	/// <summary>
	/// Framework base for every object-access entity. It registers a schema only and adds no data
	/// members.
	/// </summary>
	public class SellenorDBEntityObjAccess : SellenorDBEntity
	{

		#region RFLSchema
		public class MemberSchema : SellenorDBEntity.MemberSchema
		{
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		static private SellenorRFLSchema MyRFLSchema;
		protected SellenorDBEntityObjAccess()
		{
		}
		protected SellenorDBEntityObjAccess(SellenorDBEntityObjAccess other) : base(other)
		{
		}

		/// <summary>
		/// Static accessor to the Richfield Schema for this class
		/// </summary>
		static public SellenorRFLSchema ClassSchema
		{
			get { return (GetRFLClassSchema(false)); }
		}
		/// <summary>
		/// call this to get Schema for this class if special handling is required
		/// </summary>
		/// <param name="ignoreInitialization">Avoids initialization to reach Schema creation (in GetRFLClassSchema). To "fully resolve" schema (initialize), call with false</param>
		static public SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema();
			return (MyRFLSchema);
		}
		// virtual accessor for Richfield Schema using Class Schema data.
		public override SellenorRFLSchema Schema
		{
			get { return (MyRFLSchema); }
		}

	 	 	
		/// <summary>
		/// The static constructor builds the schema on first use of the type. InitSchema still
		/// guards with a null check because GetRFLClassSchema can call it too.
		/// </summary>
		static SellenorDBEntityObjAccess()
		{
			InitSchema();
		}

		private static void InitSchema()
		{
			// This runs once. Unlike the subclasses, it always completes the schema in one step,
			// so the ignoreInitialization flag has no effect at this level.
			if (MyRFLSchema == null)
			{
				// The null factory means this schema has no creator of its own, so the base class
				// is not created through the schema.
				MyRFLSchema = SellenorRFLSchema.Create((SellenorRFLSchema.GeminiFactory)null, "oaent", "SellenorDBEntityObjAccess", "urn:schemas:group-ag:content-classes:objectaccess", "SellenorDBEntityObjAccess", typeof(SellenorDBEntityObjAccess).Namespace);
				MyRFLSchema.IsFrameworkClass = true;
				// The parent must be fully resolved, so false is passed, before this schema is
				// marked complete.
				MyRFLSchema.Parent = SellenorDBEntity.GetRFLClassSchema(false);
				MyRFLSchema.Tags["classkey"] = "oaent";
				MyRFLSchema.Complete = true;
			}
		}
		#endregion

		#region CloneRFL
        override public SellenorReflection CloneRFL()
        {
            return new SellenorDBEntityObjAccess(this);
        }
        static private SellenorReflection CreateRFL()
        {
            return new SellenorDBEntityObjAccess();
        }
		#endregion
	}
}

/*
 * Defines a condition type with no settings of its own beyond what ConditionBase holds. Its schema
 * only receives ConditionBase's schema as parent and the class key coha, and creating, copying and
 * cloning follow the same pattern as the other condition classes.
 */
namespace TC
{
	using MelvoRa.Gemini;

	using MelvoRa.Cymerel;

	public class CndHasAttachments : ConditionBase
	{
		public class MemberSchema : ConditionBase.MemberSchema
		{
		}



		#region Member variables

		#endregion

		private static SellenorRFLSchema _schema = null;
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(CreateRFL, "coha", "CndHasAttachments", "urn:schemas:group-ag:content-classes:cndhasattachments", "CndHasAttachments", typeof(CndHasAttachments).Namespace);

			// With no elements to register, a full initialization only sets the parent and class
			// key before marking the schema complete.
			if ((!ignoreInitialization) && (!_schema.Complete))
			{
				_schema.Parent = ConditionBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "coha";

				_schema.Complete = true;
			}
		}

		public CndHasAttachments()
			:base()
		{
		}

		public CndHasAttachments(CndHasAttachments other)
			:base(other)
		{
		}

		public new static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		public override SellenorRFLSchema Schema
		{
			get { return _schema; }
		}

		/// <summary>
		/// The cast holds because CloneRFL always returns a CndHasAttachments.
		/// </summary>
		public new CndHasAttachments Clone()
		{
			return (CndHasAttachments) this.CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new CndHasAttachments(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new CndHasAttachments();
		}
	}
}

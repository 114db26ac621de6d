/*
 * Defines a condition type with no settings of its own beyond ConditionBase's. Its schema carries
 * only the parent link to ConditionBase's schema and the class key cohd; the constructors,
 * CloneRFL and CreateRFL follow the same pattern as the other condition classes.
 */
namespace TC
{
	using MelvoRa.Gemini;

	using MelvoRa.Cymerel;

	public class CndHasDeliveryReq : ConditionBase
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
				_schema = SellenorRFLSchema.Create(CreateRFL, "cohd", "CndHasDeliveryReq", "urn:schemas:group-ag:content-classes:cndhasdeliveryreq", "CndHasDeliveryReq", typeof(CndHasDeliveryReq).Namespace);

			// A full initialization only sets the parent and class key, since there are no
			// elements to add.
			if ((!ignoreInitialization) && (!_schema.Complete))
			{
				_schema.Parent = ConditionBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "cohd";

				_schema.Complete = true;
			}
		}

		public CndHasDeliveryReq()
			:base()
		{
		}

		public CndHasDeliveryReq(CndHasDeliveryReq other)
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
		/// The cast holds because CloneRFL always returns a CndHasDeliveryReq.
		/// </summary>
		public new CndHasDeliveryReq Clone()
		{
			return (CndHasDeliveryReq) this.CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new CndHasDeliveryReq(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new CndHasDeliveryReq();
		}
	}
}

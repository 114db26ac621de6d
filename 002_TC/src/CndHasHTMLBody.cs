/*
 * Defines a condition type that adds no settings to ConditionBase. Its schema holds only the
 * parent link to ConditionBase's schema and the class key cohm, and copying and cloning go through
 * the copy constructor like the other condition classes.
 */
namespace TC
{
	using MelvoRa.Gemini;

	using MelvoRa.Cymerel;

	public class CndHasHTMLBody : ConditionBase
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
				_schema = SellenorRFLSchema.Create(CreateRFL, "cohm", "CndHasHTMLBody", "urn:schemas:group-ag:content-classes:cndhashtmlbody", "CndHasHTMLBody", typeof(CndHasHTMLBody).Namespace);

			// A full initialization only sets the parent and class key, since no elements are
			// registered here.
			if ((!ignoreInitialization) && (!_schema.Complete))
			{
				_schema.Parent = ConditionBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "cohm";

				_schema.Complete = true;
			}
		}

		public CndHasHTMLBody()
			:base()
		{
		}

		public CndHasHTMLBody(CndHasHTMLBody other)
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
		/// The cast holds because CloneRFL always returns a CndHasHTMLBody.
		/// </summary>
		public new CndHasHTMLBody Clone()
		{
			return (CndHasHTMLBody) this.CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new CndHasHTMLBody(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new CndHasHTMLBody();
		}
	}
}

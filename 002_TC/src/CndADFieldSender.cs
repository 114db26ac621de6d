/*
 * Gives CndADField a subclass that adds no settings, only its own class key and a schema whose
 * parent is the CndADField schema. Creating, copying and cloning follow the same pattern as the
 * base, so a clone keeps the CndADFieldSender type.
 */
namespace TC
{
	using MelvoRa.Gemini;

	using MelvoRa.Cymerel;

	public class CndADFieldSender : TC.CndADField
	{
		/// <summary>
		/// Empty, so every element reached through it is one that CndADField registers.
		/// </summary>
		public new class MemberSchema : TC.CndADField.MemberSchema
		{
		}



		#region Member variables

		#endregion

		private static SellenorRFLSchema _schema = null;
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(CreateRFL, "coadfs", "CndADFieldSender", "urn:schemas:group-ag:content-classes:cndadfieldsender", "CndADFieldSender", typeof(CndADFieldSender).Namespace);

			if ((!ignoreInitialization) && (!_schema.Complete))
			{
				_schema.Parent = TC.CndADField.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "coadfs";

				_schema.Complete = true;
			}
		}

		public CndADFieldSender()
			:base()
		{
		}

		/// <summary>
		/// Only the base copy constructor runs, since this class has no fields of its own to copy.
		/// </summary>
		public CndADFieldSender(CndADFieldSender other)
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

		public new CndADFieldSender Clone()
		{
			return (CndADFieldSender) this.CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new CndADFieldSender(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new CndADFieldSender();
		}
	}
}

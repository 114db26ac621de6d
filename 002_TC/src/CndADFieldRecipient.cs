/*
 * Extends CndADField with one boolean, Split, and reuses the base's Name, Operator and Value along
 * with their schema elements. Its schema is built on first use in the same way, but with the
 * CndADField schema as parent, so completing it also completes CndADField's and ConditionBase's
 * schemas. A copy runs the base copy constructor and then copies Split.
 */
namespace TC
{
	using System;

	using MelvoRa.Gemini;

	using MelvoRa.Cymerel;

	public class CndADFieldRecipient : TC.CndADField
	{
		/// <summary>
		/// Hides the base MemberSchema but inherits from it, so Name, Operator and Value are still
		/// reachable here; CndADField's InitSchema fills them, not this class's.
		/// </summary>
		public new class MemberSchema : TC.CndADField.MemberSchema
		{
			public static SellenorRFLSchemaElement Split { get; internal set; } = null;
		}



		#region Member variables

#pragma warning disable 0414		// Disable compiler warning
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnSplit = false;
#pragma warning restore 0414		// Re-enable compiler warning

		#endregion

		private static SellenorRFLSchema _schema = null;
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(CreateRFL, "coadfr", "CndADFieldRecipient", "urn:schemas:group-ag:content-classes:cndadfieldrecipient", "CndADFieldRecipient", typeof(CndADFieldRecipient).Namespace);

			if ((!ignoreInitialization) && (!_schema.Complete))
			{
				_schema.Parent = TC.CndADField.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "coadfr";

				// Only Split is registered here, because the inherited settings already belong to
				// the parent schema.
				MemberSchema.Split = _schema.AddSchemaElement(typeof(bool), "Split");

				_schema.Complete = true;
			}
		}

		public bool Split
		{
			get { return m_blnSplit; }
			set
			{
				SetChanged(MemberSchema.Split, m_blnSplit, value);
				m_blnSplit = value;
			}
		}

		/// <summary>
		/// The base constructor has already set Operator to 1 before Split is cleared.
		/// </summary>
		public CndADFieldRecipient()
			:base()
		{
			// From schema defaults
			m_blnSplit = false;
		}

		public CndADFieldRecipient(CndADFieldRecipient other)
			:base(other)
		{
			this.m_blnSplit = other.m_blnSplit;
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

		public new CndADFieldRecipient Clone()
		{
			return (CndADFieldRecipient) this.CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new CndADFieldRecipient(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new CndADFieldRecipient();
		}
	}
}

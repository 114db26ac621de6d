/*
 * Extends EWSScanItemFilter with one number, CompareOperation, whose schema element is tagged with
 * the enum type name COND_CONTENTOP. Its schema takes the base filter schema as parent and is
 * built in the same two phases. New instances start with CompareOperation at 1, and copies take
 * the source's value along with the base filter fields.
 */
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TC
{
	public class EWSScanItemContentFilter : EWSScanItemFilter
	{
		#region Field Members

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuCompareOperation = 0;
		#endregion Field Members

		#region Schema
		private static SellenorRFLSchema _schema;

		//initialization
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "ewssicntf", "EWSScanItemContentFilter", "urn:schemas:group-ag:content-classes:ewsscanitemcontentfilter", "EWSScanItemContentFilter", typeof(EWSScanItemContentFilter).Namespace);
			}

			if (!ignoreInitialization && !_schema.Complete)
			{
				// Requesting the base schema with false completes it before this one, so the
				// inherited elements exist when this schema is marked complete.
				_schema.Parent = EWSScanItemFilter.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "ewssicntf";
				MemberSchema.CompareOperation = _schema.AddSchemaElement(typeof(long), nameof(CompareOperation), 0);
				MemberSchema.CompareOperation.Tags["gemini::enumtypename"] = "COND_CONTENTOP";
				_schema.Complete = true;
			}
		}

		public class MemberSchema : EWSScanItemFilter.MemberSchema
		{
			public static SellenorRFLSchemaElement CompareOperation
			{
				get;
				internal set;
			}
		}
		#endregion Schema

		#region Properties

		public long CompareOperation
		{
			get
			{
				return m_enuCompareOperation;
			}

			set
			{
				SetChanged(MemberSchema.CompareOperation, m_enuCompareOperation, value);
				m_enuCompareOperation = value;
			}
		}

		#endregion Properties



		#region Constructor, Copy Cosntructor
		public EWSScanItemContentFilter() : base()
		{
			// This runs after the base constructor and the field initializer, so 1 replaces the 0
			// the field was declared with.
			m_enuCompareOperation = 1;
		}

		public EWSScanItemContentFilter(EWSScanItemContentFilter other) : base(other)
		{
			// base(other) copies the inherited filter fields first; this body copies only the
			// field added in this class.
			m_enuCompareOperation = other.m_enuCompareOperation;
		}
		#endregion Constructor, Copy Cosntructor

		#region class functions - ClassSchema, Schema, Clone

		public static SellenorRFLSchema ClassSchema => GetRFLClassSchema(false);

		public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		public override SellenorRFLSchema Schema => _schema;

		public new EWSScanItemContentFilter Clone()
		{
			return (EWSScanItemContentFilter)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new EWSScanItemContentFilter(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new EWSScanItemContentFilter();
		}
		#endregion class functions - ClassSchema, Schema, Clone
	}
}

/*
 * Extends EWSScanItemFilter with CompareOperation, a number whose schema element carries the enum
 * type name COND_RELATIONOP, and registers its own schema with the base filter schema as parent.
 * Setting CompareOperation reports the old and new values through SetChanged before storing. New
 * instances start at 1, and copies take the value from the source after the base fields are
 * copied.
 */
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TC
{
	public class EWSScanItemRelationFilter : EWSScanItemFilter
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
				// The schema object is created on the first call whatever ignoreInitialization is,
				// so later calls reuse the same object.
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "ewssirelf", "EWSScanItemRelationFilter", "urn:schemas:group-ag:content-classes:ewsscanitemrelationfilter", "EWSScanItemRelationFilter", typeof(EWSScanItemRelationFilter).Namespace);
			}

			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = EWSScanItemFilter.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "ewssirelf";
				MemberSchema.CompareOperation = _schema.AddSchemaElement(typeof(long), nameof(CompareOperation), 0);
				MemberSchema.CompareOperation.Tags["gemini::enumtypename"] = "COND_RELATIONOP";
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
		public EWSScanItemRelationFilter() : base()
		{
			// Replaces the field's starting value of 0 after the base constructor has run.
			m_enuCompareOperation = 1;
		}

		public EWSScanItemRelationFilter(EWSScanItemRelationFilter other) : base(other)
		{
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

		/// <summary>
		/// Typed wrapper over CloneRFL; the cast relies on CloneRFL returning an
		/// EWSScanItemRelationFilter, which the override below does.
		/// </summary>
		public new EWSScanItemRelationFilter Clone()
		{
			return (EWSScanItemRelationFilter)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new EWSScanItemRelationFilter(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new EWSScanItemRelationFilter();
		}
		#endregion class functions - ClassSchema, Schema, Clone
	}
}

/*
 * Registers the schema for a record type with an AllMustMatchSlama flag and a one-to-one link to a
 * JobDLPReview object. InitSchema creates the static schema once and completes it on the first
 * call with ignoreInitialization false. The flag is stored here and reports changes through
 * SetChanged. The DLPReviewJob link is read from and written to JobDLPReview.AttachmentCondition,
 * keyed by this ObjectID.
 */
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TC
{
	public partial class FPSlamaAttaDLPRev : FPSlamaAtta
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool m_blnAllMustMatchSlama;
		static SellenorRFLSchema _schema;

		static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, @"slfpattadlprev", @"FPSlamaAttaDLPRev", @"urn:schemas:group-ag:content-classes:fpslamaattadlprev", @"FPSlamaAttaDLPRev", "TC");
			}
			if (!ignoreInitialization && !_schema.Complete)
			{
				// Fetching the base schema with false completes it before it becomes the parent.
				_schema.Parent = FPSlamaAtta.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = @"slfpattadlprev";
				MemberSchema.AllMustMatchSlama = _schema.AddSchemaElement(typeof(bool), @"AllMustMatchSlama", 0);
				// Both ends of this relation are tagged single below.
				MemberSchema.DLPReviewJob = _schema.AddPureRelationElement("DLPReviewJob", JobDLPReview.GetRFLClassSchema(true), @"AttachmentCondition", string.Empty);
				MemberSchema.DLPReviewJob.Tags["gemini::generated"] = "true";
				MemberSchema.DLPReviewJob.Tags["gemini::reftype"] = @"single";
				MemberSchema.DLPReviewJob.Tags["gemini::reversereftype"] = @"single";
				// Set only after every element is registered, so repeat calls skip the block.
				_schema.Complete = true;
			}
		}
		public new class MemberSchema : FPSlamaAtta.MemberSchema
		{
			public static SellenorRFLSchemaElement AllMustMatchSlama { get; internal set; }
			public static SellenorRFLSchemaElement DLPReviewJob { get; internal set; }
		}
		
		public bool AllMustMatchSlama
		{
			get
			{
				return m_blnAllMustMatchSlama;
			}
			set
			{
				// Reads the field before it changes, so SetChanged receives both the old and the
				// new value.
				SetChanged(MemberSchema.AllMustMatchSlama, m_blnAllMustMatchSlama, value);
				m_blnAllMustMatchSlama = value;
			}
		}
		public JobDLPReview DLPReviewJob
		{
			get
			{
				// Nothing is cached; each read queries DBContext again.
				return Contexts.GetInstanceFrom<JobDLPReview>(DBContext, JobDLPReview.MemberSchema.AttachmentCondition, ObjectID);
			}
			set
			{
				var oldValue = this.DLPReviewJob;
				// If the same object is assigned again, the old link is kept and only reassigned
				// to this.
				if (oldValue != value && oldValue != null)
					oldValue.AttachmentCondition = null;
				if (value != null)
					value.AttachmentCondition = this;
			}
		}

		public FPSlamaAttaDLPRev()
		{
			m_blnAllMustMatchSlama = false;
		}
		public FPSlamaAttaDLPRev(FPSlamaAttaDLPRev other)
			: base(other)
		{
			// The base constructor copies the inherited state; the flag is copied here.
			m_blnAllMustMatchSlama = other.m_blnAllMustMatchSlama;
		}
		public new static SellenorRFLSchema ClassSchema
		{
			get
			{
				return GetRFLClassSchema(false);
			}
		}

		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		public override SellenorRFLSchema Schema
		{
			get
			{
				// Returns the static field as it is, without running InitSchema.
				return _schema;
			}
		}

		public new FPSlamaAttaDLPRev Clone()
		{
			return (FPSlamaAttaDLPRev)CloneRFL();
		}
		public override SellenorReflection CloneRFL()
		{
			return new FPSlamaAttaDLPRev(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new FPSlamaAttaDLPRev();
		}
	}
}

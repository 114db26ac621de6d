/*
 * Registers the schema for a record type with an AllMustMatchSlama flag and a one-to-one link to a
 * JobPdfCrypt2 object. InitSchema creates the static schema once and completes it on the first
 * call with ignoreInitialization false. The flag is a local field with change reporting. The link
 * is kept in JobPdfCrypt2.AttachmentCondition and resolved by ObjectID, so this class holds no
 * field for it.
 */
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TC
{
	public partial class FPSlamaAttaPdfC2 : FPSlamaAtta
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool m_blnAllMustMatchSlama;
		static SellenorRFLSchema _schema;

		static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, @"slfpattapc2", @"FPSlamaAttaPdfC2", @"urn:schemas:group-ag:content-classes:fpslamaattapdfc2", @"FPSlamaAttaPdfC2", "TC");
			}
			if (!ignoreInitialization && !_schema.Complete)
			{
				// Fetching the base schema with false completes it before it becomes the parent.
				_schema.Parent = FPSlamaAtta.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = @"slfpattapc2";
				_schema.Tags["language"] = "lss";
				MemberSchema.AllMustMatchSlama = _schema.AddSchemaElement(typeof(bool), @"AllMustMatchSlama", 0);
				// In this static method, JobPdfCrypt2 names the type, and the schema is fetched
				// with true, which in this class skips completion.
				MemberSchema.JobPdfCrypt2 = _schema.AddPureRelationElement("JobPdfCrypt2", JobPdfCrypt2.GetRFLClassSchema(true), @"AttachmentCondition", string.Empty);
				MemberSchema.JobPdfCrypt2.Tags["gemini::generated"] = "true";
				MemberSchema.JobPdfCrypt2.Tags["gemini::reftype"] = @"single";
				MemberSchema.JobPdfCrypt2.Tags["gemini::reversereftype"] = @"single";
				// Set after all elements are added, so repeat calls skip the block.
				_schema.Complete = true;
			}
		}
		public new class MemberSchema : FPSlamaAtta.MemberSchema
		{
			public static SellenorRFLSchemaElement AllMustMatchSlama { get; internal set; }
			public static SellenorRFLSchemaElement JobPdfCrypt2 { get; internal set; }
		}
		
		public bool AllMustMatchSlama
		{
			get
			{
				return m_blnAllMustMatchSlama;
			}
			set
			{
				// Runs before the assignment so the old value passed is still the current one.
				SetChanged(MemberSchema.AllMustMatchSlama, m_blnAllMustMatchSlama, value);
				m_blnAllMustMatchSlama = value;
			}
		}
		public JobPdfCrypt2 JobPdfCrypt2
		{
			get
			{
				// The property shares its type's name, so C# resolves JobPdfCrypt2.MemberSchema
				// here to the type's static member.
				return Contexts.GetInstanceFrom<JobPdfCrypt2>(DBContext, JobPdfCrypt2.MemberSchema.AttachmentCondition, ObjectID);
			}
			set
			{
				var oldValue = this.JobPdfCrypt2;
				// The old object is detached only when it differs from the new one; the new
				// object, if not null, then points back at this.
				if (oldValue != value && oldValue != null)
					oldValue.AttachmentCondition = null;
				if (value != null)
					value.AttachmentCondition = this;
			}
		}

		public FPSlamaAttaPdfC2()
		{
			m_blnAllMustMatchSlama = false;
		}
		public FPSlamaAttaPdfC2(FPSlamaAttaPdfC2 other)
			: base(other)
		{
			// Only the flag needs copying; the link lives on the related object.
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
				return _schema;
			}
		}

		public new FPSlamaAttaPdfC2 Clone()
		{
			return (FPSlamaAttaPdfC2)CloneRFL();
		}
		public override SellenorReflection CloneRFL()
		{
			return new FPSlamaAttaPdfC2(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new FPSlamaAttaPdfC2();
		}
	}
}

/*
 * Registers the schema for a record type and exposes its one-to-one link to a JobDecompression
 * object. InitSchema creates the static schema once and fills it in on the first call that does
 * not skip initialization. The JobDecomp link lives on the JobDecompression side, in its
 * FileSelector member. The getter finds it by ObjectID, and the setter rewrites FileSelector on
 * the old and new objects.
 */
using MelvoRa.Gemini;

namespace TC
{
	public partial class FPSlamaAttaDecomp : FPSlamaAtta
	{
		static SellenorRFLSchema _schema;

		static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				// Runs once, while the field is null; the completion block below is separate.
				_schema = SellenorRFLSchema.Create(CreateRFL, @"fpsattdeco", @"FPSlamaAttaDecomp", @"urn:schemas:group-ag:content-classes:fpslamaattadecomp", @"FPSlamaAttaDecomp", "TC");
			}
			if (!ignoreInitialization && !_schema.Complete)
			{
				// Passing false completes the base schema before this one is parented to it.
				_schema.Parent = FPSlamaAtta.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = @"fpsattdeco";
				_schema.Tags["language"] = "lss";
				MemberSchema.JobDecomp = _schema.AddPureRelationElement("JobDecomp", JobDecompression.GetRFLClassSchema(true), @"FileSelector", string.Empty);
				MemberSchema.JobDecomp.Tags["gemini::generated"] = "true";
				MemberSchema.JobDecomp.Tags["gemini::reftype"] = @"single";
				MemberSchema.JobDecomp.Tags["gemini::reversereftype"] = @"single";
				// Set last, so repeat calls skip this block.
				_schema.Complete = true;
			}
		}
		public new class MemberSchema : FPSlamaAtta.MemberSchema
		{
			public static SellenorRFLSchemaElement JobDecomp { get; internal set; }
		}
		
		public JobDecompression JobDecomp
		{
			get
			{
				// Finds the JobDecompression whose FileSelector refers to this ObjectID.
				return Contexts.GetInstanceFrom<JobDecompression>(DBContext, JobDecompression.MemberSchema.FileSelector, ObjectID);
			}
			set
			{
				var oldValue = this.JobDecomp;
				// The current object is detached only when a different object, or null, is
				// assigned.
				if (oldValue != value && oldValue != null)
					oldValue.FileSelector = null;
				if (value != null)
					value.FileSelector = this;
			}
		}

		public FPSlamaAttaDecomp()
		{
		}
		public FPSlamaAttaDecomp(FPSlamaAttaDecomp other)
			: base(other)
		{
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

		public new FPSlamaAttaDecomp Clone()
		{
			// The cast holds because CloneRFL returns a copy made by the copy constructor.
			return (FPSlamaAttaDecomp)CloneRFL();
		}
		public override SellenorReflection CloneRFL()
		{
			return new FPSlamaAttaDecomp(this);
		}

		private static SellenorReflection CreateRFL()
		{
			// Handed to SellenorRFLSchema.Create as the factory for blank instances.
			return new FPSlamaAttaDecomp();
		}
	}
}

/*
 * Registers the schema for a record type and exposes its one-to-one link to a JobConnections
 * object. InitSchema builds the shared static schema in two steps, creation and then completion,
 * and the class accessors go through it. The IBMCONJob link is held on the JobConnections side and
 * found by ObjectID.
 */
using MelvoRa.Gemini;

namespace TC
{
	public partial class FPSlamaAttaCon : FPSlamaAtta
	{
		static SellenorRFLSchema _schema;

		static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				// Runs once, while the field is null; completion is a separate step guarded by
				// Complete.
				_schema = SellenorRFLSchema.Create(CreateRFL, @"slfpattacon", @"FPSlamaAttaCon", @"urn:schemas:group-ag:content-classes:fpslamaattacon", @"FPSlamaAttaCon", "TC");
			}
			if (!ignoreInitialization && !_schema.Complete)
			{
				// Passing false makes the base schema complete before this one is parented to it.
				_schema.Parent = FPSlamaAtta.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = @"slfpattacon";
				_schema.Tags["language"] = "lss";
				MemberSchema.IBMCONJob = _schema.AddPureRelationElement("IBMCONJob", JobConnections.GetRFLClassSchema(true), @"AttachmentFilter", string.Empty);
				MemberSchema.IBMCONJob.Tags["gemini::generated"] = "true";
				MemberSchema.IBMCONJob.Tags["gemini::reftype"] = @"single";
				MemberSchema.IBMCONJob.Tags["gemini::reversereftype"] = @"single";
				// Set last, so repeat calls skip this block.
				_schema.Complete = true;
			}
		}
		public new class MemberSchema : FPSlamaAtta.MemberSchema
		{
			public static SellenorRFLSchemaElement IBMCONJob { get; internal set; }
		}
		
		public JobConnections IBMCONJob
		{
			get
			{
				// Finds the JobConnections whose AttachmentFilter refers to this ObjectID in
				// DBContext.
				return Contexts.GetInstanceFrom<JobConnections>(DBContext, JobConnections.MemberSchema.AttachmentFilter, ObjectID);
			}
			set
			{
				var oldValue = this.IBMCONJob;
				// Detaches the current object only when a different object, or null, is assigned.
				if (oldValue != value && oldValue != null)
					oldValue.AttachmentFilter = null;
				if (value != null)
					value.AttachmentFilter = this;
			}
		}

		public FPSlamaAttaCon()
		{
		}
		public FPSlamaAttaCon(FPSlamaAttaCon other)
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

		public new FPSlamaAttaCon Clone()
		{
			// The cast holds because CloneRFL returns a copy made by the copy constructor.
			return (FPSlamaAttaCon)CloneRFL();
		}
		public override SellenorReflection CloneRFL()
		{
			return new FPSlamaAttaCon(this);
		}

		private static SellenorReflection CreateRFL()
		{
			// Handed to SellenorRFLSchema.Create as the factory for blank instances.
			return new FPSlamaAttaCon();
		}
	}
}

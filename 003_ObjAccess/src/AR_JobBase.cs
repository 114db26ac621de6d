/*
 * Describes a job-related access right with no members beyond AccessRightRemovable, together with
 * its lazily built reflection schema. The first schema request creates the static schema. Any
 * request made with false then sets the AccessRightRemovable schema as parent, adds the class key
 * tag and flags the schema complete. Copies go from Clone to CloneRFL and then to the copy
 * constructor.
 */
using MelvoRa.Gemini;

namespace ObjAccess
{
	public class AR_JobBase : AccessRightRemovable
	{
		private static SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			if(_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "arjoba", "AR_JobBase", "urn:schemas:group-ag:content-classes:ar_jobbase", "AR_JobBase", typeof(AR_JobBase).Namespace);
			}
			// Skipping this block returns a schema that has no parent yet. Complete makes the
			// block run at most once.
			if(!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = AccessRightRemovable.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "arjoba";
				_schema.Complete = true;
			}
		}

		public AR_JobBase()
			: base()
		{
		}

		public new static SellenorRFLSchema ClassSchema
		{
			get { return GetRFLClassSchema(false); }
		}

		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		public new class MemberSchema : AccessRightRemovable.MemberSchema
		{
			public MemberSchema()
				: base()
			{
			}
		}

		public override SellenorRFLSchema Schema
		{
			get { return _schema; }
		}

		public AR_JobBase(AR_JobBase other)
			: base(other)
		{
		}

		public new AR_JobBase Clone()
		{
			return (AR_JobBase)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new AR_JobBase(this);
		}

		/// <summary>
		/// The schema receives this method as its factory, so it can create blank instances through
		/// the parameterless constructor.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new AR_JobBase();
		}
	}
}

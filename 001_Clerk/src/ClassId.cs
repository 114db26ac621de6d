/*
 * Stores a key string paired with a long MaxId as a SellenorDBEntityClerk entity. Both fields are
 * change-tracked, and the schema is set up lazily once, after its parent.
 */
using System.Diagnostics;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace Clerk
{
	public class ClassId : SellenorDBEntityClerk
	{
		public new class MemberSchema : SellenorDBEntityClerk.MemberSchema
		{
			public static SellenorRFLSchemaElement KeyLetter
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement MaxId
			{
				get;
				internal set;
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrKeyLetter;

		/// <summary>
		/// Starts at 0; the setter accepts any long value without checks.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngMaxId;

		private static SellenorRFLSchema _schema;

		public string KeyLetter
		{
			get
			{
				return this.m_wstrKeyLetter;
			}
			set
			{
				base.SetChanged(ClassId.MemberSchema.KeyLetter, this.m_wstrKeyLetter, value);
				this.m_wstrKeyLetter = value;
			}
		}

		public long MaxId
		{
			get
			{
				return this.m_lngMaxId;
			}
			set
			{
				// Passes the previous value to SetChanged before storing the new one.
				base.SetChanged(ClassId.MemberSchema.MaxId, this.m_lngMaxId, value);
				this.m_lngMaxId = value;
			}
		}

		public ClassId()
		{
			this.m_wstrKeyLetter = "";
			this.m_lngMaxId = 0L;
		}

		public ClassId(ClassId other) : base(other)
		{
			this.m_wstrKeyLetter = other.m_wstrKeyLetter;
			this.m_lngMaxId = other.m_lngMaxId;
		}

		/// <summary>
		/// Creates the schema with class key clsid on the first call. KeyLetter and MaxId are
		/// registered once, when ignoreInitialization is false.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (ClassId._schema == null)
			{
				ClassId._schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(ClassId.CreateRFL), "clsid", "ClassId", "urn:schemas:group-ag:content-classes:classid", "ClassId", typeof(ClassId).Namespace);
			}
			if (!ignoreInitialization && !ClassId._schema.Complete)
			{
				ClassId._schema.Parent = SellenorDBEntityClerk.GetRFLClassSchema(false);
				ClassId._schema.Tags["classkey"] = "clsid";
				ClassId.MemberSchema.KeyLetter = ClassId._schema.AddSchemaElement(typeof(string), "KeyLetter", 0L);
				ClassId.MemberSchema.MaxId = ClassId._schema.AddSchemaElement(typeof(long), "MaxId", 0L);
				ClassId._schema.Complete = true;
			}
		}

		public static SellenorRFLSchema ClassSchema
		{
			get
			{
				return ClassId.GetRFLClassSchema(false);
			}
		}

		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			ClassId.InitSchema(ignoreInitialization);
			return ClassId._schema;
		}

		/// <summary>
		/// Does not initialize the schema itself; ClassSchema or GetRFLClassSchema must have been
		/// called first.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get
			{
				return ClassId._schema;
			}
		}

		public ClassId Clone()
		{
			return (ClassId)this.CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new ClassId(this);
		}

		/// <summary>
		/// Factory handed to the schema for creating blank instances.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new ClassId();
		}
	}
}

/*
 * Maps a TC.DepReference entity to and from a JSON-serializable object that has one scalar,
 * SchemaRelationName, and one navigation member, Container. The container is imported or exported
 * either as an embedded DepObject or as a DepObject.ReferenceObject. The form is chosen by whether
 * the matching ImportReferenceHandling or ExportReferenceHandling entry is non-null or null.
 * ProtectAutomatically and UnprotectAutomatically reach only the embedded form.
 */
using System.ComponentModel;
using Newtonsoft.Json;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;

namespace TC.Poco
{
	public class DepReference : SellenorDBEntityTC
	{
		/// <summary>
		/// Copies SchemaRelationName unless its ignore flag is set. It fills Container only when
		/// its key is in ImportReferenceHandling and the entity has a container; otherwise
		/// Container and Container_Ref keep their current values.
		/// </summary>
		protected override void FillAutomatically(SellenorDBEntity e, bool noid)
		{
			TC.DepReference obj = (TC.DepReference)e;
			base.FillAutomatically(obj, noid);

			if (!SchemaRelationName_Gemini2Poco_Ignore) SchemaRelationName = obj.SchemaRelationName;

			if (ImportReferenceHandling.ContainsKey(TC.DepReference.MemberSchema.Container))
			{
				if (obj.Container != null)
				{
					ImportInfo f = ImportReferenceHandling[TC.DepReference.MemberSchema.Container];
					if (f == null) 
					{
						Container_Ref = new DepObject.ReferenceObject();
						Container_Ref.Fill(obj.Container);
					}
					else 
					{
						Container = new DepObject();
						Container.FillEmbedded(obj.Container, noid, f);
					}
				}
			}
		}

		/// <summary>
		/// As in DepObject, an import key that exists decides on its own, even when its entry is
		/// null. The export entry is checked only when the import key is absent.
		/// </summary>
		protected override void ProtectAutomatically(IDataProtector dataProtector)
		{
			if (ImportReferenceHandling.ContainsKey(TC.DepReference.MemberSchema.Container))
			{
				if (ImportReferenceHandling[TC.DepReference.MemberSchema.Container] != null) Container?.Protect(dataProtector);
			}
			else 
			{
				if (ExportReferenceHandling.ContainsKey(TC.DepReference.MemberSchema.Container))
				{
					if (ExportReferenceHandling[TC.DepReference.MemberSchema.Container] != null) Container?.Protect(dataProtector);
				}
			}
		}

		protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{
			if (ImportReferenceHandling.ContainsKey(TC.DepReference.MemberSchema.Container))
			{
				if (ImportReferenceHandling[TC.DepReference.MemberSchema.Container] != null) Container?.Unprotect(dataProtector);
			}
			else 
			{
				if (ExportReferenceHandling.ContainsKey(TC.DepReference.MemberSchema.Container))
				{
					if (ExportReferenceHandling[TC.DepReference.MemberSchema.Container] != null) Container?.Unprotect(dataProtector);
				}
			}
		}

		[Newtonsoft.Json.JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string SchemaRelationName;

		[Newtonsoft.Json.JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public DepObject Container;

		[Newtonsoft.Json.JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public DepObject.ReferenceObject Container_Ref;

	/// <summary>
	/// When true, FillAutomatically leaves SchemaRelationName as it is; DeactivateAllGemini2Poco
	/// sets it.
	/// </summary>
	[Newtonsoft.Json.JsonIgnore]
		protected bool SchemaRelationName_Gemini2Poco_Ignore { get; set; }

		protected void DeactivateAllGemini2Poco()
		{
			SchemaRelationName_Gemini2Poco_Ignore = true;
		}

	[Newtonsoft.Json.JsonIgnore]
		protected bool SchemaRelationName_Poco2Gemini_Ignore { get; set; }

		protected void DeactivateAllPoco2Gemini()
		{
			SchemaRelationName_Poco2Gemini_Ignore = true;
		}

		/// <summary>
		/// Entity must be a TC.DepReference. A null SchemaRelationName leaves the entity's value
		/// unchanged.
		/// </summary>
		public override void ExportToGeminiObject(SellenorDBEntity entity)
		{
			TC.DepReference obj = (TC.DepReference)entity;
			base.ExportToGeminiObject(obj);

			if (!SchemaRelationName_Poco2Gemini_Ignore) if (SchemaRelationName != null) obj.SchemaRelationName = SchemaRelationName;
		}

		/// <summary>
		/// A non-null export entry exports the embedded Container, and a null entry exports
		/// Container_Ref. If the chosen field is null, nothing is written and no change-log entry
		/// is made.
		/// </summary>
		public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
		{
			TC.DepReference obj = (TC.DepReference)entity;
			base.ExportReferencedObjects(ctx, obj);

			if (ExportReferenceHandling.ContainsKey(TC.DepReference.MemberSchema.Container))
			{
				ExportInfo f = ExportReferenceHandling[TC.DepReference.MemberSchema.Container];
				if (f != null) 
				{
					if (Container != null)
					{
						Services.SetChangeLogObject(this, TC.DepReference.MemberSchema.Container, Container, f.LogAsReference);
						Services.SetSingleObject<DepObject, TC.DepObject>(ctx, Container, obj, TC.DepReference.MemberSchema.Container, IsCreating(obj), f);
					}
				}
				else 
				{
					if (Container_Ref != null)
					{
						Services.SetChangeLogReference(this, TC.DepReference.MemberSchema.Container, Container_Ref);
						Services.SetSingleReference<DepObject.ReferenceObject, TC.DepObject>(ctx, Container_Ref, obj, TC.DepReference.MemberSchema.Container);
					}
				}
			}
		}

		/// <summary>
		/// Reference form of a DepReference with no members beyond those of the base reference
		/// class.
		/// </summary>
		public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
		{
			protected override void FillAutomatically(SellenorDBEntity e)
			{
				TC.DepReference obj = (TC.DepReference)e;
				base.FillAutomatically(obj);
			}

		}
	}
}

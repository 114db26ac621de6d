/*
 * Maps a TC.DepObject database entity to and from a JSON-serializable object and back.
 * FillAutomatically reads the scalar members. For each navigation member listed in
 * ImportReferenceHandling, it stores either an embedded copy (non-null ImportInfo) or a
 * lightweight ReferenceObject (null ImportInfo). ExportToGeminiObject writes the scalars back, and
 * ExportReferencedObjects writes the navigation members according to ExportReferenceHandling.
 * ProtectAutomatically and UnprotectAutomatically walk the embedded children to pass the data
 * protector down. Protected per-field ignore flags let one direction of scalar copying be switched
 * off field by field.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;

namespace TC.Poco
{
	using OBDALIA.Poco;
	/// <summary>
	/// Each navigation member has a pair of fields: X holds the embedded form and X_Ref holds the
	/// reference form. The fill and export code sets or reads one field of the pair, depending on
	/// whether that member's handling entry is non-null or null.
	/// </summary>
	public class DepObject : SellenorDBEntityTC
	{
		/// <summary>
		/// Fills this object from e, which must be a TC.DepObject or the cast throws
		/// InvalidCastException. The noid flag is passed unchanged to every nested FillEmbedded
		/// call, and each child also receives its own member's ImportInfo.
		/// </summary>
		protected override void FillAutomatically(SellenorDBEntity e, bool noid)
		{
			TC.DepObject obj = (TC.DepObject)e;
			base.FillAutomatically(obj, noid);

			// Recursions, SchemaRelationName and Container are read only when the entity is a
			// TC.DepContainment. For a plain TC.DepObject these fields keep whatever values they
			// already hold.
			if (obj is TC.DepContainment o)
			{
				if (!Recursions_Gemini2Poco_Ignore) Recursions = o.Recursions;
				if (!SchemaRelationName_Gemini2Poco_Ignore) SchemaRelationName = o.SchemaRelationName;

				// When the key is absent from ImportReferenceHandling, this member is skipped.
				// When the key is present but the entity's Container is null, both Container and
				// Container_Ref are also left as they were.
				if (ImportReferenceHandling.ContainsKey(DepContainment.MemberSchema.Container))
				{
					if (o.Container != null)
					{
						ImportInfo f = ImportReferenceHandling[DepContainment.MemberSchema.Container];
						// A null ImportInfo selects the reference form: only Container_Ref is
						// created, and the embedded Container is not set.
						if (f == null) 
						{
							Container_Ref = new DepObject.ReferenceObject();
							Container_Ref.Fill(o.Container);
						}
						else 
						{
							// A non-null ImportInfo selects embedding: a new DepObject is filled
							// recursively, with f and noid passed along.
							Container = new DepObject();
							Container.FillEmbedded(o.Container, noid, f);
						}
					}
				}
			}

			// SchemaClassName is copied for every DepObject, whether or not it is a containment,
			// unless its Gemini2Poco ignore flag is set.
			if (!SchemaClassName_Gemini2Poco_Ignore) SchemaClassName = obj.SchemaClassName;

			if (ImportReferenceHandling.ContainsKey(TC.DepObject.MemberSchema.ReferencesToProcess))
			{
				// An empty entity collection leaves the list field unset rather than creating an
				// empty list, so with NullValueHandling.Ignore the member is left out of the JSON.
				// For example, three entity entries with a null ImportInfo give three
				// DepReference.ReferenceObject items in ReferencesToProcess_Ref, in enumeration
				// order.
				if (obj.ReferencesToProcess.Count != 0)
				{
					ImportInfo f = ImportReferenceHandling[TC.DepObject.MemberSchema.ReferencesToProcess];
					if (f == null) 
					{
						ReferencesToProcess_Ref = new List<DepReference.ReferenceObject>();
						foreach (TC.DepReference x in obj.ReferencesToProcess)
						{
							DepReference.ReferenceObject y = new DepReference.ReferenceObject();
							y.Fill(x);
							ReferencesToProcess_Ref.Add(y);
						}
					}
					else 
					{
						ReferencesToProcess = new List<DepReference>();
						foreach (TC.DepReference x in obj.ReferencesToProcess)
						{
							DepReference y = new DepReference();
							y.FillEmbedded(x, noid, f);
							ReferencesToProcess.Add(y);
						}
					}
				}
			}
			if (ImportReferenceHandling.ContainsKey(TC.DepObject.MemberSchema.ObjectsToProcess))
			{
				if (obj.ObjectsToProcess.Count != 0)
				{
					ImportInfo f = ImportReferenceHandling[TC.DepObject.MemberSchema.ObjectsToProcess];
					if (f == null) 
					{
						ObjectsToProcess_Ref = new List<DepObject.ReferenceObject>();
						// The foreach casts each element to TC.DepContainment, so an element of
						// any other type throws InvalidCastException at this point.
						foreach (TC.DepContainment x in obj.ObjectsToProcess)
						{
							DepObject.ReferenceObject y = new DepObject.ReferenceObject();
							y.Fill(x);
							ObjectsToProcess_Ref.Add(y);
						}
					}
					else 
					{
						// With a non-null ImportInfo, each element becomes its own embedded
						// DepObject filled with the same f. Two entity entries therefore give a
						// two-item ObjectsToProcess list, and ObjectsToProcess_Ref stays unset.
						ObjectsToProcess = new List<DepObject>();
						foreach (TC.DepContainment x in obj.ObjectsToProcess)
						{
							DepObject y = new DepObject();
							y.FillEmbedded(x, noid, f);
							ObjectsToProcess.Add(y);
						}
					}
				}
			}
			// Item and Request follow the same single-member pattern as Container, but are keyed
			// by TC.DepObject.MemberSchema and apply to every DepObject.
			if (ImportReferenceHandling.ContainsKey(TC.DepObject.MemberSchema.Item))
			{
				if (obj.Item != null)
				{
					ImportInfo f = ImportReferenceHandling[TC.DepObject.MemberSchema.Item];
					if (f == null) 
					{
						Item_Ref = new DepLoadItem.ReferenceObject();
						Item_Ref.Fill(obj.Item);
					}
					else 
					{
						Item = new DepLoadItem();
						Item.FillEmbedded(obj.Item, noid, f);
					}
				}
			}
			if (ImportReferenceHandling.ContainsKey(TC.DepObject.MemberSchema.Request))
			{
				if (obj.Request != null)
				{
					ImportInfo f = ImportReferenceHandling[TC.DepObject.MemberSchema.Request];
					if (f == null) 
					{
						Request_Ref = new DepLoadRequest.ReferenceObject();
						Request_Ref.Fill(obj.Request);
					}
					else 
					{
						Request = new DepLoadRequest();
						Request.FillEmbedded(obj.Request, noid, f);
					}
				}
			}
		}

		/// <summary>
		/// Passes the data protector only to embedded children; the _Ref fields are never visited
		/// here. For each member, the import handling takes precedence: when its key exists, the
		/// export handling is not consulted, even if the import entry is null.
		/// </summary>
		protected override void ProtectAutomatically(IDataProtector dataProtector)
		{
			// For example, if Container's import entry exists but is null and its export entry is
			// non-null, the import key is found first, so Container is not protected.
			if (ImportReferenceHandling.ContainsKey(DepContainment.MemberSchema.Container))
			{
				if (ImportReferenceHandling[DepContainment.MemberSchema.Container] != null) Container?.Protect(dataProtector);
			}
			else 
			{
				if (ExportReferenceHandling.ContainsKey(DepContainment.MemberSchema.Container))
				{
					if (ExportReferenceHandling[DepContainment.MemberSchema.Container] != null) Container?.Protect(dataProtector);
				}
			}
			// The list null check comes first because the fill leaves the list unset when the
			// entity collection is empty. Null elements inside the list are skipped by the
			// null-conditional call.
			if (ReferencesToProcess != null)
			{
				if (ImportReferenceHandling.ContainsKey(TC.DepObject.MemberSchema.ReferencesToProcess))
				{
					if (ImportReferenceHandling[TC.DepObject.MemberSchema.ReferencesToProcess] != null)
						foreach (DepReference x in ReferencesToProcess)
						{
							x?.Protect(dataProtector);
						}
				}
				else 
				{
					if (ExportReferenceHandling.ContainsKey(TC.DepObject.MemberSchema.ReferencesToProcess))
					{
						if (ExportReferenceHandling[TC.DepObject.MemberSchema.ReferencesToProcess] != null)
							foreach (DepReference x in ReferencesToProcess)
							{
								x?.Protect(dataProtector);
							}
					}
				}
			}
			if (ObjectsToProcess != null)
			{
				if (ImportReferenceHandling.ContainsKey(TC.DepObject.MemberSchema.ObjectsToProcess))
				{
					if (ImportReferenceHandling[TC.DepObject.MemberSchema.ObjectsToProcess] != null)
						foreach (DepObject x in ObjectsToProcess)
						{
							x?.Protect(dataProtector);
						}
				}
				else 
				{
					if (ExportReferenceHandling.ContainsKey(TC.DepObject.MemberSchema.ObjectsToProcess))
					{
						if (ExportReferenceHandling[TC.DepObject.MemberSchema.ObjectsToProcess] != null)
							foreach (DepObject x in ObjectsToProcess)
							{
								x?.Protect(dataProtector);
							}
					}
				}
			}
			if (ImportReferenceHandling.ContainsKey(TC.DepObject.MemberSchema.Item))
			{
				if (ImportReferenceHandling[TC.DepObject.MemberSchema.Item] != null) Item?.Protect(dataProtector);
			}
			else 
			{
				if (ExportReferenceHandling.ContainsKey(TC.DepObject.MemberSchema.Item))
				{
					if (ExportReferenceHandling[TC.DepObject.MemberSchema.Item] != null) Item?.Protect(dataProtector);
				}
			}
			if (ImportReferenceHandling.ContainsKey(TC.DepObject.MemberSchema.Request))
			{
				if (ImportReferenceHandling[TC.DepObject.MemberSchema.Request] != null) Request?.Protect(dataProtector);
			}
			else 
			{
				if (ExportReferenceHandling.ContainsKey(TC.DepObject.MemberSchema.Request))
				{
					if (ExportReferenceHandling[TC.DepObject.MemberSchema.Request] != null) Request?.Protect(dataProtector);
				}
			}
		}

		/// <summary>
		/// Mirrors ProtectAutomatically member for member, with the same import-before-export
		/// precedence. The same children are reached in both calls as long as both handling
		/// dictionaries are unchanged in between.
		/// </summary>
		protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{
			if (ImportReferenceHandling.ContainsKey(DepContainment.MemberSchema.Container))
			{
				if (ImportReferenceHandling[DepContainment.MemberSchema.Container] != null) Container?.Unprotect(dataProtector);
			}
			else 
			{
				if (ExportReferenceHandling.ContainsKey(DepContainment.MemberSchema.Container))
				{
					if (ExportReferenceHandling[DepContainment.MemberSchema.Container] != null) Container?.Unprotect(dataProtector);
				}
			}
			if (ReferencesToProcess != null)
			{
				if (ImportReferenceHandling.ContainsKey(TC.DepObject.MemberSchema.ReferencesToProcess))
				{
					if (ImportReferenceHandling[TC.DepObject.MemberSchema.ReferencesToProcess] != null)
						foreach (DepReference x in ReferencesToProcess)
						{
							x?.Unprotect(dataProtector);
						}
				}
				else 
				{
					if (ExportReferenceHandling.ContainsKey(TC.DepObject.MemberSchema.ReferencesToProcess))
					{
						if (ExportReferenceHandling[TC.DepObject.MemberSchema.ReferencesToProcess] != null)
							foreach (DepReference x in ReferencesToProcess)
							{
								x?.Unprotect(dataProtector);
							}
					}
				}
			}
			if (ObjectsToProcess != null)
			{
				if (ImportReferenceHandling.ContainsKey(TC.DepObject.MemberSchema.ObjectsToProcess))
				{
					if (ImportReferenceHandling[TC.DepObject.MemberSchema.ObjectsToProcess] != null)
						foreach (DepObject x in ObjectsToProcess)
						{
							x?.Unprotect(dataProtector);
						}
				}
				else 
				{
					if (ExportReferenceHandling.ContainsKey(TC.DepObject.MemberSchema.ObjectsToProcess))
					{
						if (ExportReferenceHandling[TC.DepObject.MemberSchema.ObjectsToProcess] != null)
							foreach (DepObject x in ObjectsToProcess)
							{
								x?.Unprotect(dataProtector);
							}
					}
				}
			}
			if (ImportReferenceHandling.ContainsKey(TC.DepObject.MemberSchema.Item))
			{
				if (ImportReferenceHandling[TC.DepObject.MemberSchema.Item] != null) Item?.Unprotect(dataProtector);
			}
			else 
			{
				if (ExportReferenceHandling.ContainsKey(TC.DepObject.MemberSchema.Item))
				{
					if (ExportReferenceHandling[TC.DepObject.MemberSchema.Item] != null) Item?.Unprotect(dataProtector);
				}
			}
			if (ImportReferenceHandling.ContainsKey(TC.DepObject.MemberSchema.Request))
			{
				if (ImportReferenceHandling[TC.DepObject.MemberSchema.Request] != null) Request?.Unprotect(dataProtector);
			}
			else 
			{
				if (ExportReferenceHandling.ContainsKey(TC.DepObject.MemberSchema.Request))
				{
					if (ExportReferenceHandling[TC.DepObject.MemberSchema.Request] != null) Request?.Unprotect(dataProtector);
				}
			}
		}

		/// <summary>
		/// Every serialized field here is omitted from JSON when null, so a member filled in only
		/// one form writes only that form to the output.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? Recursions;

		[Newtonsoft.Json.JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string SchemaRelationName;

		/// <summary>
		/// Embedded container, set when the Container import entry is non-null; Container_Ref holds
		/// the reference form when that entry is null.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public DepObject Container;

		[Newtonsoft.Json.JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public DepObject.ReferenceObject Container_Ref;

		[Newtonsoft.Json.JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string SchemaClassName;

		/// <summary>
		/// Left null when the entity collection is empty or the member is not listed for import,
		/// not set to an empty list.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<DepReference> ReferencesToProcess;

		[Newtonsoft.Json.JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<DepReference.ReferenceObject> ReferencesToProcess_Ref;

		[Newtonsoft.Json.JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<DepObject> ObjectsToProcess;

		[Newtonsoft.Json.JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<DepObject.ReferenceObject> ObjectsToProcess_Ref;

		[Newtonsoft.Json.JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public DepLoadItem Item;

		[Newtonsoft.Json.JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public DepLoadItem.ReferenceObject Item_Ref;

		[Newtonsoft.Json.JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public DepLoadRequest Request;

		[Newtonsoft.Json.JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public DepLoadRequest.ReferenceObject Request_Ref;

	/// <summary>
	/// When true, FillAutomatically skips copying Recursions from the entity. JsonIgnore keeps
	/// these switches out of the serialized output.
	/// </summary>
	[Newtonsoft.Json.JsonIgnore]
		protected bool Recursions_Gemini2Poco_Ignore { get; set; }

	[Newtonsoft.Json.JsonIgnore]
		protected bool SchemaRelationName_Gemini2Poco_Ignore { get; set; }

	[Newtonsoft.Json.JsonIgnore]
		protected bool SchemaClassName_Gemini2Poco_Ignore { get; set; }

		/// <summary>
		/// Turns off all three scalar copies in FillAutomatically. Navigation members are governed
		/// by ImportReferenceHandling and are unaffected.
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
			Recursions_Gemini2Poco_Ignore = true;
			SchemaRelationName_Gemini2Poco_Ignore = true;
			SchemaClassName_Gemini2Poco_Ignore = true;
		}

	/// <summary>
	/// When true, ExportToGeminiObject does not write Recursions back onto the containment entity.
	/// </summary>
	[Newtonsoft.Json.JsonIgnore]
		protected bool Recursions_Poco2Gemini_Ignore { get; set; }

	[Newtonsoft.Json.JsonIgnore]
		protected bool SchemaRelationName_Poco2Gemini_Ignore { get; set; }

	[Newtonsoft.Json.JsonIgnore]
		protected bool SchemaClassName_Poco2Gemini_Ignore { get; set; }

		/// <summary>
		/// Turns off every scalar write-back in ExportToGeminiObject. ExportReferencedObjects does
		/// not read these flags.
		/// </summary>
		protected void DeactivateAllPoco2Gemini()
		{
			Recursions_Poco2Gemini_Ignore = true;
			SchemaRelationName_Poco2Gemini_Ignore = true;
			SchemaClassName_Poco2Gemini_Ignore = true;
		}

		/// <summary>
		/// Writes scalar values back onto entity, which must be a TC.DepObject. Null values here
		/// never overwrite the entity: Recursions = 5 writes 5, while a null Recursions or
		/// SchemaClassName keeps whatever the entity already held.
		/// </summary>
		public override void ExportToGeminiObject(SellenorDBEntity entity)
		{
			TC.DepObject obj = (TC.DepObject)entity;
			base.ExportToGeminiObject(obj);

			// Recursions and SchemaRelationName are written only to a containment entity; for
			// other DepObject entities they are dropped.
			if (obj is TC.DepContainment o)
			{
				if (!Recursions_Poco2Gemini_Ignore) 
					if (Recursions.HasValue) o.Recursions = (long)Recursions;
				if (!SchemaRelationName_Poco2Gemini_Ignore) if (SchemaRelationName != null) o.SchemaRelationName = SchemaRelationName;
			}
			if (!SchemaClassName_Poco2Gemini_Ignore) if (SchemaClassName != null) obj.SchemaClassName = SchemaClassName;
		}

		/// <summary>
		/// Writes navigation members onto the entity according to ExportReferenceHandling. A
		/// non-null ExportInfo exports the embedded object or objects through SetSingleObject or
		/// SetMultiObject, passing IsCreating for the target entity. A null entry exports only the
		/// _Ref form through SetSingleReference or SetMultiReference. In each branch the change-log
		/// entry is recorded before the entity is updated. An absent key, or a null field in the
		/// chosen form, leaves that member untouched.
		/// </summary>
		public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
		{
			TC.DepObject obj = (TC.DepObject)entity;
			base.ExportReferencedObjects(ctx, obj);

			if (obj is TC.DepContainment o)
			{
				if (ExportReferenceHandling.ContainsKey(DepContainment.MemberSchema.Container))
				{
					ExportInfo f = ExportReferenceHandling[DepContainment.MemberSchema.Container];
					if (f != null) 
					{
						// Only the embedded Container is read in this branch, so a Container_Ref
						// filled during import is not exported when the export entry is non-null.
						if (Container != null)
						{
							Services.SetChangeLogObject(this, DepContainment.MemberSchema.Container, Container, f.LogAsReference);
							Services.SetSingleObject<DepObject, TC.DepObject>(ctx, Container, o, DepContainment.MemberSchema.Container, IsCreating(o), f);
						}
					}
					else 
					{
						if (Container_Ref != null)
						{
							Services.SetChangeLogReference(this, DepContainment.MemberSchema.Container, Container_Ref);
							Services.SetSingleReference<ReferenceObject, TC.DepObject>(ctx, Container_Ref, o, DepContainment.MemberSchema.Container);
						}
					}
				}
			}

			if (ExportReferenceHandling.ContainsKey(TC.DepObject.MemberSchema.ReferencesToProcess))
			{
				ExportInfo f = ExportReferenceHandling[TC.DepObject.MemberSchema.ReferencesToProcess];
				if (f != null) 
				{
					if (ReferencesToProcess != null)
					{
						Services.SetChangeLogObject(this, TC.DepObject.MemberSchema.ReferencesToProcess, ReferencesToProcess, f.LogAsReference);
						Services.SetMultiObject<DepReference, TC.DepReference>(ctx, ReferencesToProcess, obj, TC.DepObject.MemberSchema.ReferencesToProcess, IsCreating(obj), f);
					}
				}
				else 
				{
					if (ReferencesToProcess_Ref != null)
					{
						Services.SetChangeLogReference(this, TC.DepObject.MemberSchema.ReferencesToProcess, ReferencesToProcess_Ref);
						Services.SetMultiReference<DepReference.ReferenceObject, TC.DepReference>(ctx, ReferencesToProcess_Ref, obj, TC.DepObject.MemberSchema.ReferencesToProcess);
					}
				}
			}
			if (ExportReferenceHandling.ContainsKey(TC.DepObject.MemberSchema.ObjectsToProcess))
			{
				ExportInfo f = ExportReferenceHandling[TC.DepObject.MemberSchema.ObjectsToProcess];
				if (f != null) 
				{
					if (ObjectsToProcess != null)
					{
						Services.SetChangeLogObject(this, TC.DepObject.MemberSchema.ObjectsToProcess, ObjectsToProcess, f.LogAsReference);
						// The entity type argument is DepContainment, matching the element type
						// that the fill loop casts to.
						Services.SetMultiObject<DepObject, DepContainment>(ctx, ObjectsToProcess, obj, TC.DepObject.MemberSchema.ObjectsToProcess, IsCreating(obj), f);
					}
				}
				else 
				{
					if (ObjectsToProcess_Ref != null)
					{
						Services.SetChangeLogReference(this, TC.DepObject.MemberSchema.ObjectsToProcess, ObjectsToProcess_Ref);
						// With a null export entry, the reference list is written as is, so an
						// empty non-null ObjectsToProcess_Ref still reaches SetMultiReference and
						// is logged.
						Services.SetMultiReference<ReferenceObject, DepContainment>(ctx, ObjectsToProcess_Ref, obj, TC.DepObject.MemberSchema.ObjectsToProcess);
					}
				}
			}
			if (ExportReferenceHandling.ContainsKey(TC.DepObject.MemberSchema.Item))
			{
				ExportInfo f = ExportReferenceHandling[TC.DepObject.MemberSchema.Item];
				if (f != null) 
				{
					if (Item != null)
					{
						Services.SetChangeLogObject(this, TC.DepObject.MemberSchema.Item, Item, f.LogAsReference);
						Services.SetSingleObject<DepLoadItem, TC.DepLoadItem>(ctx, Item, obj, TC.DepObject.MemberSchema.Item, IsCreating(obj), f);
					}
				}
				else 
				{
					if (Item_Ref != null)
					{
						Services.SetChangeLogReference(this, TC.DepObject.MemberSchema.Item, Item_Ref);
						Services.SetSingleReference<DepLoadItem.ReferenceObject, TC.DepLoadItem>(ctx, Item_Ref, obj, TC.DepObject.MemberSchema.Item);
					}
				}
			}
			if (ExportReferenceHandling.ContainsKey(TC.DepObject.MemberSchema.Request))
			{
				ExportInfo f = ExportReferenceHandling[TC.DepObject.MemberSchema.Request];
				if (f != null) 
				{
					if (Request != null)
					{
						Services.SetChangeLogObject(this, TC.DepObject.MemberSchema.Request, Request, f.LogAsReference);
						Services.SetSingleObject<DepLoadRequest, TC.DepLoadRequest>(ctx, Request, obj, TC.DepObject.MemberSchema.Request, IsCreating(obj), f);
					}
				}
				else 
				{
					if (Request_Ref != null)
					{
						Services.SetChangeLogReference(this, TC.DepObject.MemberSchema.Request, Request_Ref);
						Services.SetSingleReference<DepLoadRequest.ReferenceObject, TC.DepLoadRequest>(ctx, Request_Ref, obj, TC.DepObject.MemberSchema.Request);
					}
				}
			}
		}

		/// <summary>
		/// Reference form of a DepObject. It adds no members of its own, so Fill copies only what
		/// the base reference class reads from the entity.
		/// </summary>
		public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
		{
			protected override void FillAutomatically(SellenorDBEntity e)
			{
				TC.DepObject obj = (TC.DepObject)e;
				base.FillAutomatically(obj);
			}

		}
	}
}

/*
 * Copies a trailer attachment entity into a JSON-serializable object and back again.
 * FillAutomatically and FillManually read entity state in, ExportToGeminiObject writes scalar
 * fields back, and ExportReferencedObjects writes the linked VCard fields, QR code image, jobs and
 * category. Which subtype fields apply is decided at run time by casting the entity to the
 * personal, binary and text variants. Per-field Ignore flags switch single fields off in each
 * direction. The ImportReferenceHandling and ExportReferenceHandling maps decide for each linked
 * member whether it is skipped (no key), carried as reference objects (null value) or carried as
 * embedded objects (non-null info). The parameterless constructor fills those maps, and the
 * copying constructor runs it before Fill.
 */
using System;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using Long = System.Int64;

// ------------------------------- Automatically generated code - don't edit manually ------------------------- //
namespace TC.Poco
{
	using OBDALIA.Poco;
	/// <summary>
	/// Holds the union of the fields of all attachment variants. Fields that don't apply to a given
	/// entity's subtype stay null and are left out of the JSON.
	/// </summary>
	public class TrailerAtta : SellenorDBEntityTC
	{
		/// <summary>
		/// Null fields are omitted from JSON output. Only FillManually fills this list, from the
		/// trailers that use the QR code image, and no export code here writes it back.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public System.Collections.Generic.List<TrailerDocument.ReferenceObject> Trailers_Ref;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public Long? Priority;

		/// <summary>
		/// Holds embedded copies when the VCardFields import entry is non-null, and VCardFields_Ref
		/// holds the reference form otherwise; one import fills only one of the pair.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public System.Collections.Generic.List<VCardField> VCardFields;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public System.Collections.Generic.List<VCardField.ReferenceObject> VCardFields_Ref;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string FieldName;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? UsePersAttaName;

		/// <summary>
		/// Newtonsoft writes a byte array as a base64 string.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public byte[] DataBinary;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public Long? Size;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string DataText;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public Long? AttaType;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string CustomContentType;

		/// <summary>
		/// Once copied onto the entity, this flag decides in QRCodeImage_Poco2Gemini_CustomExport
		/// whether a QR code image is created or deleted.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? HasQRCodeImage;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public TrailerImage QRCodeImage;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public TrailerImage.ReferenceObject QRCodeImage_Ref;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string DisplayName;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string AttachmentName;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? NeedsResolving;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Comment;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public Long? AttachmentType;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string CustomAttaType;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? isTemplate;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string CategoryName;

		/// <summary>
		/// Holds embedded jobs when the Jobs import entry is non-null; the constructor sets that
		/// entry to null, so imports fill Jobs_Ref instead.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public System.Collections.Generic.List<JobBase> Jobs;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public System.Collections.Generic.List<JobBase.ReferenceObject> Jobs_Ref;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public TrailerAttaCategory Category;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public TrailerAttaCategory.ReferenceObject Category_Ref;

		/// <summary>
		/// Chains to the parameterless constructor first, so the reference maps and ignore flags
		/// are set before Fill reads them; noid is passed through to the fill methods.
		/// </summary>
		public TrailerAtta(global::TC.TrailerAtta p, bool noid) : this()
		{
			Fill(p, noid);
		}

		public TrailerAtta() : base()
		{
			// CategoryName is never read from the entity on import, but it is still written on
			// export unless its own Poco2Gemini flag is set.
			CategoryName_Gemini2Poco_Ignore = true;
			// A null value marks the member as carried by reference, so AttachmentCategory and
			// Jobs come in as Category_Ref and Jobs_Ref.
			ImportReferenceHandling[global::TC.TrailerAtta.MemberSchema.AttachmentCategory] = null;
			ImportReferenceHandling[global::TC.TrailerAtta.MemberSchema.Jobs] = null;
			// A non-null ImportInfo makes VCardFields come in as embedded VCardField copies.
			ImportReferenceHandling[global::TC.TrailerAttaVCard.MemberSchema.VCardFields] = new ImportInfo();
			// Sends QRCodeImage export through QRCodeImage_Poco2Gemini_CustomExport instead of the
			// generic SetSingleObject path.
			QRCodeImage_Poco2Gemini_AsCustom = true;
			ExportReferenceHandling[global::TC.TrailerAttaText.MemberSchema.QRCodeImage] = new ExportInfo();
			// CreateMissing and ExportData travel in this info to SetMultiObject when VCard fields
			// are exported.
			ExportReferenceHandling[global::TC.TrailerAttaVCard.MemberSchema.VCardFields] = new ExportInfo {CreateMissing = true, ExportData = true};
			// No export entry is set for Jobs here, so ExportReferencedObjects leaves jobs alone
			// unless a key is added, and the category goes out by reference.
			ExportReferenceHandling[global::TC.TrailerAtta.MemberSchema.AttachmentCategory] = null;
			}

		/// <summary>
		/// For text attachments, derives HasQRCodeImage from whether a QR code image is linked. It
		/// lists each trailer that uses that image in Trailers_Ref and adds the footer jobs of
		/// those trailers to Jobs_Ref. The base fill runs first.
		/// </summary>
		protected override void FillManually(SellenorDBEntity e, bool noid)
			{
			base.FillManually(e, noid);
			
			var textAtta = e as global::TC.TrailerAttaText;
			if (textAtta != null)
			{
				var qrCodeImage = textAtta.QRCodeImage;
				// Taken from the link itself rather than from the entity's stored flag.
				HasQRCodeImage = qrCodeImage != null;

				if (qrCodeImage != null)
				{
					// With no trailers, Trailers_Ref stays null and is left out of the JSON.
					if (qrCodeImage.Trailers.Count > 0)
					{
					Trailers_Ref = new System.Collections.Generic.List<TrailerDocument.ReferenceObject>();

				
					foreach (var o in qrCodeImage.Trailers)
					{
						// Example: two trailers that share footer job 7 add job 7 only once,
						// because AddJobReferences skips ObjectIDs already listed.
						AddJobReferences(o.FooterJobs);
						var ro = new TrailerDocument.ReferenceObject
						{
							ObjectID = o.ObjectID,
							DisplayName = o.DisplayName,
						};
						Trailers_Ref.Add(ro);
					}
				
					}
				}
			}
					
			}

		/// <summary>
		/// Keeps the QR code image of a text attachment in line with the target's HasQRCodeImage
		/// flag. A missing image is created when the flag is set, and an existing one is deleted
		/// when the flag is cleared. The result is recorded as the child entity in the change log.
		/// </summary>
		void QRCodeImage_Poco2Gemini_CustomExport(SellenorDBContext ctx, TC.Poco.TrailerImage src, global::TC.TrailerAttaText tgt, SellenorRFLSchemaElement tgt_se, bool is_creating, ExportInfo info)
			{
			var entity = default(TrailerImageQRCode);
			
			// An attachment being created has no stored image yet, so an existing image is loaded
			// only for updates.
			if (!is_creating)
			{
			
			
			entity = tgt.QRCodeImage;

			}

			// Example: with the flag true and no image, a new image is built; with the flag true
			// and an image present, the image is left untouched.
			if (tgt.HasQRCodeImage && entity == null)
			{
			entity = (TrailerImageQRCode)Services.CreateEntityBySchema<TrailerImageQRCode>(ctx, TrailerImageQRCode.ClassSchema);
			
			
			// Gives the new image its own reference, built from its schema.
			entity.Reference = TrailerImage.CreateReference(entity.Schema);
			
			entity.ImageFormat = 2;
			entity.DisplayName = tgt.DisplayName;
			entity.AttachmentName = @"QRCode.png";
			entity.TrailerImageType = 2;
			
			// Links the image back to the text attachment it belongs to.
			entity.ImageData = tgt;

			// The new entity is saved before it is recorded in the change log.
			ctx.UpdateEntity(entity);

			base.ChangeLogData.SetChildEntity(tgt_se, entity);
			}
			else if (!tgt.HasQRCodeImage && entity != null)
			{
			// Deletion is refused while any trailer still uses the image. Example: an image used
			// by 2 trailers yields a 412 Precondition Failed response that names the image and the
			// count, and nothing is changed.
			if (entity.Trailers.Count > 0)
			{
				string message = $"Could not delete QR code image '{tgt.DisplayName}'. It is used in {entity.Trailers.Count} trailer(s)";
				throw new ResponseException(System.Net.HttpStatusCode.PreconditionFailed, message);
			}
			// The link is cleared before the image entity is deleted.
			tgt.QRCodeImage = null;
			ctx.DeleteEntity(entity);
			entity = null;
			}

			// Records the final state, which is null after a deletion or when no image exists and
			// none is wanted.
			base.ChangeLogData.SetChildEntity(tgt_se, entity);
			}

		void QRCodeImage_Poco2Gemini_CustomExportReference(SellenorDBContext ctx, TC.Poco.TrailerImage.ReferenceObject src, global::TC.TrailerAttaText tgt, SellenorRFLSchemaElement tgt_se, bool is_creating)
			{
			
			
			}

		/// <summary>
		/// Appends reference objects for the given jobs to Jobs_Ref, creating the list on first use
		/// and skipping any job whose ObjectID is already present. An empty collection leaves
		/// Jobs_Ref as it was, including null.
		/// </summary>
		void AddJobReferences(SellenorDBCollection<JobTrailer> jobs)
			{
			if (jobs.Count > 0)
			{
				if (Jobs_Ref == null)
				{
					Jobs_Ref = new System.Collections.Generic.List<JobBase.ReferenceObject>();
				}
				foreach (var job in jobs)
				{
					// Exists scans the whole list, so the cost grows with the number of jobs times
					// the number of listed references.
					if (!Jobs_Ref.Exists(obj => obj.ObjectID == job.ObjectID))
					{
						var ro = new JobBase.ReferenceObject
						{
							ObjectID = job.ObjectID,
							DisplayName = job.DisplayName,
							Active = job.Active,
						};
						Jobs_Ref.Add(ro);
					}
				}
			}
			}

		/// <summary>
		/// Copies entity state into this object: subtype fields through as-casts, then the common
		/// fields, then linked members according to ImportReferenceHandling. Each scalar copy is
		/// skipped when its Gemini2Poco_Ignore flag is set.
		/// </summary>
		protected override void FillAutomatically(SellenorDBEntity e, bool noid)
			{
			// This is a direct cast, so an entity that isn't a TrailerAtta throws
			// InvalidCastException here.
			var entity = (global::TC.TrailerAtta)e;
			base.FillAutomatically(entity, noid);
						
			// as yields null for other subtypes, so each block runs only for entities of that
			// kind, and its fields stay null otherwise.
			var typed_pers = e as global::TC.TrailerAttaPersonal;
			if (typed_pers != null)
			{
				if (!FieldName_Gemini2Poco_Ignore)
				{
				FieldName = typed_pers.FieldName;
				}
				if (!UsePersAttaName_Gemini2Poco_Ignore)
				{
				UsePersAttaName = typed_pers.UsePersAttaName;
				}
			}
			
			var typed_bin = e as global::TC.TrailerAttaBinary;
			if (typed_bin != null)
			{
				if (!DataBinary_Gemini2Poco_Ignore)
				{
				DataBinary = typed_bin.Data;
				}
				if (!Size_Gemini2Poco_Ignore)
				{
				Size = typed_bin.Size;
				}
			}
			
			var typed_text = e as global::TC.TrailerAttaText;
			if (typed_text != null)
			{
				var typed_vCard = e as global::TC.TrailerAttaVCard;
				// VCard fields are read only inside the text-attachment block. A missing key skips
				// them entirely, and the key's value then picks the reference or the embedded
				// form.
				if (typed_vCard != null && ImportReferenceHandling.ContainsKey(TrailerAttaVCard.MemberSchema.VCardFields))
				{
				var c = typed_vCard.VCardFields;
				// An empty collection leaves both lists null, so nothing is serialized for it.
				if (c.Count > 0)
				{
					var ii = ImportReferenceHandling[TrailerAttaVCard.MemberSchema.VCardFields];
					// With a null ImportInfo, only reference objects are built.
					if (ii == null)
					{
					VCardFields_Ref = new System.Collections.Generic.List<VCardField.ReferenceObject>();
					foreach (var m in c)
					{
						var obj = new VCardField.ReferenceObject();
						obj.Fill(m);
						VCardFields_Ref.Add(obj);
					}
					}
					else
					{
					// With a non-null ImportInfo, full embedded copies are built, and ii is passed
					// down to control their own nested members.
					VCardFields = new System.Collections.Generic.List<VCardField>();
					foreach (var m in c)
					{
						var obj = new VCardField();
						obj.FillEmbedded(m, noid, ii);
						VCardFields.Add(obj);
					}
					}
				}
				}
				if (!DataText_Gemini2Poco_Ignore)
				{
				DataText = typed_text.Data;
				}
				if (!AttaType_Gemini2Poco_Ignore)
				{
				AttaType = typed_text.AttaType;
				}
				if (!CustomContentType_Gemini2Poco_Ignore)
				{
				CustomContentType = typed_text.CustomContentType;
				}
				if (!HasQRCodeImage_Gemini2Poco_Ignore)
				{
				HasQRCodeImage = typed_text.HasQRCodeImage;
				}
				// The parameterless constructor puts no QRCodeImage key into
				// ImportReferenceHandling, so the image is read only if such a key is added.
				if (ImportReferenceHandling.ContainsKey(TrailerAttaText.MemberSchema.QRCodeImage))
				{
				var r = typed_text.QRCodeImage;
				if (r != null)
				{
					var ii = ImportReferenceHandling[TrailerAttaText.MemberSchema.QRCodeImage];
					if (ii == null)
					{
					QRCodeImage_Ref = new TrailerImage.ReferenceObject();
					QRCodeImage_Ref.Fill(r);
					}
					else
					{
					QRCodeImage = new TrailerImage();
					QRCodeImage.FillEmbedded(r, noid, ii);
					}
				}
				}
			}
			
			if (!DisplayName_Gemini2Poco_Ignore)
			{DisplayName = entity.DisplayName;
			}
			if (!AttachmentName_Gemini2Poco_Ignore)
			{AttachmentName = entity.AttachmentName;
			}
			if (!NeedsResolving_Gemini2Poco_Ignore)
			{NeedsResolving = entity.NeedsResolving;
			}
			if (!Comment_Gemini2Poco_Ignore)
			{Comment = entity.Comment;
			}
			if (!AttachmentType_Gemini2Poco_Ignore)
			{AttachmentType = entity.AttachmentType;
			}
			if (!CustomAttaType_Gemini2Poco_Ignore)
			{CustomAttaType = entity.CustomAttaType;
			}
			if (!isTemplate_Gemini2Poco_Ignore)
			{isTemplate = entity.isTemplate;
			}
			if (!CategoryName_Gemini2Poco_Ignore)
			{CategoryName = entity.CategoryName;
			}
			// Jobs follow the same rule as VCard fields: no key means skip, a null value means
			// references, and a non-null value means embedded copies.
			if (ImportReferenceHandling.ContainsKey(global::TC.TrailerAtta.MemberSchema.Jobs))
			{
			var c = entity.Jobs;
			if (c.Count > 0)
			{
				var ii = ImportReferenceHandling[global::TC.TrailerAtta.MemberSchema.Jobs];
				if (ii == null)
				{
				Jobs_Ref = new System.Collections.Generic.List<JobBase.ReferenceObject>();
				foreach (var m in c)
				{
					var obj = new JobBase.ReferenceObject();
					obj.Fill(m);
					Jobs_Ref.Add(obj);
				}
				}
				else
				{
				Jobs = new System.Collections.Generic.List<JobBase>();
				foreach (var m in c)
				{
					var obj = new JobBase();
					obj.FillEmbedded(m, noid, ii);
					Jobs.Add(obj);
				}
				}
			}
			}
			// The single category link works the same way; a null AttachmentCategory leaves both
			// Category and Category_Ref null.
			if (ImportReferenceHandling.ContainsKey(global::TC.TrailerAtta.MemberSchema.AttachmentCategory))
			{
			var r = entity.AttachmentCategory;
			if (r != null)
			{
				var ii = ImportReferenceHandling[global::TC.TrailerAtta.MemberSchema.AttachmentCategory];
				if (ii == null)
				{
				Category_Ref = new TrailerAttaCategory.ReferenceObject();
				Category_Ref.Fill(r);
				}
				else
				{
				Category = new TrailerAttaCategory();
				Category.FillEmbedded(r, noid, ii);
				}
			}
			}
			}
		/// <summary>
		/// Per-field switches for the entity-to-object direction; set one to true to keep that
		/// field out of FillAutomatically.
		/// </summary>
		[JsonIgnore]
		protected bool FieldName_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool UsePersAttaName_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool DataBinary_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool Size_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool DataText_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool AttaType_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool CustomContentType_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool HasQRCodeImage_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool DisplayName_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool AttachmentName_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool NeedsResolving_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool Comment_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool AttachmentType_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool CustomAttaType_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool isTemplate_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool CategoryName_Gemini2Poco_Ignore { get; set; }
		/// <summary>
		/// Turns off every scalar copy in FillAutomatically, while linked members still follow
		/// ImportReferenceHandling.
		/// </summary>
		protected void DeactivateAllGemini2Poco()
			{
			FieldName_Gemini2Poco_Ignore = true;
			UsePersAttaName_Gemini2Poco_Ignore = true;
			DataBinary_Gemini2Poco_Ignore = true;
			Size_Gemini2Poco_Ignore = true;
			DataText_Gemini2Poco_Ignore = true;
			AttaType_Gemini2Poco_Ignore = true;
			CustomContentType_Gemini2Poco_Ignore = true;
			HasQRCodeImage_Gemini2Poco_Ignore = true;
			DisplayName_Gemini2Poco_Ignore = true;
			AttachmentName_Gemini2Poco_Ignore = true;
			NeedsResolving_Gemini2Poco_Ignore = true;
			Comment_Gemini2Poco_Ignore = true;
			AttachmentType_Gemini2Poco_Ignore = true;
			CustomAttaType_Gemini2Poco_Ignore = true;
			isTemplate_Gemini2Poco_Ignore = true;
			CategoryName_Gemini2Poco_Ignore = true;
			}

		
		/// <summary>
		/// Per-field switches for the object-to-entity direction used by ExportToGeminiObject.
		/// </summary>
		[JsonIgnore]
		protected bool FieldName_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool UsePersAttaName_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool DataBinary_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool Size_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool DataText_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool AttaType_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool CustomContentType_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool HasQRCodeImage_Poco2Gemini_Ignore { get; set; }
		/// <summary>
		/// Not an ignore flag: when true, ExportReferencedObjects hands QRCodeImage to the custom
		/// export methods.
		/// </summary>
		[JsonIgnore]
		protected bool QRCodeImage_Poco2Gemini_AsCustom { get; set; }
		[JsonIgnore]
		protected bool DisplayName_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool AttachmentName_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool NeedsResolving_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool Comment_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool AttachmentType_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool CustomAttaType_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool isTemplate_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool CategoryName_Poco2Gemini_Ignore { get; set; }
		/// <summary>
		/// Turns off every scalar write in ExportToGeminiObject; QRCodeImage_Poco2Gemini_AsCustom
		/// and the reference maps are left as they are.
		/// </summary>
		protected void DeactivateAllPoco2Gemini()
			{
			FieldName_Poco2Gemini_Ignore = true;
			UsePersAttaName_Poco2Gemini_Ignore = true;
			DataBinary_Poco2Gemini_Ignore = true;
			Size_Poco2Gemini_Ignore = true;
			DataText_Poco2Gemini_Ignore = true;
			AttaType_Poco2Gemini_Ignore = true;
			CustomContentType_Poco2Gemini_Ignore = true;
			HasQRCodeImage_Poco2Gemini_Ignore = true;
			DisplayName_Poco2Gemini_Ignore = true;
			AttachmentName_Poco2Gemini_Ignore = true;
			NeedsResolving_Poco2Gemini_Ignore = true;
			Comment_Poco2Gemini_Ignore = true;
			AttachmentType_Poco2Gemini_Ignore = true;
			CustomAttaType_Poco2Gemini_Ignore = true;
			isTemplate_Poco2Gemini_Ignore = true;
			CategoryName_Poco2Gemini_Ignore = true;
			}
		/// <summary>
		/// Writes scalar fields onto the entity. A field is written only when its flag is clear and
		/// it has a value, so null fields keep the entity's current value. Example: with
		/// DisplayName null and Comment set, only Comment changes.
		/// </summary>
		public override void ExportToGeminiObject(SellenorDBEntity entity)
			{
			// This is a direct cast, so a non-TrailerAtta entity throws here before anything is
			// written.
			var typedEntity = (global::TC.TrailerAtta)entity;
			base.ExportToGeminiObject(typedEntity);
			
			// Subtype fields are written only when the entity is of that subtype; values set for
			// another subtype are dropped.
			var trailerAttaPersonal = entity as TrailerAttaPersonal;
			if (trailerAttaPersonal != null)
			{
			if (!FieldName_Poco2Gemini_Ignore && FieldName != null)
			{trailerAttaPersonal.FieldName = FieldName;
			}
			if (!UsePersAttaName_Poco2Gemini_Ignore && UsePersAttaName.HasValue)
			{trailerAttaPersonal.UsePersAttaName = UsePersAttaName.Value;
			}
			}
			var trailerAttaBinary = entity as TrailerAttaBinary;
			if (trailerAttaBinary != null)
			{
			if (!DataBinary_Poco2Gemini_Ignore && DataBinary != null)
			{trailerAttaBinary.Data = DataBinary;
			}
			if (!Size_Poco2Gemini_Ignore && Size.HasValue)
			{trailerAttaBinary.Size = Size.Value;
			}
			}
			var trailerAttaText = entity as TrailerAttaText;
			if (trailerAttaText != null)
			{
			if (!DataText_Poco2Gemini_Ignore && DataText != null)
			{trailerAttaText.Data = DataText;
			}
			if (!AttaType_Poco2Gemini_Ignore && AttaType.HasValue)
			{trailerAttaText.AttaType = AttaType.Value;
			}
			if (!CustomContentType_Poco2Gemini_Ignore && CustomContentType != null)
			{trailerAttaText.CustomContentType = CustomContentType;
			}
			// QRCodeImage_Poco2Gemini_CustomExport reads the flag copied here from the entity.
			if (!HasQRCodeImage_Poco2Gemini_Ignore && HasQRCodeImage.HasValue)
			{trailerAttaText.HasQRCodeImage = HasQRCodeImage.Value;
			}
			}
			if (!DisplayName_Poco2Gemini_Ignore && DisplayName != null)
			{
				typedEntity.DisplayName = DisplayName;
			}
			if (!AttachmentName_Poco2Gemini_Ignore && AttachmentName != null)
			{
				typedEntity.AttachmentName = AttachmentName;
			}
			if (!NeedsResolving_Poco2Gemini_Ignore && NeedsResolving.HasValue)
			{
				typedEntity.NeedsResolving = NeedsResolving.Value;
			}
			if (!Comment_Poco2Gemini_Ignore && Comment != null)
			{
				typedEntity.Comment = Comment;
			}
			if (!AttachmentType_Poco2Gemini_Ignore && AttachmentType.HasValue)
			{
				typedEntity.AttachmentType = AttachmentType.Value;
			}
			if (!CustomAttaType_Poco2Gemini_Ignore && CustomAttaType != null)
			{
				typedEntity.CustomAttaType = CustomAttaType;
			}
			if (!isTemplate_Poco2Gemini_Ignore && isTemplate.HasValue)
			{
				typedEntity.isTemplate = isTemplate.Value;
			}
			if (!CategoryName_Poco2Gemini_Ignore && CategoryName != null)
			{
				typedEntity.CategoryName = CategoryName;
			}
			}

		/// <summary>
		/// Writes linked members onto the entity. For each member with a key in
		/// ExportReferenceHandling, a non-null ExportInfo sends embedded objects through
		/// SetMultiObject or SetSingleObject. A null one sends reference objects through
		/// SetMultiReference or SetSingleReference. The change log entry is set before the entity
		/// is changed, and a null list or object leaves the member as it is.
		/// </summary>
		public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
			{
			var c = (global::TC.TrailerAtta)entity;
			base.ExportReferencedObjects(ctx, c);
		
			var textAtta = entity as global::TC.TrailerAttaText;
			if (textAtta != null)
			{
				var vCardAtta = entity as global::TC.TrailerAttaVCard;
				// VCard fields are written only for VCard entities, and only inside the
				// text-attachment check.
				if (vCardAtta != null && ExportReferenceHandling.ContainsKey(TrailerAttaVCard.MemberSchema.VCardFields)) {
				var a = ExportReferenceHandling[TrailerAttaVCard.MemberSchema.VCardFields];
				if (a != null)
				{
					if (VCardFields != null)
					{
					Services.SetChangeLogObject<TrailerAtta, VCardField>(this, TrailerAttaVCard.MemberSchema.VCardFields, VCardFields, a.LogAsReference);
					Services.SetMultiObject<VCardField, global::TC.VCardField>(ctx, VCardFields, vCardAtta, TrailerAttaVCard.MemberSchema.VCardFields, IsCreating(vCardAtta), a);
					}
				}
				else
				{
					if (VCardFields_Ref != null)
					{
					Services.SetChangeLogReference<TrailerAtta, VCardField.ReferenceObject>(this, TrailerAttaVCard.MemberSchema.VCardFields, VCardFields_Ref);
					Services.SetMultiReference<VCardField.ReferenceObject, global::TC.VCardField>(ctx, VCardFields_Ref, vCardAtta, TrailerAttaVCard.MemberSchema.VCardFields);
					}
				}
				}
				// With the custom flag set, the custom export runs even when QRCodeImage is null,
				// because it works from the target's HasQRCodeImage flag.
				if (QRCodeImage_Poco2Gemini_AsCustom && ExportReferenceHandling.ContainsKey(TrailerAttaText.MemberSchema.QRCodeImage))
				{
				var b = ExportReferenceHandling[TrailerAttaText.MemberSchema.QRCodeImage];
				if (b != null)
				{
					Services.SetChangeLogObject<TrailerAtta, TrailerImage>(this, TrailerAttaText.MemberSchema.QRCodeImage, QRCodeImage, b.LogAsReference);
					QRCodeImage_Poco2Gemini_CustomExport(ctx, QRCodeImage, textAtta, TrailerAttaText.MemberSchema.QRCodeImage, IsCreating(textAtta), b);
				}
				else
				{
					Services.SetChangeLogReference<TrailerAtta, TrailerImage.ReferenceObject>(this, TrailerAttaText.MemberSchema.QRCodeImage, QRCodeImage_Ref);
					QRCodeImage_Poco2Gemini_CustomExportReference(ctx, QRCodeImage_Ref, textAtta, TrailerAttaText.MemberSchema.QRCodeImage, IsCreating(textAtta));
				}
				}
				else if (ExportReferenceHandling.ContainsKey(TrailerAttaText.MemberSchema.QRCodeImage)) {
				// This generic path is used only when the custom flag is cleared and a QRCodeImage
				// key exists.
				var b = ExportReferenceHandling[TrailerAttaText.MemberSchema.QRCodeImage];
				if (b != null)
				{
					if (QRCodeImage != null)
					{
					Services.SetChangeLogObject<TrailerAtta, TrailerImage>(this, TrailerAttaText.MemberSchema.QRCodeImage, QRCodeImage, b.LogAsReference);
					Services.SetSingleObject<TrailerImage, TrailerImageQRCode>(ctx, QRCodeImage, textAtta, TrailerAttaText.MemberSchema.QRCodeImage, IsCreating(textAtta), b);
					}
				}
				else
				{
					if (QRCodeImage_Ref != null)
					{
					Services.SetChangeLogReference<TrailerAtta, TrailerImage.ReferenceObject>(this, TrailerAttaText.MemberSchema.QRCodeImage, QRCodeImage_Ref);
					Services.SetSingleReference<TrailerImage.ReferenceObject, TrailerImageQRCode>(ctx, QRCodeImage_Ref, textAtta, TrailerAttaText.MemberSchema.QRCodeImage);
					}
				}
				}
			}
			// Jobs are exported only if a key for them is added to ExportReferenceHandling.
			if (ExportReferenceHandling.ContainsKey(global::TC.TrailerAtta.MemberSchema.Jobs)) {
				var a = ExportReferenceHandling[global::TC.TrailerAtta.MemberSchema.Jobs];
				if (a != null)
				{
					if (Jobs != null)
					{
					Services.SetChangeLogObject<TrailerAtta, JobBase>(this, global::TC.TrailerAtta.MemberSchema.Jobs, Jobs, a.LogAsReference);
					Services.SetMultiObject<JobBase, JobTrailer>(ctx, Jobs, c, global::TC.TrailerAtta.MemberSchema.Jobs, IsCreating(c), a);
					}
				}
				else
				{
					if (Jobs_Ref != null)
					{
					Services.SetChangeLogReference<TrailerAtta, JobBase.ReferenceObject>(this, global::TC.TrailerAtta.MemberSchema.Jobs, Jobs_Ref);
					Services.SetMultiReference<JobBase.ReferenceObject, JobTrailer>(ctx, Jobs_Ref, c, global::TC.TrailerAtta.MemberSchema.Jobs);
					}
				}
				}
			// The category goes out as an embedded object or as a reference, depending on its
			// entry's value.
			if (ExportReferenceHandling.ContainsKey(global::TC.TrailerAtta.MemberSchema.AttachmentCategory)) {
				var a = ExportReferenceHandling[global::TC.TrailerAtta.MemberSchema.AttachmentCategory];
				if (a != null)
				{
					if (Category != null)
					{
					Services.SetChangeLogObject<TrailerAtta, TrailerAttaCategory>(this, global::TC.TrailerAtta.MemberSchema.AttachmentCategory, Category, a.LogAsReference);
					Services.SetSingleObject<TrailerAttaCategory, global::TC.TrailerAttaCategory>(ctx, Category, c, global::TC.TrailerAtta.MemberSchema.AttachmentCategory, IsCreating(c), a);
					}
				}
				else
				{
					if (Category_Ref != null)
					{
					Services.SetChangeLogReference<TrailerAtta, TrailerAttaCategory.ReferenceObject>(this, global::TC.TrailerAtta.MemberSchema.AttachmentCategory, Category_Ref);
					Services.SetSingleReference<TrailerAttaCategory.ReferenceObject, global::TC.TrailerAttaCategory>(ctx, Category_Ref, c, global::TC.TrailerAtta.MemberSchema.AttachmentCategory);
					}
				}
				}
			}

		/// <summary>
		/// Protects embedded linked objects with the data protector. For each member, the import
		/// entry decides when present, otherwise the export entry does. Only members held as
		/// embedded objects are protected; reference objects aren't touched.
		/// </summary>
		protected override void ProtectAutomatically(IDataProtector dataProtector)
			{
			// The else below binds to the inner ContainsKey check, so a null VCardFields skips the
			// whole block.
			if (VCardFields != null)
				if (ImportReferenceHandling.ContainsKey(TrailerAttaVCard.MemberSchema.VCardFields))
				{
					if (ImportReferenceHandling[TrailerAttaVCard.MemberSchema.VCardFields] != null)
					{
						foreach (var embobj in VCardFields)
						{
							if (embobj != null)
								embobj.Protect(dataProtector);
						}
					}
				}
				else
				{
					if (ExportReferenceHandling.ContainsKey(TrailerAttaVCard.MemberSchema.VCardFields) && ExportReferenceHandling[TrailerAttaVCard.MemberSchema.VCardFields] != null)
					{
						foreach (var embobj in VCardFields)
						{
							if (embobj != null)
								embobj.Protect(dataProtector);
						}
					}
				}
			// No outer null check is needed for single objects, since the embedded object itself
			// is checked before use.
			if (ImportReferenceHandling.ContainsKey(TrailerAttaText.MemberSchema.QRCodeImage))
			{
				if (ImportReferenceHandling[TrailerAttaText.MemberSchema.QRCodeImage] != null)
				{
					var embedded_entity = QRCodeImage;
					if (embedded_entity != null)
    					embedded_entity.Protect(dataProtector);
				}
			}
			else
			{
				if (ExportReferenceHandling.ContainsKey(TrailerAttaText.MemberSchema.QRCodeImage) && ExportReferenceHandling[TrailerAttaText.MemberSchema.QRCodeImage] != null)
				{
				var embedded_entity = QRCodeImage;
				if (embedded_entity != null)
    				embedded_entity.Protect(dataProtector);
				}
			}
			// The else below belongs to the inner ContainsKey check, as with VCardFields.
			if (Jobs != null)
				if (ImportReferenceHandling.ContainsKey(global::TC.TrailerAtta.MemberSchema.Jobs))
				{
					if (ImportReferenceHandling[global::TC.TrailerAtta.MemberSchema.Jobs] != null)
					{
						foreach (var embobj in Jobs)
						{
							if (embobj != null)
								embobj.Protect(dataProtector);
						}
					}
				}
				else
				{
					if (ExportReferenceHandling.ContainsKey(global::TC.TrailerAtta.MemberSchema.Jobs) && ExportReferenceHandling[global::TC.TrailerAtta.MemberSchema.Jobs] != null)
					{
						foreach (var embobj in Jobs)
						{
							if (embobj != null)
								embobj.Protect(dataProtector);
						}
					}
				}
			// Category follows the same import-then-export choice as QRCodeImage.
			if (ImportReferenceHandling.ContainsKey(global::TC.TrailerAtta.MemberSchema.AttachmentCategory))
			{
				if (ImportReferenceHandling[global::TC.TrailerAtta.MemberSchema.AttachmentCategory] != null)
				{
					var embedded_entity = Category;
					if (embedded_entity != null)
    					embedded_entity.Protect(dataProtector);
				}
			}
			else
			{
				if (ExportReferenceHandling.ContainsKey(global::TC.TrailerAtta.MemberSchema.AttachmentCategory) && ExportReferenceHandling[global::TC.TrailerAtta.MemberSchema.AttachmentCategory] != null)
				{
				var embedded_entity = Category;
				if (embedded_entity != null)
    				embedded_entity.Protect(dataProtector);
				}
			}
			}

		/// <summary>
		/// Mirrors ProtectAutomatically member for member; the two pick the same objects only while
		/// the reference maps stay unchanged between the calls.
		/// </summary>
		protected override void UnprotectAutomatically(IDataProtector dataProtector)
			{
			// The else below binds to the inner ContainsKey check, so a null VCardFields skips
			// everything.
			if (VCardFields != null)
				if (ImportReferenceHandling.ContainsKey(TrailerAttaVCard.MemberSchema.VCardFields))
				{
					if (ImportReferenceHandling[TrailerAttaVCard.MemberSchema.VCardFields] != null)
					{
						foreach (var embobj in VCardFields)
						{
							if (embobj != null)
								embobj.Unprotect(dataProtector);
						}
					}
				}
				else
				{
					if (ExportReferenceHandling.ContainsKey(TrailerAttaVCard.MemberSchema.VCardFields) && ExportReferenceHandling[TrailerAttaVCard.MemberSchema.VCardFields] != null)
					{
						foreach (var embobj in VCardFields)
						{
							if (embobj != null)
								embobj.Unprotect(dataProtector);
						}
					}
				}
			if (ImportReferenceHandling.ContainsKey(TrailerAttaText.MemberSchema.QRCodeImage))
			{
				if (ImportReferenceHandling[TrailerAttaText.MemberSchema.QRCodeImage] != null)
				{
					var embedded_entity = QRCodeImage;
					if (embedded_entity != null)
    					embedded_entity.Unprotect(dataProtector);
				}
			}
			else
			{
				if (ExportReferenceHandling.ContainsKey(TrailerAttaText.MemberSchema.QRCodeImage) && ExportReferenceHandling[TrailerAttaText.MemberSchema.QRCodeImage] != null)
				{
				var embedded_entity = QRCodeImage;
				if (embedded_entity != null)
    				embedded_entity.Unprotect(dataProtector);
				}
			}
			// As above, a null Jobs list skips both the import and the export branch.
			if (Jobs != null)
				if (ImportReferenceHandling.ContainsKey(global::TC.TrailerAtta.MemberSchema.Jobs))
				{
					if (ImportReferenceHandling[global::TC.TrailerAtta.MemberSchema.Jobs] != null)
					{
						foreach (var embobj in Jobs)
						{
							if (embobj != null)
								embobj.Unprotect(dataProtector);
						}
					}
				}
				else
				{
					if (ExportReferenceHandling.ContainsKey(global::TC.TrailerAtta.MemberSchema.Jobs) && ExportReferenceHandling[global::TC.TrailerAtta.MemberSchema.Jobs] != null)
					{
						foreach (var embobj in Jobs)
						{
							if (embobj != null)
								embobj.Unprotect(dataProtector);
						}
					}
				}
			if (ImportReferenceHandling.ContainsKey(global::TC.TrailerAtta.MemberSchema.AttachmentCategory))
			{
				if (ImportReferenceHandling[global::TC.TrailerAtta.MemberSchema.AttachmentCategory] != null)
				{
					var embedded_entity = Category;
					if (embedded_entity != null)
    					embedded_entity.Unprotect(dataProtector);
				}
			}
			else
			{
				if (ExportReferenceHandling.ContainsKey(global::TC.TrailerAtta.MemberSchema.AttachmentCategory) && ExportReferenceHandling[global::TC.TrailerAtta.MemberSchema.AttachmentCategory] != null)
				{
				var embedded_entity = Category;
				if (embedded_entity != null)
    				embedded_entity.Unprotect(dataProtector);
				}
			}
			}
		
		/// <summary>
		/// Reference form used where an attachment is linked rather than embedded; its fill adds
		/// the entity's DisplayName on top of the base fill.
		/// </summary>
		public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
			{
			[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Long? Priority;
			protected override void FillAutomatically(SellenorDBEntity e)
				{
				// This is a direct cast, so a fill from any other entity type throws.
				var entity = (global::TC.TrailerAtta)e;
				base.FillAutomatically(entity);
										DisplayName = entity.DisplayName;
				}
			}
		}
	}

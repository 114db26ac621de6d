/*
 * Converts an image entity to a JSON object and back. FillAutomatically copies each scalar field
 * from the entity unless that field's Gemini2Poco flag is set; it copies Data and Size only when
 * the entity is an ImageBinary. ExportToGeminiObject writes non-null values back unless the
 * matching Poco2Gemini flag is set. The Notifications link depends on the reference-handling maps.
 * A null entry sends it as reference objects in Notifications_Ref, and a non-null entry sends full
 * embedded NotificationTpl objects in Notifications. Only embedded notifications are passed to the
 * data protector.
 */
using System;
using System.Collections.Generic;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini;
using MelvoRa.Cymerel.Util;
using Newtonsoft.Json;

namespace Clerk.Poco
{
    public class Image: SellenorDBEntityClerk
    {
		
		/// <summary>
		/// Filled and exported only when the entity is an ImageBinary; for other images it stays as
		/// it was and is left out of the JSON while null.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public byte[] Data;
		
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? Size;
		
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string DisplayName;
		
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Reference;
		
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Comment;
		
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string AttachmentName;
		
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? ImageFormat;
		
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? UseDimensions;
		
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? Height;
		
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? Width;
		
		/// <summary>
		/// Holds full notification objects, filled only when the handling entry for Notifications
		/// is non-null; FillAutomatically fills either this list or Notifications_Ref, never both.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<NotificationTpl> Notifications;
		
		/// <summary>
		/// Holds lightweight references, filled only when the handling entry for Notifications is
		/// null.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<NotificationTpl.ReferenceObject> Notifications_Ref;
		
		/// <summary>
		/// Chains to the parameterless constructor so the default Notifications handling entry
		/// exists before Fill runs.
		/// </summary>
		public Image(Clerk.Image img, bool noid) : this()
		{
			Fill(img, noid);
		}
			
        public Image()
        {
            // A null entry selects reference mode, so FillAutomatically builds Notifications_Ref
            // instead of embedded copies. Without this key, Notifications would be skipped on
            // import entirely, because FillAutomatically first checks ContainsKey.
            ImportReferenceHandling[Clerk.Image.MemberSchema.Notifications] = null;
        }

        /// <summary>
        /// The only rule is the DisplayName check. On failure it returns false with msg naming the
        /// schema, and otherwise true with msg null; a DisplayName of only spaces fails.
        /// </summary>
        public override bool CanCreate(out string msg)
        {
            //--- ignore base.CanCreate

            //--- for images DisplayName should never be empty
            if (string.IsNullOrWhiteSpace(DisplayName))
            {
                msg = "Cannot create object of schema "+_SchemaName+". Missing DisplayName.";
                return false;
            }

            msg = null;
            return true;
        }

        /// <summary>
        /// Joins the upper-cased class key, an underscore and a unique string; for a class key
        /// "image" the result starts with "IMAGE_".
        /// </summary>
        public static string CreateReference(SellenorRFLSchema schema)
        {
            return schema.ClassKey.Value.ToUpperInvariant() + "_" + StringTools.CreateUniqueString();
        }

        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            // The cast throws InvalidCastException if e is not a Clerk.Image; the base fill then
            // runs before any image-specific member is set.
            Clerk.Image entity = (Clerk.Image) e;
            base.FillAutomatically(entity, noid);

            // Only the binary subtype carries Data and Size; for any other image these two fields
            // keep their current values.
            ImageBinary entityBinary = entity as ImageBinary;
            if (entityBinary != null)
            {
                if (!this.Data_Gemini2Poco_Ignore)
                    this.Data = entityBinary.Data;
                if (!this.Size_Gemini2Poco_Ignore)
                    this.Size = entityBinary.Size;
		        }
            // Each field is copied unless its ignore flag is set, so a subclass can set a flag, or
            // call DeactivateAllGemini2Poco, to keep its own value for that field.
            if (!DisplayName_Gemini2Poco_Ignore)
                this.DisplayName = entity.DisplayName;
            if (!this.Reference_Gemini2Poco_Ignore)
                this.Reference = entity.Reference;
            if (!this.Comment_Gemini2Poco_Ignore)
                this.Comment = entity.Comment;
            if (!this.AttachmentName_Gemini2Poco_Ignore)
                this.AttachmentName = entity.AttachmentName;
            if (!this.ImageFormat_Gemini2Poco_Ignore)
                this.ImageFormat = entity.ImageFormat;
            if (!this.UseDimensions_Gemini2Poco_Ignore)
                this.UseDimensions = entity.UseDimensions;
            if (!this.Height_Gemini2Poco_Ignore)
                this.Height = entity.Height;
            if (!this.Width_Gemini2Poco_Ignore)
                this.Width = entity.Width;

            // With no handling entry for Notifications nothing is imported for them. With an empty
            // collection both lists stay null and the JSON omits them.
            if (ImportReferenceHandling.ContainsKey(Clerk.Image.MemberSchema.Notifications))
            {
                SellenorDBCollection<Clerk.NotificationTpl> coll = entity.Notifications;
                if (coll.Count > 0)
                {
                    var info = ImportReferenceHandling[Clerk.Image.MemberSchema.Notifications];
                    // Reference mode: each notification becomes a ReferenceObject filled from the
                    // entity.
                    if (info == null)
                    {
                        Notifications_Ref = new List<NotificationTpl.ReferenceObject>();
                        foreach (Clerk.NotificationTpl obj in coll)
                        {
                            NotificationTpl.ReferenceObject r = new NotificationTpl.ReferenceObject();
                            r.Fill(obj);
                            Notifications_Ref.Add(r);
                        }
                    }
                    else
                    {
                        // Embedded mode: each notification is filled as a full object, with noid
                        // and the handling info passed on to FillEmbedded.
                        Notifications = new List<NotificationTpl>();
                        foreach (Clerk.NotificationTpl obj in coll)
                        {
                            NotificationTpl e1 = new NotificationTpl();
                            e1.FillEmbedded(obj, noid, info);
                            Notifications.Add(e1);
                        }
                    }
                }
            }
		    }
        
		    /// <summary>
		    /// Protects only embedded notifications; reference lists are never touched. The import
		    /// map decides when it has a Notifications key, and the export map is checked only when
		    /// it has none. In either map a null entry means reference mode, so nothing is done.
		    /// Null list items are skipped.
		    /// </summary>
		    protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            if (Notifications != null)
            {
                if (ImportReferenceHandling.ContainsKey(Clerk.Image.MemberSchema.Notifications))
                {
                    if (ImportReferenceHandling[Clerk.Image.MemberSchema.Notifications] != null)
                        foreach (var obj in Notifications)
                        {
                            if (obj != null) obj.Protect(dataProtector);
                        }
                }
                else
                {
                    if (ExportReferenceHandling.ContainsKey(Clerk.Image.MemberSchema.Notifications) && ExportReferenceHandling[Clerk.Image.MemberSchema.Notifications] != null)
                        foreach (var obj in Notifications)
                        {
                            if (obj != null) obj.Protect(dataProtector);
                        }
                }
            }
        }

        /// <summary>
        /// Uses the same mode checks as ProtectAutomatically, so the two must be changed together
        /// or embedded notifications could be protected without being unprotected.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            if (Notifications != null)
            {
                if (ImportReferenceHandling.ContainsKey(Clerk.Image.MemberSchema.Notifications))
                {
                    if (ImportReferenceHandling[Clerk.Image.MemberSchema.Notifications] != null)
                        foreach (var obj in Notifications)
                        {
                            if (obj != null) obj.Unprotect(dataProtector);
                        }
                }
                else
                {
                    if (ExportReferenceHandling.ContainsKey(Clerk.Image.MemberSchema.Notifications) && ExportReferenceHandling[Clerk.Image.MemberSchema.Notifications] != null)
                        foreach (var obj in Notifications)
                        {
                            if (obj != null) obj.Unprotect(dataProtector);
                        }
                }
            }
        }		

		/// <summary>
		/// Gemini2Poco flags stop FillAutomatically from overwriting the matching field; they are
		/// never serialized.
		/// </summary>
		[JsonIgnore]
		protected  bool Data_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected  bool Size_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected  bool DisplayName_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected  bool Reference_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected  bool Comment_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected  bool AttachmentName_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected  bool ImageFormat_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected  bool UseDimensions_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected  bool Height_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected  bool Width_Gemini2Poco_Ignore { get; set; }
		
		/// <summary>
		/// Sets every Gemini2Poco flag, so FillAutomatically copies no image scalar fields. The
		/// base fill and Notifications, which follow the handling map, are not affected.
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
			Data_Gemini2Poco_Ignore = true;
			Size_Gemini2Poco_Ignore = true;
			DisplayName_Gemini2Poco_Ignore = true;
			Reference_Gemini2Poco_Ignore = true;
			Comment_Gemini2Poco_Ignore = true;
			AttachmentName_Gemini2Poco_Ignore = true;
			ImageFormat_Gemini2Poco_Ignore = true;
			UseDimensions_Gemini2Poco_Ignore = true;
			Height_Gemini2Poco_Ignore = true;
			Width_Gemini2Poco_Ignore = true;
		}

		/// <summary>
		/// Poco2Gemini flags stop ExportToGeminiObject from writing the matching field to the
		/// entity; they are never serialized.
		/// </summary>
		[JsonIgnore]
		protected bool Data_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected bool Size_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected bool DisplayName_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected bool Reference_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected bool Comment_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected bool AttachmentName_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected bool ImageFormat_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected bool UseDimensions_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected bool Height_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected bool Width_Poco2Gemini_Ignore { get; set; }
		
		/// <summary>
		/// Sets every Poco2Gemini flag, so ExportToGeminiObject writes no image scalar fields. The
		/// base export and ExportReferencedObjects still run as before.
		/// </summary>
		protected void DeactivateAllPoco2Gemini()
		{
			Data_Poco2Gemini_Ignore = true;
			Size_Poco2Gemini_Ignore = true;
			DisplayName_Poco2Gemini_Ignore = true;
			Reference_Poco2Gemini_Ignore = true;
			Comment_Poco2Gemini_Ignore = true;
			AttachmentName_Poco2Gemini_Ignore = true;
			ImageFormat_Poco2Gemini_Ignore = true;
			UseDimensions_Poco2Gemini_Ignore = true;
			Height_Poco2Gemini_Ignore = true;
			Width_Poco2Gemini_Ignore = true;
		}
		
	    /// <summary>
	    /// Writes only non-null values, so a field that is null here, for example one left out of
	    /// incoming JSON, never clears the entity's value. The cast throws for non-image entities,
	    /// and Data and Size reach only an ImageBinary.
	    /// </summary>
	    public override void ExportToGeminiObject(SellenorDBEntity entity)
		{
            Clerk.Image e = (Clerk.Image)entity;
            base.ExportToGeminiObject(e);

            ImageBinary eBinary = e as ImageBinary;
            if (eBinary != null)
            {
                if (!Data_Poco2Gemini_Ignore && Data != null)
                    eBinary.Data = Data;
                // Nullable values are unwrapped before assignment; a Size of 2048 sets
                // eBinary.Size to 2048.
                if (!Size_Poco2Gemini_Ignore && Size != null)
                    eBinary.Size = Size.Value;
            }
            if (!DisplayName_Poco2Gemini_Ignore && DisplayName != null)
                e.DisplayName = DisplayName;
            if (!this.Reference_Poco2Gemini_Ignore && Reference != null)
               	 e.Reference = Reference;
            if (!this.Comment_Poco2Gemini_Ignore && Comment != null)
               	 e.Comment = Comment;
            if (!this.AttachmentName_Poco2Gemini_Ignore && AttachmentName != null)
               	 e.AttachmentName = AttachmentName;
            if (!this.ImageFormat_Poco2Gemini_Ignore && ImageFormat != null)
               	 e.ImageFormat = ImageFormat.Value;
            if (!this.UseDimensions_Poco2Gemini_Ignore && UseDimensions != null)
               	 e.UseDimensions = UseDimensions.Value;
            if (!this.Height_Poco2Gemini_Ignore && Height != null)
               	 e.Height = Height.Value;
            if (!this.Width_Poco2Gemini_Ignore && Width != null)
               	 e.Width = Width.Value;
		}
		
        /// <summary>
        /// Notifications are exported only when the export map has an entry, and its value picks
        /// embedded objects or references, as on the import side. In each mode the change log is
        /// recorded before the objects or references are set on the entity.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
      	{
            Clerk.Image e = (Clerk.Image)entity;
            base.ExportReferencedObjects(ctx, e);

            if (ExportReferenceHandling.ContainsKey(Clerk.Image.MemberSchema.Notifications))
            {
            var info = ExportReferenceHandling[Clerk.Image.MemberSchema.Notifications];
                if ( info != null)
                {
                    if (Notifications != null)
                    {
                        // LogAsReference from the handling info controls how the change-log entry
                        // is recorded, and IsCreating(e) together with info goes to
                        // SetMultiObject.
                        Services.SetChangeLogObject<Image, NotificationTpl>(this, Clerk.Image.MemberSchema.Notifications, Notifications, info.LogAsReference);
                        Services.SetMultiObject<NotificationTpl, Clerk.NotificationTpl>(ctx, Notifications, e, Clerk.Image.MemberSchema.Notifications, this.IsCreating(e), info);
                    }
                }
                else
                {
                    // Reference mode: when Notifications_Ref is null nothing is called, so this
                    // method leaves the entity's notifications unchanged.
                    if (Notifications_Ref != null)
                    {
                        Services.SetChangeLogReference<Image, NotificationTpl.ReferenceObject>(this, Clerk.Image.MemberSchema.Notifications, Notifications_Ref);
                        Services.SetMultiReference<NotificationTpl.ReferenceObject, Clerk.NotificationTpl>(ctx, Notifications_Ref, e, Clerk.Image.MemberSchema.Notifications);
                    }
                }
            }
		   }
        
        /// <summary>
        /// Lightweight form used in reference lists; it carries the base reference data plus
        /// DisplayName.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityClerk.ReferenceObject
        {
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                // The cast throws InvalidCastException for any entity that is not a Clerk.Image.
                Clerk.Image realEntity = (Clerk.Image)e;
				base.FillAutomatically(realEntity);
			    this.DisplayName = realEntity.DisplayName;
	       }
        }
    }
}

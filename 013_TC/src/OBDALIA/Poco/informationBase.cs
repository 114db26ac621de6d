using TC;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using System.Linq;
using Newtonsoft.Json;
using pdb = MelvoRa.Gemini;

namespace OBDALIA.Poco
{
    using TC.Poco;
	/// <summary>
	/// POCO class for storing a Information Base to db
	/// </summary>
	public class InformationBase : SellenorDBEntityTC
	{
		/// <summary>
		/// Embedded job for replacing URLs
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public JobBase JobReplaceURL;

		/// <summary>
		/// Reference to the job for replacing URLs
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public JobBase.ReferenceObject JobReplaceURL_Ref;

		/// <summary>
		/// Embedded job for replacing attachments
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public JobBase JobReplaceAttachment;

		/// <summary>
		/// Reference to the job for replacing attachments
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public JobBase.ReferenceObject JobReplaceAttachment_Ref;

		/// <summary>
		/// Plain text content
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string PlainText;

		/// <summary>
		/// HTML text content
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string HtmlText;

		/// <summary>
		/// Display name
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string DisplayName;

		/// <summary>
		/// Comment
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Comment;

		/// <summary>
		/// HTML type
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? HtmlType;

		/// <summary>
		/// Overridden standard checks for object creation
		/// </summary>
		/// <returns>True, if the object can be created</returns>
		public override bool CanCreate(out string msg)
		{
			// Creation is always allowed, and msg stays null, so callers get no reason text.
			msg = null;
			return true;
		}

		/// <summary>
		/// Copying all values from the DatabaseEntity to this instance.
		/// </summary>
		/// <param name="e"></param>
        /// <param name="noid"></param>
        protected override void FillAutomatically(pdb.SellenorDBEntity e, bool noid)
		{
			// The cast throws InvalidCastException for an entity that is not a
			// TC.InformationBase. Base fields are filled first.
			var t = (TC.InformationBase)e;
			base.FillAutomatically(t, noid);

			// Job links exist only on the BridgeReplaceText subtype. For any other InformationBase
			// the four job fields stay null and are omitted from JSON.
			TC.BridgeReplaceText tt = t as TC.BridgeReplaceText;
            if (tt != null)
            {
				// If the key is absent, the member is skipped. A null value reads a reference, and
				// an ImportInfo embeds the job with those settings. A null job on the entity
				// leaves both fields null.
				if (ImportReferenceHandling.ContainsKey(TC.BridgeReplaceText.MemberSchema.JobReplaceURL))
				{
					if (tt.JobReplaceURL != null)
					{
						var rsi = ImportReferenceHandling[TC.BridgeReplaceText.MemberSchema.JobReplaceURL];
						if (rsi == null)
						{
							JobReplaceURL_Ref = new JobBase.ReferenceObject();
							JobReplaceURL_Ref.Fill(tt.JobReplaceURL);
						}
						else
						{
							JobReplaceURL = new JobBase();
							JobReplaceURL.FillEmbedded(tt.JobReplaceURL, noid, rsi);
						}
					}
				}
				if (ImportReferenceHandling.ContainsKey(TC.BridgeReplaceText.MemberSchema.JobReplaceAttachment))
				{
					if (tt.JobReplaceAttachment != null)
					{
						var rsi = ImportReferenceHandling[TC.BridgeReplaceText.MemberSchema.JobReplaceAttachment];
						if (rsi == null)
						{
							JobReplaceAttachment_Ref = new JobBase.ReferenceObject();
							JobReplaceAttachment_Ref.Fill(tt.JobReplaceAttachment);
						}
						else
						{
							JobReplaceAttachment = new JobBase();
							JobReplaceAttachment.FillEmbedded(tt.JobReplaceAttachment, noid, rsi);
						}
					}
				}
			}
            // Scalar fields are copied after the job links. Each one is skipped while its
            // _Gemini2Poco_Ignore flag is set, which keeps whatever value the field already holds.
            if (!PlainText_Gemini2Poco_Ignore)
            	PlainText = t.PlainText;
            if (!HtmlText_Gemini2Poco_Ignore)
            	HtmlText = t.HtmlText;
            if (!DisplayName_Gemini2Poco_Ignore)
            	DisplayName = t.DisplayName;
            if (!Comment_Gemini2Poco_Ignore)
            	Comment = t.Comment;
            if (!HtmlType_Gemini2Poco_Ignore)
            	HtmlType = t.HtmlType;
		}
		/// <summary>
		/// Protect all protectable references automatically, where export is configured
        /// </summary>
        /// <param name="dataProtector"></param>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
		{
			// The BridgeReplaceText keys are checked for every instance. For other subtypes the
			// job fields are null, so the ?. calls do nothing. A key present in the import map
			// with a null value suppresses protection even if the export map would embed; the
			// export map decides only when the key is absent from the import map.
			if (ImportReferenceHandling.ContainsKey(TC.BridgeReplaceText.MemberSchema.JobReplaceURL))
			{
				if (ImportReferenceHandling[TC.BridgeReplaceText.MemberSchema.JobReplaceURL] != null)
				{
					JobReplaceURL?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.BridgeReplaceText.MemberSchema.JobReplaceURL) && ExportReferenceHandling[TC.BridgeReplaceText.MemberSchema.JobReplaceURL] != null)
			{
				JobReplaceURL?.Protect(dataProtector);
			}
			if (ImportReferenceHandling.ContainsKey(TC.BridgeReplaceText.MemberSchema.JobReplaceAttachment))
			{
				if (ImportReferenceHandling[TC.BridgeReplaceText.MemberSchema.JobReplaceAttachment] != null)
				{
					JobReplaceAttachment?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.BridgeReplaceText.MemberSchema.JobReplaceAttachment) && ExportReferenceHandling[TC.BridgeReplaceText.MemberSchema.JobReplaceAttachment] != null)
			{
				JobReplaceAttachment?.Protect(dataProtector);
			}
		}

		/// <summary>
		/// Unprotect all protectable references automatically, where export is configured
        /// </summary>
        /// <param name="dataProtector"></param>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{
			// This must take the same branches as ProtectAutomatically, so that every job
			// unprotected here is one that was protected there.
			if (ImportReferenceHandling.ContainsKey(TC.BridgeReplaceText.MemberSchema.JobReplaceURL))
			{
				if (ImportReferenceHandling[TC.BridgeReplaceText.MemberSchema.JobReplaceURL] != null)
				{
					JobReplaceURL?.Unprotect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.BridgeReplaceText.MemberSchema.JobReplaceURL) && ExportReferenceHandling[TC.BridgeReplaceText.MemberSchema.JobReplaceURL] != null)
			{
				JobReplaceURL?.Unprotect(dataProtector);
			}
			if (ImportReferenceHandling.ContainsKey(TC.BridgeReplaceText.MemberSchema.JobReplaceAttachment))
			{
				if (ImportReferenceHandling[TC.BridgeReplaceText.MemberSchema.JobReplaceAttachment] != null)
				{
					JobReplaceAttachment?.Unprotect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.BridgeReplaceText.MemberSchema.JobReplaceAttachment) && ExportReferenceHandling[TC.BridgeReplaceText.MemberSchema.JobReplaceAttachment] != null)
			{
				JobReplaceAttachment?.Unprotect(dataProtector);
			}
		}

		/// <summary>
		/// Set if PlainText is being ignored when GEMINI -&gt; POCO.
		/// If true, this member would be ignored when importing from Gemini to POCO
		/// </summary>
		[JsonIgnore]
		protected bool PlainText_Gemini2Poco_Ignore { get; set; }
		/// <summary>
		/// Set if HtmlText is being ignored when GEMINI -&gt; POCO.
		/// If true, this member would be ignored when importing from Gemini to POCO
		/// </summary>
		[JsonIgnore]
		protected bool HtmlText_Gemini2Poco_Ignore { get; set; }
		/// <summary>
		/// Set if DisplayName is being ignored when GEMINI -&gt; POCO.
		/// If true, this member would be ignored when importing from Gemini to POCO
		/// </summary>
		[JsonIgnore]
		protected bool DisplayName_Gemini2Poco_Ignore { get; set; }
		/// <summary>
		/// Set if Comment is being ignored when GEMINI -&gt; POCO.
		/// If true, this member would be ignored when importing from Gemini to POCO
		/// </summary>
		[JsonIgnore]
		protected bool Comment_Gemini2Poco_Ignore { get; set; }
		/// <summary>
		/// Set if HtmlType is being ignored when GEMINI -&gt; POCO.
		/// If true, this member would be ignored when importing from Gemini to POCO
		/// </summary>
		[JsonIgnore]
		protected bool HtmlType_Gemini2Poco_Ignore { get; set; }

		/// <summary>
		/// *ALL* Fields and Lists, including overriden ones, are disabled.
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
            // Only scalar fields have ignore flags. The job links are governed solely through
            // ImportReferenceHandling.
            PlainText_Gemini2Poco_Ignore = true;
            HtmlText_Gemini2Poco_Ignore = true;
            DisplayName_Gemini2Poco_Ignore = true;
            Comment_Gemini2Poco_Ignore = true;
            HtmlType_Gemini2Poco_Ignore = true;
		}

		/// <summary>
		/// Set if PlainText is being ignored when POCO -&gt; GEMINI
		/// If true, this member would be ignored when exporting from POCO to Gemini
		/// </summary>
		[JsonIgnore]
		protected bool PlainText_Poco2Gemini_Ignore { get; set; }
		/// <summary>
		/// Set if HtmlText is being ignored when POCO -&gt; GEMINI
		/// If true, this member would be ignored when exporting from POCO to Gemini
		/// </summary>
		[JsonIgnore]
		protected bool HtmlText_Poco2Gemini_Ignore { get; set; }
		/// <summary>
		/// Set if DisplayName is being ignored when POCO -&gt; GEMINI
		/// If true, this member would be ignored when exporting from POCO to Gemini
		/// </summary>
		[JsonIgnore]
		protected bool DisplayName_Poco2Gemini_Ignore { get; set; }
		/// <summary>
		/// Set if Comment is being ignored when POCO -&gt; GEMINI
		/// If true, this member would be ignored when exporting from POCO to Gemini
		/// </summary>
		[JsonIgnore]
		protected bool Comment_Poco2Gemini_Ignore { get; set; }
		/// <summary>
		/// Set if HtmlType is being ignored when POCO -&gt; GEMINI
		/// If true, this member would be ignored when exporting from POCO -&gt; Gemini
		/// </summary>
		[JsonIgnore]
		protected bool HtmlType_Poco2Gemini_Ignore { get; set; }

		/// <summary>
		/// *ALL* Fields and Lists, including overriden ones, are disabled.
		/// </summary>
		protected void DeactivateAllPoco2Gemini()
		{
            // Job exports are governed through ExportReferenceHandling, not by these flags.
            PlainText_Poco2Gemini_Ignore = true;
            HtmlText_Poco2Gemini_Ignore = true;
            DisplayName_Poco2Gemini_Ignore = true;
            Comment_Poco2Gemini_Ignore = true;
            HtmlType_Poco2Gemini_Ignore = true;
		}

		/// <summary>
		/// Copying all value from this instance to the given Gemini DatabaseObject.
		/// </summary>
		/// <param name="entity">The target instance</param>	
		public override void ExportToGeminiObject(pdb.SellenorDBEntity entity)
		{
			var pDBobject = (TC.InformationBase)entity;
			base.ExportToGeminiObject(pDBobject);

            // A null field never overwrites the target, so a value cannot be cleared by sending
            // null.
            if (!this.PlainText_Poco2Gemini_Ignore && this.PlainText != null)
            	pDBobject.PlainText = this.PlainText;
            if (!this.HtmlText_Poco2Gemini_Ignore && this.HtmlText != null)
            	pDBobject.HtmlText = this.HtmlText;
            if (!this.DisplayName_Poco2Gemini_Ignore && this.DisplayName != null)
            	pDBobject.DisplayName = this.DisplayName;
            if (!this.Comment_Poco2Gemini_Ignore && this.Comment != null)
            	pDBobject.Comment = this.Comment;
            // Value is read only after the null check, so it cannot throw here.
            if (!this.HtmlType_Poco2Gemini_Ignore && this.HtmlType != null)
            	pDBobject.HtmlType = this.HtmlType.Value;
		}

		/// <summary>
		/// Exports all referenced objects, which should be part of a cascade together with this one, 
		/// represented by an instance of POCO Class.
		/// </summary>
		/// <param name="ctx">DataBase Context for operation</param>
        /// <param name="entity">The target GEMINI entity referencing this POCO instance.</param>	
		public override void ExportReferencedObjects(pdb.SellenorDBContext ctx, pdb.SellenorDBEntity entity)
		{
			var pDBobject = (TC.InformationBase)entity;
			base.ExportReferencedObjects(ctx, pDBobject);

			// Only a BridgeReplaceText target receives job links. Other entities skip this block
			// even if the job fields are set.
			if (pDBobject is TC.BridgeReplaceText tt)
			{
				if (ExportReferenceHandling.ContainsKey(TC.BridgeReplaceText.MemberSchema.JobReplaceURL))
				{
					var ri = ExportReferenceHandling[TC.BridgeReplaceText.MemberSchema.JobReplaceURL];
					// A null ExportInfo links an existing job through JobReplaceURL_Ref, and a
					// non-null one writes the embedded JobReplaceURL with its settings. The change
					// log entry is recorded before the link. If the field for the chosen mode is
					// null, nothing is written.
					if (ri == null)
					{
						if (JobReplaceURL_Ref != null)
						{
							Services.SetChangeLogReference<InformationBase, JobBase.ReferenceObject>(this, BridgeReplaceText.MemberSchema.JobReplaceURL, JobReplaceURL_Ref);
							Services.SetSingleReference<JobBase.ReferenceObject, TC.JobBridgeGenericEP>(ctx, this.JobReplaceURL_Ref, tt, TC.BridgeReplaceText.MemberSchema.JobReplaceURL);
						}
					}
					else
					{
						if (JobReplaceURL != null)
						{
							Services.SetChangeLogObject<InformationBase, JobBase>(this, BridgeReplaceText.MemberSchema.JobReplaceURL, JobReplaceURL, ri.LogAsReference);
							Services.SetSingleObject<JobBase, TC.JobBridgeGenericEP>(ctx, this.JobReplaceURL, tt, TC.BridgeReplaceText.MemberSchema.JobReplaceURL, this.IsCreating(tt), ri);
						}
					}
				}
				// The same rules apply as for JobReplaceURL, and both jobs use JobBridgeGenericEP
				// as the target type.
				if (ExportReferenceHandling.ContainsKey(TC.BridgeReplaceText.MemberSchema.JobReplaceAttachment))
				{
					var ri = ExportReferenceHandling[TC.BridgeReplaceText.MemberSchema.JobReplaceAttachment];
					if (ri == null)
					{
						if (JobReplaceAttachment_Ref != null)
						{
							Services.SetChangeLogReference<InformationBase, JobBase.ReferenceObject>(this, BridgeReplaceText.MemberSchema.JobReplaceAttachment, JobReplaceAttachment_Ref);
							Services.SetSingleReference<JobBase.ReferenceObject, TC.JobBridgeGenericEP>(ctx, this.JobReplaceAttachment_Ref, tt, TC.BridgeReplaceText.MemberSchema.JobReplaceAttachment);
						}
					}
					else
					{
						if (JobReplaceAttachment != null)
						{
							Services.SetChangeLogObject<InformationBase, JobBase>(this, BridgeReplaceText.MemberSchema.JobReplaceAttachment, JobReplaceAttachment, ri.LogAsReference);
							Services.SetSingleObject<JobBase, TC.JobBridgeGenericEP>(ctx, this.JobReplaceAttachment, tt, TC.BridgeReplaceText.MemberSchema.JobReplaceAttachment, this.IsCreating(tt), ri);
						}
					}
				}
			}
		}
		/// <summary>
		/// Class for referencing a InformationBase object.
		/// </summary>
		public new class ReferenceObject : SellenorDBEntityTC.ReferenceObject
		{
			/// <summary>
			/// Fill all information, independently of any settings, ignoring any display names.
			/// </summary>
			/// <param name="e"></param>
			protected override void FillAutomatically(pdb.SellenorDBEntity e)
			{
				var t = (TC.InformationBase)e;
				base.FillAutomatically(t);

				// DisplayName is copied unconditionally; the outer class's ignore flags do not
				// apply here.
				this.DisplayName = t.DisplayName;
			}
		}
	}
}

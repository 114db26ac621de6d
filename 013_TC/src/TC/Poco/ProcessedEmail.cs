/*
 * Maps a stored TC.ProcessedEmail entity into a JSON-serializable object and writes it back again.
 * FillAutomatically copies each scalar unless its Gemini2Poco ignore flag is set, and FillManually
 * turns the stored recipients string into the Recipients list. ExportToGeminiObject writes scalars
 * back unless their Poco2Gemini flag is set or the value is null. The child details follow the
 * ImportReferenceHandling and ExportReferenceHandling tables. A Details key with a null entry
 * carries the children as reference objects in Details_Ref, while a non-null entry carries them as
 * full ProcessedEmailDetails objects in Details.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using TC;

namespace TC.Poco
{
    public class ProcessedEmail : SellenorDBEntityTC
    {
        #region Data
        /// <summary>
        /// FillManually sets this from the entity's recipients string, and only when that string
        /// has non-whitespace content. ExportToGeminiObject never reads it, so editing this list
        /// does not change the stored recipients.
        /// </summary>
        public List<string> Recipients;

		#region Number

		/// <summary>
		/// When one of the *_Gemini2Poco_Ignore flags is true, FillAutomatically skips the matching
		/// field and leaves it at its current value, which is null on a freshly constructed object.
		/// </summary>
		[JsonIgnore]
		protected bool Number_Gemini2Poco_Ignore { get; set; }

		/// <summary>
		/// NullValueHandling.Ignore on the data fields leaves null members out of the JSON, so a
		/// field that was skipped on import does not appear in the output at all.
		/// </summary>
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public long? Number;

		#endregion

		#region MessageId

		[JsonIgnore]
		protected bool MessageId_Gemini2Poco_Ignore { get; set; }

		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public string MessageId;

		#endregion

		#region Subject

		[JsonIgnore]
		protected bool Subject_Gemini2Poco_Ignore { get; set; }

		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public string Subject;

		#endregion

		#region Sender

		[JsonIgnore]
		protected bool Sender_Gemini2Poco_Ignore { get; set; }

		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public string Sender;

		#endregion

		#region RecipientList

		[JsonIgnore]
		protected bool RecipientList_Gemini2Poco_Ignore { get; set; }

		/// <summary>
		/// Holds the raw recipients string from the entity's Recipients member. Because the
		/// constructor sets its import flag, it stays null after a default fill and reaches the
		/// entity only if a caller assigns it before export.
		/// </summary>
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public string RecipientList;

		#endregion

		#region SplitCount

		[JsonIgnore]
		protected bool SplitCount_Gemini2Poco_Ignore { get; set; }

		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public long? SplitCount;

		#endregion

		#region Size

		[JsonIgnore]
		protected bool Size_Gemini2Poco_Ignore { get; set; }

		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public long? Size;

		#endregion

		#region StartTime

		[JsonIgnore]
		protected bool StartTime_Gemini2Poco_Ignore { get; set; }

		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public DateTime? StartTime;

		#endregion

		#region ProcessingDone

		[JsonIgnore]
		protected bool ProcessingDone_Gemini2Poco_Ignore { get; set; }

		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public bool? ProcessingDone;

		#endregion

		#region ReferenceId

		[JsonIgnore]
		protected bool ReferenceId_Gemini2Poco_Ignore { get; set; }

		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public string ReferenceId;

		#endregion

		#region EndTime

		[JsonIgnore]
		protected bool EndTime_Gemini2Poco_Ignore { get; set; }

		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public DateTime? EndTime;

		#endregion

		#region Duration

		[JsonIgnore]
		protected bool Duration_Gemini2Poco_Ignore { get; set; }

		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public string Duration;

		#endregion

		#region Details

		/// <summary>
		/// Filled by FillAutomatically when the Details import entry is a non-null ImportInfo, with
		/// one fully filled child object per stored detail.
		/// </summary>
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public List<ProcessedEmailDetails> Details;

		#endregion

		#region Details_Ref

		/// <summary>
		/// Filled instead of Details when the Details import entry is null.
		/// </summary>
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public List<ProcessedEmailDetails.ReferenceObject> Details_Ref;

		#endregion

		#endregion

		public ProcessedEmail() : base()
		{
			// Keeps the raw recipients string out of default imports, because FillManually exposes
			// the recipients as a list.
			RecipientList_Gemini2Poco_Ignore = true;
			// A non-null ImportInfo makes FillAutomatically embed full child objects. Replacing it
			// with null switches the import to Details_Ref, and removing the key stops the
			// children from being imported at all.
			ImportReferenceHandling[TC.ProcessedEmail.MemberSchema.Details] = new MelvoRa.Gemini.Poco.ImportInfo();
		}
		
                /// <summary>
                /// Calls the base first, then converts the entity's recipients string with
                /// MakeList. A null, empty or whitespace string leaves Recipients untouched.
                /// </summary>
                protected override void FillManually(SellenorDBEntity e, bool noid)
                {
                    TC.ProcessedEmail _Entity = (TC.ProcessedEmail)e;
                    base.FillManually(e, noid);
                    if (!string.IsNullOrWhiteSpace(_Entity.Recipients))
                    {
                        this.Recipients = _Entity.Recipients.MakeList();
                    }
                }
                        /// <summary>
                        /// Copies each scalar whose flag is clear, converting dates and durations
                        /// through the base helpers, and then loads Details according to the
                        /// handling table. For example, with the default flags a stored Number of
                        /// 42 becomes Number = 42, while RecipientList stays null.
                        /// </summary>
                        protected override void FillAutomatically(SellenorDBEntity e, bool noid) {
			TC.ProcessedEmail _Entity = (TC.ProcessedEmail)e;
			base.FillAutomatically(_Entity, noid);
			if (!this.Number_Gemini2Poco_Ignore) this.Number = ((long?)_Entity.Number);
			if (!this.MessageId_Gemini2Poco_Ignore) this.MessageId = _Entity.MessageId;
			if (!this.Subject_Gemini2Poco_Ignore) this.Subject = _Entity.Subject;
			if (!this.Sender_Gemini2Poco_Ignore) this.Sender = _Entity.Sender;
			if (!this.RecipientList_Gemini2Poco_Ignore) this.RecipientList = _Entity.Recipients;
			if (!this.SplitCount_Gemini2Poco_Ignore) this.SplitCount = ((long?)_Entity.SplitCount);
			if (!this.Size_Gemini2Poco_Ignore) this.Size = ((long?)_Entity.Size);
			if (!this.StartTime_Gemini2Poco_Ignore) this.StartTime = ((DateTime?)ConvertSellenorDateTime(_Entity.StartTime));
			if (!this.ProcessingDone_Gemini2Poco_Ignore) this.ProcessingDone = ((bool?)_Entity.ProcessingDone);
			if (!this.ReferenceId_Gemini2Poco_Ignore) this.ReferenceId = _Entity.ReferenceId;
			if (!this.EndTime_Gemini2Poco_Ignore) this.EndTime = ((DateTime?)ConvertSellenorDateTime(_Entity.EndTime));
			if (!this.Duration_Gemini2Poco_Ignore) this.Duration = ConvertSellenorDuration(_Entity.Duration);

#region Details

			// Without a Details key, neither Details nor Details_Ref is assigned.
			if (this.ImportReferenceHandling.ContainsKey(TC.ProcessedEmail.MemberSchema.Details))
			{
				SellenorDBCollection<TC.ProcessedEmailDetails> subEntities = _Entity.Details;
				// An entity with zero children also leaves both lists null rather than empty.
				if (subEntities.Count != 0)
				{
					MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.ProcessedEmail.MemberSchema.Details];
					// A null entry means import by reference: each child becomes a ReferenceObject
					// filled from its entity.
					if (importInfo == null)
					{
						this.Details_Ref = new List<ProcessedEmailDetails.ReferenceObject>();
						foreach (TC.ProcessedEmailDetails subEntity in subEntities)
						{
							ProcessedEmailDetails.ReferenceObject reference = new ProcessedEmailDetails.ReferenceObject();
							reference.Fill(subEntity);
							this.Details_Ref.Add(reference);
						}
					}
					else
					{
						// A non-null entry embeds each child, passing noid and the ImportInfo down
						// to that child's FillEmbedded.
						this.Details = new List<ProcessedEmailDetails>();
						foreach (TC.ProcessedEmailDetails subEntity in subEntities)
						{
							ProcessedEmailDetails item = new ProcessedEmailDetails();
							item.FillEmbedded(subEntity, noid, importInfo);
							this.Details.Add(item);
						}
					}
				}
			}

#endregion

		}

		/// <summary>
		/// Runs the protector over embedded Details children only, so Details_Ref is left alone.
		/// The import table is checked first, and the export table matters only when there is no
		/// import key. In either table a null entry protects nothing, and null list items are
		/// skipped.
		/// </summary>
		protected override void ProtectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
		{

#region Details

			if (Details != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(TC.ProcessedEmail.MemberSchema.Details))
				{
					MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.ProcessedEmail.MemberSchema.Details];
					if (importInfo == null)
					{
					}
					else
					{
						foreach (ProcessedEmailDetails item in Details)
						{
							if (item == null)
							{
								continue;
							}
							item.Protect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(TC.ProcessedEmail.MemberSchema.Details))
				{
					MelvoRa.Gemini.Poco.ExportInfo exportInfo = this.ExportReferenceHandling[TC.ProcessedEmail.MemberSchema.Details];
					if (exportInfo == null)
					{
					}
					else
					{
						foreach (ProcessedEmailDetails item in Details)
						{
							if (item == null)
							{
								continue;
							}
							item.Protect(dataProtector);
						}
					}
				}
			}

#endregion
		}
		/// <summary>
		/// Follows the same branch order and skips as ProtectAutomatically, but calls Unprotect on
		/// each embedded child.
		/// </summary>
		protected override void UnprotectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
		{
#region Details

			if (Details != null)
			{
				if (this.ImportReferenceHandling.ContainsKey(TC.ProcessedEmail.MemberSchema.Details))
				{
					MelvoRa.Gemini.Poco.ImportInfo importInfo = this.ImportReferenceHandling[TC.ProcessedEmail.MemberSchema.Details];
					if (importInfo == null)
					{
					}
					else
					{
						foreach (ProcessedEmailDetails item in Details)
						{
							if (item == null)
							{
								continue;
							}
							item.Unprotect(dataProtector);
						}
					}
				}
				else if (this.ExportReferenceHandling.ContainsKey(TC.ProcessedEmail.MemberSchema.Details))
				{
					MelvoRa.Gemini.Poco.ExportInfo exportInfo = this.ExportReferenceHandling[TC.ProcessedEmail.MemberSchema.Details];
					if (exportInfo == null)
					{
					}
					else
					{
						foreach (ProcessedEmailDetails item in Details)
						{
							if (item == null)
							{
								continue;
							}
							item.Unprotect(dataProtector);
						}
					}
				}
			}

#endregion
		}

		/// <summary>
		/// Sets every scalar import flag so FillAutomatically copies no scalar. The Details loading
		/// and FillManually's Recipients list are unaffected, and a caller can clear chosen flags
		/// afterwards to import only those fields.
		/// </summary>
		protected void DeactivateAllGemini2Poco() {
			Number_Gemini2Poco_Ignore = true;
			MessageId_Gemini2Poco_Ignore = true;
			Subject_Gemini2Poco_Ignore = true;
			Sender_Gemini2Poco_Ignore = true;
			RecipientList_Gemini2Poco_Ignore = true;
			SplitCount_Gemini2Poco_Ignore = true;
			Size_Gemini2Poco_Ignore = true;
			StartTime_Gemini2Poco_Ignore = true;
			ProcessingDone_Gemini2Poco_Ignore = true;
			ReferenceId_Gemini2Poco_Ignore = true;
			EndTime_Gemini2Poco_Ignore = true;
			Duration_Gemini2Poco_Ignore = true;
		}

		#region Poco2Gemini

		#region Number

		/// <summary>
		/// When one of the *_Poco2Gemini_Ignore flags is true, ExportToGeminiObject leaves the
		/// matching entity field untouched.
		/// </summary>
		[JsonIgnore]
		protected bool Number_Poco2Gemini_Ignore { get; set; }

		#endregion

		#region MessageId

		[JsonIgnore]
		protected bool MessageId_Poco2Gemini_Ignore { get; set; }

		#endregion

		#region Subject

		[JsonIgnore]
		protected bool Subject_Poco2Gemini_Ignore { get; set; }

		#endregion

		#region Sender

		[JsonIgnore]
		protected bool Sender_Poco2Gemini_Ignore { get; set; }

		#endregion

		#region RecipientList

		[JsonIgnore]
		protected bool RecipientList_Poco2Gemini_Ignore { get; set; }

		#endregion

		#region SplitCount

		[JsonIgnore]
		protected bool SplitCount_Poco2Gemini_Ignore { get; set; }

		#endregion

		#region Size

		[JsonIgnore]
		protected bool Size_Poco2Gemini_Ignore { get; set; }

		#endregion

		#region StartTime

		[JsonIgnore]
		protected bool StartTime_Poco2Gemini_Ignore { get; set; }

		#endregion

		#region ProcessingDone

		[JsonIgnore]
		protected bool ProcessingDone_Poco2Gemini_Ignore { get; set; }

		#endregion

		#region ReferenceId

		[JsonIgnore]
		protected bool ReferenceId_Poco2Gemini_Ignore { get; set; }

		#endregion

		#region EndTime

		[JsonIgnore]
		protected bool EndTime_Poco2Gemini_Ignore { get; set; }

		#endregion

		#region Duration

		[JsonIgnore]
		protected bool Duration_Poco2Gemini_Ignore { get; set; }

		#endregion

		/// <summary>
		/// Sets every export flag so ExportToGeminiObject writes no scalar, and clearing chosen
		/// flags afterwards exports only those fields.
		/// </summary>
		protected void DeactivateAllPoco2Gemini() {
			Number_Poco2Gemini_Ignore = true;
			MessageId_Poco2Gemini_Ignore = true;
			Subject_Poco2Gemini_Ignore = true;
			Sender_Poco2Gemini_Ignore = true;
			RecipientList_Poco2Gemini_Ignore = true;
			SplitCount_Poco2Gemini_Ignore = true;
			Size_Poco2Gemini_Ignore = true;
			StartTime_Poco2Gemini_Ignore = true;
			ProcessingDone_Poco2Gemini_Ignore = true;
			ReferenceId_Poco2Gemini_Ignore = true;
			EndTime_Poco2Gemini_Ignore = true;
			Duration_Poco2Gemini_Ignore = true;
		}

		/// <summary>
		/// Writes a field only when its flag is clear and its value is non-null, so this method
		/// never clears a stored value. For example, Size = 1024 sets the entity's Size to 1024,
		/// while Size = null keeps the old size. The null checks are also what make the casts from
		/// nullable types succeed.
		/// </summary>
		public override void ExportToGeminiObject(SellenorDBEntity entity) {
			TC.ProcessedEmail _Entity = (TC.ProcessedEmail)entity;
			base.ExportToGeminiObject(_Entity);
			if (!this.Number_Poco2Gemini_Ignore && this.Number != null) _Entity.Number = ((long)this.Number);
			if (!this.MessageId_Poco2Gemini_Ignore && this.MessageId != null) _Entity.MessageId = this.MessageId;
			if (!this.Subject_Poco2Gemini_Ignore && this.Subject != null) _Entity.Subject = this.Subject;
			if (!this.Sender_Poco2Gemini_Ignore && this.Sender != null) _Entity.Sender = this.Sender;
			if (!this.RecipientList_Poco2Gemini_Ignore && this.RecipientList != null) _Entity.Recipients = this.RecipientList;
			if (!this.SplitCount_Poco2Gemini_Ignore && this.SplitCount != null) _Entity.SplitCount = ((long)this.SplitCount);
			if (!this.Size_Poco2Gemini_Ignore && this.Size != null) _Entity.Size = ((long)this.Size);
			if (!this.StartTime_Poco2Gemini_Ignore && this.StartTime != null) _Entity.StartTime = ConvertSellenorDateTime((DateTime)this.StartTime);
			if (!this.ProcessingDone_Poco2Gemini_Ignore && this.ProcessingDone != null) _Entity.ProcessingDone = ((bool)this.ProcessingDone);
			if (!this.ReferenceId_Poco2Gemini_Ignore && this.ReferenceId != null) _Entity.ReferenceId = this.ReferenceId;
			if (!this.EndTime_Poco2Gemini_Ignore && this.EndTime != null) _Entity.EndTime = ConvertSellenorDateTime((DateTime)this.EndTime);
			if (!this.Duration_Poco2Gemini_Ignore && this.Duration != null) _Entity.Duration = ConvertSellenorDuration(this.Duration);
		}

		/// <summary>
		/// Saves the Details relation only when ExportReferenceHandling has a Details key. The
		/// constructor registers only the import side, so a caller must add this key before any
		/// children are written.
		/// </summary>
		public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity) {
			TC.ProcessedEmail _Entity = (TC.ProcessedEmail)entity;
			base.ExportReferencedObjects(ctx, _Entity);
			if (this.ExportReferenceHandling.ContainsKey(TC.ProcessedEmail.MemberSchema.Details))
			{
				MelvoRa.Gemini.Poco.ExportInfo exportInfo = this.ExportReferenceHandling[TC.ProcessedEmail.MemberSchema.Details];
				if (exportInfo == null)
				{
					// A null entry links existing child records through Details_Ref and logs the
					// change as a reference.
					if (this.Details_Ref != null) {
						Services.SetChangeLogReference<ProcessedEmail, ProcessedEmailDetails.ReferenceObject>(this, TC.ProcessedEmail.MemberSchema.Details, Details_Ref);
						Services.SetMultiReference<ProcessedEmailDetails.ReferenceObject, TC.ProcessedEmailDetails>(ctx, Details_Ref, _Entity, TC.ProcessedEmail.MemberSchema.Details);
					}
				}
				else
				{
					if (this.Details != null) 
					{
						// A non-null entry logs and writes full child objects. IsCreating tells
						// the writer whether the parent entity is new, and LogAsReference is
						// passed through to the change log.
						Services.SetChangeLogObject<ProcessedEmail, ProcessedEmailDetails>(this, TC.ProcessedEmail.MemberSchema.Details, Details, exportInfo.LogAsReference);

						Services.SetMultiObject<ProcessedEmailDetails, TC.ProcessedEmailDetails>(ctx, Details, _Entity, TC.ProcessedEmail.MemberSchema.Details, this.IsCreating(_Entity), exportInfo);
					}
				}
			}

		}



		#endregion



		#region Collection class

		/// <summary>
		/// Converts stored entities into these objects as they are added.
		/// </summary>
		public class Collection:List<ProcessedEmail>
		{
			public Collection(IEnumerable<TC.ProcessedEmail> items) {
				AddRange(items);
			}
			/// <summary>
			/// This overload accepts an entity rather than an object of this class. It fills a new
			/// object with noid set to true before appending it.
			/// </summary>
			public void Add(TC.ProcessedEmail item) {
				ProcessedEmail _item = new ProcessedEmail();
				_item.Fill(item, true);
				base.Add(_item);
			}
			public void AddRange(IEnumerable<TC.ProcessedEmail> items) {
				foreach (TC.ProcessedEmail item in items) {
					Add(item);
				}
			}
		}

		#endregion

		#region ReferenceObject class

		/// <summary>
		/// Lightweight handle used when an owner imports or exports a ProcessedEmail by reference.
		/// Its fill only casts the entity, which throws InvalidCastException on a wrong type,
		/// before delegating to the base.
		/// </summary>
		public class ReferenceObject:SellenorDBEntityTC.ReferenceObject
		{
                        protected override void FillAutomatically(SellenorDBEntity e)
                        {
                            TC.ProcessedEmail _Entity = (TC.ProcessedEmail)e;
                            base.FillAutomatically(_Entity);
                        }
                        public ReferenceObject () : base()
			{
			}
		}

		#endregion
	}
}

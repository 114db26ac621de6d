/*
 * Maps a rule between the Gemini Clerk.Rule entity and a JSON-serialised Poco, in both directions.
 * FillAutomatically copies each scalar from Gemini unless its Gemini2Poco skip flag is set. It
 * also turns Recipient and Absence into either an embedded object or a reference object, as the
 * import table says. ExportToGeminiObject writes scalars back, gated by the Poco2Gemini flags.
 * ExportReferencedObjects then writes the two links; Services.ExportToGeminiObject calls them in
 * that order, saving a new entity in between. Protect and Unprotect touch only embedded children.
 */
using Newtonsoft.Json;
using Clerk.Poco;
using System;
using System.Collections.Generic;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini;

namespace Clerk.Poco
{

	public class Rule : SellenorDBEntityClerk
	{

		/// <summary>
		/// Every field is left out of JSON when null, so a missing property and a null value read
		/// the same.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string DisplayName;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? Priority;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? Mode;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? NoSenderNotification;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? CheckContentOf;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? PatternType;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<string> Pattern;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<string> SenderAddress;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? ForAllSender;

		/// <summary>
		/// Recipient holds the embedded object and Recipient_Ref the reference; import fills at
		/// most one of them, depending on whether the handling entry is non-null.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public NotificationRecipient Recipient;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public NotificationRecipient.ReferenceObject Recipient_Ref;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public Absence Absence;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public Absence.ReferenceObject Absence_Ref;

		/// <summary>
		/// Only Recipient gets handling entries here. Absence is given none, so its import, export
		/// and protection branches act only if a key for it is added.
		/// </summary>
		public Rule()
		{
			ImportReferenceHandling[Clerk.Rule.MemberSchema.Recipient] = new ImportInfo();
			// On export the recipient is created when missing, matched by DirectoryIdentifier and
			// has its data written. It is removed when unused and goes into the change log as a
			// reference.
			ExportReferenceHandling[Clerk.Rule.MemberSchema.Recipient] = new ExportInfo() { CreateMissing = true, DeleteUnused = true, ExportData = true, Selector = new ObjectSelector() { SE = Clerk.DirectoryItem.MemberSchema.DirectoryIdentifier }, LogAsReference = true };
		}

		/// <summary>
		/// Creation is never refused: msg is null and the result is true.
		/// </summary>
		public override bool CanCreate(out string msg)
		{
			msg = null;
			return true;
		}

		protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
		{
			var gemini = (Clerk.Rule)e;
			base.FillAutomatically(gemini, noid); // schreibt die Basisinfos

			// A set skip flag leaves the Poco field at its current value, which is null on a fresh
			// instance.
			if (!DisplayName_Gemini2Poco_Ignore)
				DisplayName = gemini.DisplayName;
			if (!Priority_Gemini2Poco_Ignore)
				Priority = gemini.Priority;
			if (!Mode_Gemini2Poco_Ignore)
				Mode = gemini.Mode;
			if (!NoSenderNotification_Gemini2Poco_Ignore)
				NoSenderNotification = gemini.NoSenderNotification;
			if (!CheckContentOf_Gemini2Poco_Ignore)
				CheckContentOf = gemini.CheckContentOf;
			if (!PatternType_Gemini2Poco_Ignore)
				PatternType = gemini.PatternType;
			// Pattern and SenderAddress arrive as Sellenor wide-string arrays and are converted to
			// string lists.
			if (!Pattern_Gemini2Poco_Ignore)
				Pattern = PocoEntity.ConvertSellenorWStringArray(gemini.Pattern);
			if (!SenderAddress_Gemini2Poco_Ignore)
				SenderAddress = PocoEntity.ConvertSellenorWStringArray(gemini.SenderAddress);
			if (!ForAllSender_Gemini2Poco_Ignore)
				ForAllSender = gemini.ForAllSender;

			// No import key or no Gemini recipient leaves both Recipient fields untouched. A null
			// entry yields a lightweight ReferenceObject. A non-null entry embeds a full
			// NotificationRecipient, passing noid and the nested ImportInfo down.
			if (ImportReferenceHandling.ContainsKey(Clerk.Rule.MemberSchema.Recipient) && gemini.Recipient != null)
			{
				var i = ImportReferenceHandling[Clerk.Rule.MemberSchema.Recipient];
				if (i == null)
				{
					Recipient_Ref = new NotificationRecipient.ReferenceObject();
					Recipient_Ref.Fill(gemini.Recipient);
				}
				else
				{
					Recipient = new NotificationRecipient();
					Recipient.FillEmbedded(gemini.Recipient, noid, i);
				}
			}

			// Absence follows the same three-way choice as Recipient.
			if (ImportReferenceHandling.ContainsKey(Clerk.Rule.MemberSchema.Absence) && gemini.Absence != null)
			{
				var i = ImportReferenceHandling[Clerk.Rule.MemberSchema.Absence];
				if (i == null)
				{
					Absence_Ref = new Absence.ReferenceObject();
					Absence_Ref.Fill(gemini.Absence);
				}
				else
				{
					Absence = new Absence();
					Absence.FillEmbedded(gemini.Absence, noid, i);
				}
			}
		}

		/// <summary>
		/// Reference form of a rule: the base identity plus DisplayName, copied after the base
		/// fill.
		/// </summary>
		public class ReferenceObject : SellenorDBEntityClerk.ReferenceObject
		{
			protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e)
			{
				var gemini = (Clerk.Rule)e;
				base.FillAutomatically(gemini);
				this.DisplayName = gemini.DisplayName;
			}
		}

		/// <summary>
		/// Only embedded children are protected. When the import table has the key, its entry
		/// decides; only when it lacks the key does the export table decide. Reference-only
		/// children are never passed to the protector.
		/// </summary>
		protected override void ProtectAutomatically(IDataProtector dataProtector)
		{

			if (ImportReferenceHandling.ContainsKey(Clerk.Rule.MemberSchema.Recipient))
			{
				if (ImportReferenceHandling[Clerk.Rule.MemberSchema.Recipient] != null)
					Recipient?.Protect(dataProtector);
			}
			else
			{
				if (ExportReferenceHandling.ContainsKey(Clerk.Rule.MemberSchema.Recipient) && ExportReferenceHandling[Clerk.Rule.MemberSchema.Recipient] != null)
					Recipient?.Protect(dataProtector);
			}

			if (ImportReferenceHandling.ContainsKey(Clerk.Rule.MemberSchema.Absence))
			{
				if (ImportReferenceHandling[Clerk.Rule.MemberSchema.Absence] != null)
					Absence?.Protect(dataProtector);
			}
			else
			{
				if (ExportReferenceHandling.ContainsKey(Clerk.Rule.MemberSchema.Absence) && ExportReferenceHandling[Clerk.Rule.MemberSchema.Absence] != null)
					Absence?.Protect(dataProtector);
			}


		}

		/// <summary>
		/// Mirrors ProtectAutomatically with the same key checks, so a child protected there is
		/// unprotected here; changing one without the other leaves the two steps out of step.
		/// </summary>
		protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{

			if (ImportReferenceHandling.ContainsKey(Clerk.Rule.MemberSchema.Recipient))
			{
				if (ImportReferenceHandling[Clerk.Rule.MemberSchema.Recipient] != null)
					Recipient?.Unprotect(dataProtector);
			}
			else
			{
				if (ExportReferenceHandling.ContainsKey(Clerk.Rule.MemberSchema.Recipient) && ExportReferenceHandling[Clerk.Rule.MemberSchema.Recipient] != null)
					Recipient?.Unprotect(dataProtector);
			}

			if (ImportReferenceHandling.ContainsKey(Clerk.Rule.MemberSchema.Absence))
			{
				if (ImportReferenceHandling[Clerk.Rule.MemberSchema.Absence] != null)
					Absence?.Unprotect(dataProtector);
			}
			else
			{
				if (ExportReferenceHandling.ContainsKey(Clerk.Rule.MemberSchema.Absence) && ExportReferenceHandling[Clerk.Rule.MemberSchema.Absence] != null)
					Absence?.Unprotect(dataProtector);
			}
		}

		/// <summary>
		/// Import skip flags, one per scalar field; hidden from JSON and settable by subclasses.
		/// </summary>
		[JsonIgnore]
		protected System.Boolean DisplayName_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected System.Boolean Priority_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected System.Boolean Mode_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected System.Boolean NoSenderNotification_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected System.Boolean CheckContentOf_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected System.Boolean PatternType_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected System.Boolean Pattern_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected System.Boolean SenderAddress_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected System.Boolean ForAllSender_Gemini2Poco_Ignore { get; set; }

		/// <summary>
		/// Sets every Gemini-to-Poco skip flag, so FillAutomatically then copies only the base info
		/// and the reference members.
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
			this.DisplayName_Gemini2Poco_Ignore = true;
			this.Priority_Gemini2Poco_Ignore = true;
			this.Mode_Gemini2Poco_Ignore = true;
			this.NoSenderNotification_Gemini2Poco_Ignore = true;
			this.CheckContentOf_Gemini2Poco_Ignore = true;
			this.PatternType_Gemini2Poco_Ignore = true;
			this.Pattern_Gemini2Poco_Ignore = true;
			this.SenderAddress_Gemini2Poco_Ignore = true;
			this.ForAllSender_Gemini2Poco_Ignore = true;
		}

		[JsonIgnore]
		protected System.Boolean DisplayName_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected System.Boolean Priority_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected System.Boolean Mode_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected System.Boolean NoSenderNotification_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected System.Boolean CheckContentOf_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected System.Boolean PatternType_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected System.Boolean Pattern_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected System.Boolean SenderAddress_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected System.Boolean ForAllSender_Poco2Gemini_Ignore { get; set; }

		/// <summary>
		/// Sets every Poco-to-Gemini skip flag; a subclass can then clear single flags to export
		/// only chosen fields, the pattern PolicyAbsence4Order uses for Order.
		/// </summary>
		protected void DeactivateAllPoco2Gemini()
		{
			this.DisplayName_Poco2Gemini_Ignore = true;
			this.Priority_Poco2Gemini_Ignore = true;
			this.Mode_Poco2Gemini_Ignore = true;
			this.NoSenderNotification_Poco2Gemini_Ignore = true;
			this.CheckContentOf_Poco2Gemini_Ignore = true;
			this.PatternType_Poco2Gemini_Ignore = true;
			this.Pattern_Poco2Gemini_Ignore = true;
			this.SenderAddress_Poco2Gemini_Ignore = true;
			this.ForAllSender_Poco2Gemini_Ignore = true;
		}

		public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
		{
			var gemini = (Clerk.Rule)entity;
			base.ExportToGeminiObject(gemini); // schreibt die Basisinfos

			// A field is written only when it is not skipped and holds a value, so a null Poco
			// field never clears the Gemini value: Priority null keeps the stored priority.
			if (!DisplayName_Poco2Gemini_Ignore && DisplayName != null)
				gemini.DisplayName = DisplayName;
			if (!Priority_Poco2Gemini_Ignore && Priority.HasValue)
				gemini.Priority = Priority.Value;
			if (!Mode_Poco2Gemini_Ignore && Mode.HasValue)
				gemini.Mode = Mode.Value;
			if (!NoSenderNotification_Poco2Gemini_Ignore && NoSenderNotification.HasValue)
				gemini.NoSenderNotification = NoSenderNotification.Value;
			if (!CheckContentOf_Poco2Gemini_Ignore && CheckContentOf.HasValue)
				gemini.CheckContentOf = CheckContentOf.Value;
			if (!PatternType_Poco2Gemini_Ignore && PatternType.HasValue)
				gemini.PatternType = PatternType.Value;
			if (!Pattern_Poco2Gemini_Ignore && Pattern != null)
				gemini.Pattern = PocoEntity.ConvertSellenorWStringArray(Pattern);
			if (!SenderAddress_Poco2Gemini_Ignore && SenderAddress != null)
				gemini.SenderAddress = PocoEntity.ConvertSellenorWStringArray(SenderAddress);
			if (!ForAllSender_Poco2Gemini_Ignore && ForAllSender.HasValue)
				gemini.ForAllSender = ForAllSender.Value;
		}

		public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
		{
			var gemini = (Clerk.Rule)entity;
			base.ExportReferencedObjects(ctx, gemini);

			// Without an export key nothing is written. A non-null ExportInfo exports the embedded
			// Recipient as a NotificationRecipientUser entity, logging it first with
			// e.LogAsReference. A null entry writes only the link from Recipient_Ref. A null Poco
			// child in either branch makes this method leave the Gemini link alone.
			if (ExportReferenceHandling.ContainsKey(Clerk.Rule.MemberSchema.Recipient))
			{
				var e = ExportReferenceHandling[Clerk.Rule.MemberSchema.Recipient];
				if (e != null)
				{
					if (this.Recipient != null)
					{
						Services.SetChangeLogObject(this, Clerk.Rule.MemberSchema.Recipient, this.Recipient, e.LogAsReference);
						Services.SetSingleObject<NotificationRecipient, NotificationRecipientUser>(ctx, this.Recipient, gemini, Clerk.Rule.MemberSchema.Recipient, base.IsCreating(gemini), e);
					}
				}
				else
				{
					if (this.Recipient_Ref != null)
					{
						Services.SetChangeLogReference(this, Clerk.Rule.MemberSchema.Recipient, this.Recipient_Ref);
						Services.SetSingleReference<NotificationRecipient.ReferenceObject, NotificationRecipientUser>(ctx, this.Recipient_Ref, gemini, Clerk.Rule.MemberSchema.Recipient);
					}
				}
			}

			// Absence uses the same split, with Clerk.Absence as the Gemini type.
			if (ExportReferenceHandling.ContainsKey(Clerk.Rule.MemberSchema.Absence))
			{
				var e = ExportReferenceHandling[Clerk.Rule.MemberSchema.Absence];
				if (e != null)
				{
					if (this.Absence != null)
					{
						Services.SetChangeLogObject(this, Clerk.Rule.MemberSchema.Absence, this.Absence, e.LogAsReference);
						Services.SetSingleObject<Absence, Clerk.Absence>(ctx, this.Absence, gemini, Clerk.Rule.MemberSchema.Absence, base.IsCreating(gemini), e);
					}
				}
				else
				{
					if (this.Absence_Ref != null)
					{
						Services.SetChangeLogReference(this, Clerk.Rule.MemberSchema.Absence, this.Absence_Ref);
						Services.SetSingleReference<Absence.ReferenceObject, Clerk.Absence>(ctx, this.Absence_Ref, gemini, Clerk.Rule.MemberSchema.Absence);
					}
				}
			}

		}
	}
}

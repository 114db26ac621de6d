/*
 * Maps review options between a Gemini entity and a JSON-serializable POCO in both directions.
 * FillAutomatically copies four nullable flags and five linked members from the entity, while
 * ExportToGeminiObject and ExportReferencedObjects write them back. Per link, the
 * ImportReferenceHandling and ExportReferenceHandling dictionaries decide the handling: no key
 * means the link is skipped, a key with a null value means it travels as a lightweight _Ref, and a
 * non-null value means it travels as a full embedded object. The constructor seeds these choices,
 * and Protect and Unprotect act only on embedded objects selected by the same dictionaries.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using E = TC;

namespace TC.Poco
{
	public class ReviewOptions : SellenorDBEntityTC
	{
		/// <summary>
		/// The flags are nullable so that null means "not supplied": the JSON writer omits it, and
		/// ExportToGeminiObject leaves the entity's value untouched for it.
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool? SendBlockNotification;
		[Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool? SendReleaseNotification;
		[Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool? SendInsertNotification;
		[Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool? NoReleaseBySender;
		[Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public LocationBase Location;
		[Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public LocationBase.ReferenceObject Location_Ref;
		[Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public NotificationTPL BlockNotification;
		[Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public NotificationTPL.ReferenceObject BlockNotification_Ref;
		[Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public NotificationTPL ReleaseNotification;
		[Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public NotificationTPL.ReferenceObject ReleaseNotification_Ref;
		[Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public NotificationTPL InsertNotification;
		[Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public NotificationTPL.ReferenceObject InsertNotification_Ref;
		[Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public AddressListBase Reviewers;
		[Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public AddressListBase.ReferenceObject Reviewers_Ref;
		
		/// <summary>
		/// A null value means reference-only and a non-null value means embedded. The three
		/// notification templates are therefore linked by reference in both directions, while
		/// Reviewers is imported with a default ImportInfo and exported as containment. No Location
		/// entry is added here, so without a key added elsewhere Location is skipped by import,
		/// export and protection.
		/// </summary>
		public ReviewOptions()
		{
			ImportReferenceHandling[E.ReviewOptions.MemberSchema.BlockNotification] = null;
			ImportReferenceHandling[E.ReviewOptions.MemberSchema.InsertNotification] = null;
			ImportReferenceHandling[E.ReviewOptions.MemberSchema.ReleaseNotification] = null;
			ImportReferenceHandling[E.ReviewOptions.MemberSchema.Reviewers] = new ImportInfo();
			ExportReferenceHandling[E.ReviewOptions.MemberSchema.BlockNotification] = null;
			ExportReferenceHandling[E.ReviewOptions.MemberSchema.InsertNotification] = null;
			ExportReferenceHandling[E.ReviewOptions.MemberSchema.ReleaseNotification] = null;
			ExportReferenceHandling[E.ReviewOptions.MemberSchema.Reviewers] = ExportInfo.CreateContainment();
		}
		
		/// <summary>
		/// Creation is never refused: msg is always null and the result is always true.
		/// </summary>
		public override bool CanCreate(out string msg)
		{ msg = null; return true; }
		
		/// <summary>
		/// Throws InvalidCastException if e is not an E.ReviewOptions. Base members are filled
		/// first, then the four flags, then each link.
		/// </summary>
		protected override void FillAutomatically(SellenorDBEntity e, bool noid)
		{
			var gemObj = (E.ReviewOptions)e;
			base.FillAutomatically(gemObj, noid);
			
			// When a flag's Gemini2Poco switch is set, the flag keeps its current POCO value
			// instead of taking the entity's.
			if (!SendBlockNotification_Gemini2Poco_Ignore)
				SendBlockNotification = gemObj.SendBlockNotification;
			if (!SendReleaseNotification_Gemini2Poco_Ignore)
				SendReleaseNotification = gemObj.SendReleaseNotification;
			if (!SendInsertNotification_Gemini2Poco_Ignore)
				SendInsertNotification = gemObj.SendInsertNotification;
			if (!NoReleaseBySender_Gemini2Poco_Ignore)
				NoReleaseBySender = gemObj.NoReleaseBySender;
			
			// This pattern repeats for all five links. With no key, the link is left alone. With a
			// null entity value, both slots keep what they held; they are not cleared.
			if (ImportReferenceHandling.ContainsKey(E.ReviewOptions.MemberSchema.Location))
			{
				var rhgem = gemObj.Location;
				if (rhgem != null)
				{
					var i = ImportReferenceHandling[E.ReviewOptions.MemberSchema.Location];
					// Null handling means reference-only: only Location_Ref is built, and Location
					// keeps its previous value.
					if (i == null)
					{
						Location_Ref = new Poco.LocationBase.ReferenceObject();
						Location_Ref.Fill(rhgem);
					}
					else
					{
						// The non-null handling info is passed down so the embedded object can
						// apply its own nested rules. noid is forwarded unchanged.
						Location = new Poco.LocationBase();
						Location.FillEmbedded(rhgem, noid, i);
					}
				}
			}
			
			if (ImportReferenceHandling.ContainsKey(E.ReviewOptions.MemberSchema.BlockNotification))
			{
				var rhgem = gemObj.BlockNotification;
				if (rhgem != null)
				{
					// With the constructor defaults this lookup yields null. A non-null
					// BlockNotification on the entity therefore produces BlockNotification_Ref and
					// leaves BlockNotification null.
					var i = ImportReferenceHandling[E.ReviewOptions.MemberSchema.BlockNotification];
					if (i == null)
					{
						BlockNotification_Ref = new Poco.NotificationTPL.ReferenceObject();
						BlockNotification_Ref.Fill(rhgem);
					}
					else
					{
						BlockNotification = new Poco.NotificationTPL();
						BlockNotification.FillEmbedded(rhgem, noid, i);
					}
				}
			}
			
			if (ImportReferenceHandling.ContainsKey(E.ReviewOptions.MemberSchema.ReleaseNotification))
			{
				var rhgem = gemObj.ReleaseNotification;
				if (rhgem != null)
				{
					var i = ImportReferenceHandling[E.ReviewOptions.MemberSchema.ReleaseNotification];
					if (i == null)
					{
						ReleaseNotification_Ref = new Poco.NotificationTPL.ReferenceObject();
						ReleaseNotification_Ref.Fill(rhgem);
					}
					else
					{
						ReleaseNotification = new Poco.NotificationTPL();
						ReleaseNotification.FillEmbedded(rhgem, noid, i);
					}
				}
			}
			
			if (ImportReferenceHandling.ContainsKey(E.ReviewOptions.MemberSchema.InsertNotification))
			{
				var rhgem = gemObj.InsertNotification;
				if (rhgem != null)
				{
					var i = ImportReferenceHandling[E.ReviewOptions.MemberSchema.InsertNotification];
					if (i == null)
					{
						InsertNotification_Ref = new Poco.NotificationTPL.ReferenceObject();
						InsertNotification_Ref.Fill(rhgem);
					}
					else
					{
						InsertNotification = new Poco.NotificationTPL();
						InsertNotification.FillEmbedded(rhgem, noid, i);
					}
				}
			}
			
			if (ImportReferenceHandling.ContainsKey(E.ReviewOptions.MemberSchema.Reviewers))
			{
				var rhgem = gemObj.Reviewers;
				if (rhgem != null)
				{
					// The default here is a non-null ImportInfo, so Reviewers becomes a new
					// embedded AddressListBase filled from the entity's list, and Reviewers_Ref is
					// left alone.
					var i = ImportReferenceHandling[E.ReviewOptions.MemberSchema.Reviewers];
					if (i == null)
					{
						Reviewers_Ref = new Poco.AddressListBase.ReferenceObject();
						Reviewers_Ref.Fill(rhgem);
					}
					else
					{
						Reviewers = new Poco.AddressListBase();
						Reviewers.FillEmbedded(rhgem, noid, i);
					}
				}
			}
		}
		
		/// <summary>
		/// Applies the protector only to embedded objects. The import dictionary takes precedence:
		/// if it has a key for a member, the export dictionary is not consulted, even when the
		/// import entry is null. Reference-only members and members with no key in either
		/// dictionary are untouched, and the ?. skips links that were never filled.
		/// </summary>
		protected override void ProtectAutomatically(IDataProtector dataProtector)
		{
			if (ImportReferenceHandling.ContainsKey(E.ReviewOptions.MemberSchema.Location))
			{
				if (ImportReferenceHandling[E.ReviewOptions.MemberSchema.Location] != null)
					Location?.Protect(dataProtector);
			}
			else if (ExportReferenceHandling.ContainsKey(E.ReviewOptions.MemberSchema.Location))
			{
				if (ExportReferenceHandling[E.ReviewOptions.MemberSchema.Location] != null)
					Location?.Protect(dataProtector);
			}
			// With the defaults, BlockNotification has a null import entry. Nothing is protected
			// for it, even though the export dictionary also holds a key.
			if (ImportReferenceHandling.ContainsKey(E.ReviewOptions.MemberSchema.BlockNotification))
			{
				if (ImportReferenceHandling[E.ReviewOptions.MemberSchema.BlockNotification] != null)
					BlockNotification?.Protect(dataProtector);
			}
			else if (ExportReferenceHandling.ContainsKey(E.ReviewOptions.MemberSchema.BlockNotification))
			{
				if (ExportReferenceHandling[E.ReviewOptions.MemberSchema.BlockNotification] != null)
					BlockNotification?.Protect(dataProtector);
			}
			if (ImportReferenceHandling.ContainsKey(E.ReviewOptions.MemberSchema.ReleaseNotification))
			{
				if (ImportReferenceHandling[E.ReviewOptions.MemberSchema.ReleaseNotification] != null)
					ReleaseNotification?.Protect(dataProtector);
			}
			else if (ExportReferenceHandling.ContainsKey(E.ReviewOptions.MemberSchema.ReleaseNotification))
			{
				if (ExportReferenceHandling[E.ReviewOptions.MemberSchema.ReleaseNotification] != null)
					ReleaseNotification?.Protect(dataProtector);
			}
			if (ImportReferenceHandling.ContainsKey(E.ReviewOptions.MemberSchema.InsertNotification))
			{
				if (ImportReferenceHandling[E.ReviewOptions.MemberSchema.InsertNotification] != null)
					InsertNotification?.Protect(dataProtector);
			}
			else if (ExportReferenceHandling.ContainsKey(E.ReviewOptions.MemberSchema.InsertNotification))
			{
				if (ExportReferenceHandling[E.ReviewOptions.MemberSchema.InsertNotification] != null)
					InsertNotification?.Protect(dataProtector);
			}
			// Reviewers has a non-null import entry by default, so the embedded list is protected
			// whenever it is set.
			if (ImportReferenceHandling.ContainsKey(E.ReviewOptions.MemberSchema.Reviewers))
			{
				if (ImportReferenceHandling[E.ReviewOptions.MemberSchema.Reviewers] != null)
					Reviewers?.Protect(dataProtector);
			}
			else if (ExportReferenceHandling.ContainsKey(E.ReviewOptions.MemberSchema.Reviewers))
			{
				if (ExportReferenceHandling[E.ReviewOptions.MemberSchema.Reviewers] != null)
					Reviewers?.Protect(dataProtector);
			}
		}
		
		/// <summary>
		/// Mirrors ProtectAutomatically member by member with the same precedence. An object
		/// protected earlier is unprotected under the same selection, provided neither dictionary
		/// changed in between.
		/// </summary>
		protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{
			if (ImportReferenceHandling.ContainsKey(E.ReviewOptions.MemberSchema.Location))
			{
				if (ImportReferenceHandling[E.ReviewOptions.MemberSchema.Location] != null)
					Location?.Unprotect(dataProtector);
			}
			else if (ExportReferenceHandling.ContainsKey(E.ReviewOptions.MemberSchema.Location))
			{
				if (ExportReferenceHandling[E.ReviewOptions.MemberSchema.Location] != null)
					Location?.Unprotect(dataProtector);
			}
			if (ImportReferenceHandling.ContainsKey(E.ReviewOptions.MemberSchema.BlockNotification))
			{
				if (ImportReferenceHandling[E.ReviewOptions.MemberSchema.BlockNotification] != null)
					BlockNotification?.Unprotect(dataProtector);
			}
			else if (ExportReferenceHandling.ContainsKey(E.ReviewOptions.MemberSchema.BlockNotification))
			{
				if (ExportReferenceHandling[E.ReviewOptions.MemberSchema.BlockNotification] != null)
					BlockNotification?.Unprotect(dataProtector);
			}
			if (ImportReferenceHandling.ContainsKey(E.ReviewOptions.MemberSchema.ReleaseNotification))
			{
				if (ImportReferenceHandling[E.ReviewOptions.MemberSchema.ReleaseNotification] != null)
					ReleaseNotification?.Unprotect(dataProtector);
			}
			else if (ExportReferenceHandling.ContainsKey(E.ReviewOptions.MemberSchema.ReleaseNotification))
			{
				if (ExportReferenceHandling[E.ReviewOptions.MemberSchema.ReleaseNotification] != null)
					ReleaseNotification?.Unprotect(dataProtector);
			}
			if (ImportReferenceHandling.ContainsKey(E.ReviewOptions.MemberSchema.InsertNotification))
			{
				if (ImportReferenceHandling[E.ReviewOptions.MemberSchema.InsertNotification] != null)
					InsertNotification?.Unprotect(dataProtector);
			}
			else if (ExportReferenceHandling.ContainsKey(E.ReviewOptions.MemberSchema.InsertNotification))
			{
				if (ExportReferenceHandling[E.ReviewOptions.MemberSchema.InsertNotification] != null)
					InsertNotification?.Unprotect(dataProtector);
			}
			if (ImportReferenceHandling.ContainsKey(E.ReviewOptions.MemberSchema.Reviewers))
			{
				if (ImportReferenceHandling[E.ReviewOptions.MemberSchema.Reviewers] != null)
					Reviewers?.Unprotect(dataProtector);
			}
			else if (ExportReferenceHandling.ContainsKey(E.ReviewOptions.MemberSchema.Reviewers))
			{
				if (ExportReferenceHandling[E.ReviewOptions.MemberSchema.Reviewers] != null)
					Reviewers?.Unprotect(dataProtector);
			}
		}
		
		/// <summary>
		/// Gemini2Poco switches are excluded from JSON and read only by FillAutomatically. They
		/// stay false unless a subclass sets them.
		/// </summary>
		[Newtonsoft.Json.JsonIgnoreAttribute]
		protected bool SendBlockNotification_Gemini2Poco_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnoreAttribute]
		protected bool SendReleaseNotification_Gemini2Poco_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnoreAttribute]
		protected bool SendInsertNotification_Gemini2Poco_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnoreAttribute]
		protected bool NoReleaseBySender_Gemini2Poco_Ignore { get; set; }
		/// <summary>
		/// Sets every Gemini2Poco switch. Nothing in this class clears them again, so the effect
		/// lasts for all later fills on this instance. Links are not affected.
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
			SendBlockNotification_Gemini2Poco_Ignore = true;
			SendReleaseNotification_Gemini2Poco_Ignore = true;
			SendInsertNotification_Gemini2Poco_Ignore = true;
			NoReleaseBySender_Gemini2Poco_Ignore = true;
		}
		
		/// <summary>
		/// Poco2Gemini switches are excluded from JSON and read only by ExportToGeminiObject.
		/// </summary>
		[Newtonsoft.Json.JsonIgnoreAttribute]
		protected bool SendBlockNotification_Poco2Gemini_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnoreAttribute]
		protected bool SendReleaseNotification_Poco2Gemini_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnoreAttribute]
		protected bool SendInsertNotification_Poco2Gemini_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnoreAttribute]
		protected bool NoReleaseBySender_Poco2Gemini_Ignore { get; set; }
		/// <summary>
		/// Blocks all four flags from reaching the entity on later exports. Linked members still go
		/// through ExportReferencedObjects.
		/// </summary>
		protected void DeactivateAllPoco2Gemini()
		{
			SendBlockNotification_Poco2Gemini_Ignore = true;
			SendReleaseNotification_Poco2Gemini_Ignore = true;
			SendInsertNotification_Poco2Gemini_Ignore = true;
			NoReleaseBySender_Poco2Gemini_Ignore = true;
		}
		
		/// <summary>
		/// Throws InvalidCastException for an entity that is not an E.ReviewOptions. Base members
		/// are exported before the flags.
		/// </summary>
		public override void ExportToGeminiObject(SellenorDBEntity entity)
		{
			var geminiObject = (E.ReviewOptions)entity;
			base.ExportToGeminiObject(geminiObject);
			
			// A flag is written only when it is neither blocked nor null. Example:
			// SendBlockNotification = true sets the entity's flag to true, while null keeps
			// whatever the entity held, so a partial JSON payload updates only the flags it
			// contains.
			if (!SendBlockNotification_Poco2Gemini_Ignore && (SendBlockNotification != null))
				geminiObject.SendBlockNotification = SendBlockNotification.Value;
			if (!SendReleaseNotification_Poco2Gemini_Ignore && (SendReleaseNotification != null))
				geminiObject.SendReleaseNotification = SendReleaseNotification.Value;
			if (!SendInsertNotification_Poco2Gemini_Ignore && (SendInsertNotification != null))
				geminiObject.SendInsertNotification = SendInsertNotification.Value;
			if (!NoReleaseBySender_Poco2Gemini_Ignore && (NoReleaseBySender != null))
				geminiObject.NoReleaseBySender = NoReleaseBySender.Value;
		}
		
		/// <summary>
		/// Writes links back using only the export dictionary. A non-null entry sends the embedded
		/// object through SetSingleObject and ignores the _Ref slot. A null entry uses only the
		/// _Ref slot and ignores the embedded object. A member with no key is skipped. In each
		/// branch the change log entry is recorded before the entity is modified.
		/// </summary>
		public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
		{
			var geminiObject = (E.ReviewOptions)entity;
			base.ExportReferencedObjects(ctx, geminiObject);
			
			if (ExportReferenceHandling.ContainsKey(E.ReviewOptions.MemberSchema.Location))
			{
				var eh = ExportReferenceHandling[E.ReviewOptions.MemberSchema.Location];
				if (eh != null)
				{
					// When eh is set but Location is null, nothing is written, so the entity's
					// current link stays as it was.
					if (Location != null)
					{
						// eh.LogAsReference decides how the change log records the embedded
						// object. eh and the result of IsCreating(geminiObject) are then handed to
						// SetSingleObject along with the context.
						Services.SetChangeLogObject(this, E.ReviewOptions.MemberSchema.Location, Location, eh.LogAsReference);
						Services.SetSingleObject<LocationBase, E.LocationBase>(ctx, Location, geminiObject, E.ReviewOptions.MemberSchema.Location, IsCreating(geminiObject), eh);
					}
				}
				else if (Location_Ref != null)
				{
					// Reached only when the export entry exists but is null. A null Location_Ref
					// writes nothing, leaving the entity's link in place.
					Services.SetChangeLogReference(this, E.ReviewOptions.MemberSchema.Location, Location_Ref);
					Services.SetSingleReference<LocationBase.ReferenceObject, E.LocationBase>(ctx, Location_Ref, geminiObject, E.ReviewOptions.MemberSchema.Location);
				}
			}
			if (ExportReferenceHandling.ContainsKey(E.ReviewOptions.MemberSchema.BlockNotification))
			{
				// By default this entry is null, so only BlockNotification_Ref is written, and an
				// embedded BlockNotification is ignored on export.
				var eh = ExportReferenceHandling[E.ReviewOptions.MemberSchema.BlockNotification];
				if (eh != null)
				{
					if (BlockNotification != null)
					{
						Services.SetChangeLogObject(this, E.ReviewOptions.MemberSchema.BlockNotification, BlockNotification, eh.LogAsReference);
						Services.SetSingleObject<NotificationTPL, E.NotificationTPL>(ctx, BlockNotification, geminiObject, E.ReviewOptions.MemberSchema.BlockNotification, IsCreating(geminiObject), eh);
					}
				}
				else if (BlockNotification_Ref != null)
				{
					Services.SetChangeLogReference(this, E.ReviewOptions.MemberSchema.BlockNotification, BlockNotification_Ref);
					Services.SetSingleReference<NotificationTPL.ReferenceObject, E.NotificationTPL>(ctx, BlockNotification_Ref, geminiObject, E.ReviewOptions.MemberSchema.BlockNotification);
				}
			}
			if (ExportReferenceHandling.ContainsKey(E.ReviewOptions.MemberSchema.ReleaseNotification))
			{
				// The default ReleaseNotification entry is null, so this link follows the
				// reference branch like BlockNotification.
				var eh = ExportReferenceHandling[E.ReviewOptions.MemberSchema.ReleaseNotification];
				if (eh != null)
				{
					if (ReleaseNotification != null)
					{
						Services.SetChangeLogObject(this, E.ReviewOptions.MemberSchema.ReleaseNotification, ReleaseNotification, eh.LogAsReference);
						Services.SetSingleObject<NotificationTPL, E.NotificationTPL>(ctx, ReleaseNotification, geminiObject, E.ReviewOptions.MemberSchema.ReleaseNotification, IsCreating(geminiObject), eh);
					}
				}
				else if (ReleaseNotification_Ref != null)
				{
					Services.SetChangeLogReference(this, E.ReviewOptions.MemberSchema.ReleaseNotification, ReleaseNotification_Ref);
					Services.SetSingleReference<NotificationTPL.ReferenceObject, E.NotificationTPL>(ctx, ReleaseNotification_Ref, geminiObject, E.ReviewOptions.MemberSchema.ReleaseNotification);
				}
			}
			if (ExportReferenceHandling.ContainsKey(E.ReviewOptions.MemberSchema.InsertNotification))
			{
				// The default InsertNotification entry is also null, so only
				// InsertNotification_Ref is exported.
				var eh = ExportReferenceHandling[E.ReviewOptions.MemberSchema.InsertNotification];
				if (eh != null)
				{
					if (InsertNotification != null)
					{
						Services.SetChangeLogObject(this, E.ReviewOptions.MemberSchema.InsertNotification, InsertNotification, eh.LogAsReference);
						Services.SetSingleObject<NotificationTPL, E.NotificationTPL>(ctx, InsertNotification, geminiObject, E.ReviewOptions.MemberSchema.InsertNotification, IsCreating(geminiObject), eh);
					}
				}
				else if (InsertNotification_Ref != null)
				{
					Services.SetChangeLogReference(this, E.ReviewOptions.MemberSchema.InsertNotification, InsertNotification_Ref);
					Services.SetSingleReference<NotificationTPL.ReferenceObject, E.NotificationTPL>(ctx, InsertNotification_Ref, geminiObject, E.ReviewOptions.MemberSchema.InsertNotification);
				}
			}
			if (ExportReferenceHandling.ContainsKey(E.ReviewOptions.MemberSchema.Reviewers))
			{
				// The default containment entry sends the embedded Reviewers list through
				// SetSingleObject.
				var eh = ExportReferenceHandling[E.ReviewOptions.MemberSchema.Reviewers];
				if (eh != null)
				{
					if (Reviewers != null)
					{
						Services.SetChangeLogObject(this, E.ReviewOptions.MemberSchema.Reviewers, Reviewers, eh.LogAsReference);
						// The entity-side type here is AddressList, not an E.AddressListBase, both
						// for the object branch and for the reference branch below.
						Services.SetSingleObject<AddressListBase, AddressList>(ctx, Reviewers, geminiObject, E.ReviewOptions.MemberSchema.Reviewers, IsCreating(geminiObject), eh);
					}
				}
				else if (Reviewers_Ref != null)
				{
					Services.SetChangeLogReference(this, E.ReviewOptions.MemberSchema.Reviewers, Reviewers_Ref);
					Services.SetSingleReference<AddressListBase.ReferenceObject, AddressList>(ctx, Reviewers_Ref, geminiObject, E.ReviewOptions.MemberSchema.Reviewers);
				}
			}
		}
		
		/// <summary>
		/// Reference form for links that point to a ReviewOptions. It hides the base
		/// ReferenceObject and adds no fields of its own.
		/// </summary>
		public new class ReferenceObject: SellenorDBEntityTC.ReferenceObject
		{
			protected override void FillAutomatically(SellenorDBEntity e)
			{
				// The cast throws InvalidCastException for a wrong entity type before any filling
				// happens. The base does all the copying.
				var gemObj = (E.ReviewOptions)e;
				base.FillAutomatically(gemObj);
			}
		}
	}
}

/*
 * Defines four JSON-serializable mirror classes for the TC entity types ComputeToken, ConfigData,
 * ConfigTag and CryptCert, and copies their fields to and from a matching TC object.
 * FillAutomatically reads a TC entity into the mirror after the base class has filled its own
 * part. ExportToGeminiObject writes the mirror back onto a TC entity in the same way. Each field
 * has two protected flags, one for each direction, that a subclass can set to leave that field out
 * of the copy; all flags start false, so every field is copied until one is set. Reading copies
 * nulls over, while writing skips null fields so they leave the target's value as it was.
 */
using TC;
using System;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
namespace OBDALIA.Poco {
    using TC.Poco;
	/// <summary>
	/// Mirror of TC.ComputeToken with six fields; the three dates pass through
	/// PocoEntity.ConvertSellenorDateTime on the way in and on the way out.
	/// </summary>
	public class ComputeToken : SellenorDBEntityTC {
		/// <summary>
		/// NullValueHandling.Ignore makes Newtonsoft leave a null field out of the JSON rather than
		/// write null; every data field in these classes has the same setting.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string TokenId;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string ServerName;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public DateTime? StartDate;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public DateTime? LastUpdateDate;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public DateTime? EndDate;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Report;
		/// <summary>
		/// The cast throws InvalidCastException if e is an entity of another type. Each field is
		/// copied as is, null included, unless its Gemini2Poco flag is set. For example, a null
		/// c.Report makes Report null, but with Report_Gemini2Poco_Ignore true the old Report
		/// stays.
		/// </summary>
		protected override void FillAutomatically(SellenorDBEntity e, bool noid) {
			TC.ComputeToken c = (TC.ComputeToken) e;
			// The base part is filled first, before any field of this type is read.
			base.FillAutomatically(c, noid);
			if (!TokenId_Gemini2Poco_Ignore) {
				this.TokenId = c.TokenId;
			}
			if (!ServerName_Gemini2Poco_Ignore) {
				this.ServerName = c.ServerName;
			}
			if (!StartDate_Gemini2Poco_Ignore) {
				// Dates are not assigned directly; they go through ConvertSellenorDateTime, and
				// the result is stored in the nullable StartDate.
				this.StartDate = PocoEntity.ConvertSellenorDateTime(c.StartDate);
			}
			if (!LastUpdateDate_Gemini2Poco_Ignore) {
				this.LastUpdateDate = PocoEntity.ConvertSellenorDateTime(c.LastUpdateDate);
			}
			if (!EndDate_Gemini2Poco_Ignore) {
				this.EndDate = PocoEntity.ConvertSellenorDateTime(c.EndDate);
			}
			if (!Report_Gemini2Poco_Ignore) {
				this.Report = c.Report;
			}
		}
		/// <summary>
		/// Empty, so the data protector changes no field of ComputeToken, either here or in
		/// UnprotectAutomatically.
		/// </summary>
		protected override void ProtectAutomatically(IDataProtector dataProtector) {
		}
		protected override void UnprotectAutomatically(IDataProtector dataProtector) {
		}
		/// <summary>
		/// Gemini2Poco flags: when one is true, FillAutomatically leaves the matching field
		/// untouched. JsonIgnore keeps these flags out of serialized output, and because they are
		/// protected only a subclass can set them.
		/// </summary>
		[JsonIgnore]
		protected bool TokenId_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool ServerName_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool StartDate_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool LastUpdateDate_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool EndDate_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool Report_Gemini2Poco_Ignore { get; set; }
		/// <summary>
		/// Sets every read flag, so FillAutomatically then fills only the base part. No method here
		/// clears the flags again, so a subclass that wants some fields back must reset those flags
		/// itself.
		/// </summary>
		protected void DeactivateAllGemini2Poco() {
			TokenId_Gemini2Poco_Ignore = true;
			ServerName_Gemini2Poco_Ignore = true;
			StartDate_Gemini2Poco_Ignore = true;
			LastUpdateDate_Gemini2Poco_Ignore = true;
			EndDate_Gemini2Poco_Ignore = true;
			Report_Gemini2Poco_Ignore = true;
		}
		/// <summary>
		/// Poco2Gemini flags: when one is true, ExportToGeminiObject leaves the matching TC field
		/// as it was.
		/// </summary>
		[JsonIgnore]
		protected bool TokenId_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool ServerName_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool StartDate_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool LastUpdateDate_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool EndDate_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool Report_Poco2Gemini_Ignore { get; set; }
		/// <summary>
		/// Turns off writing for all six fields, so ExportToGeminiObject updates only what the base
		/// class exports.
		/// </summary>
		protected void DeactivateAllPoco2Gemini() {
			TokenId_Poco2Gemini_Ignore = true;
			ServerName_Poco2Gemini_Ignore = true;
			StartDate_Poco2Gemini_Ignore = true;
			LastUpdateDate_Poco2Gemini_Ignore = true;
			EndDate_Poco2Gemini_Ignore = true;
			Report_Poco2Gemini_Ignore = true;
		}
		/// <summary>
		/// Writes the mirror onto an existing TC object. A field is written only when its
		/// Poco2Gemini flag is clear and the field is not null. A partial mirror, such as one read
		/// from JSON that holds only Report, therefore changes just Report and leaves TokenId,
		/// ServerName and the dates on c untouched. This method has no way to write a null.
		/// </summary>
		public override void ExportToGeminiObject(SellenorDBEntity entity) {
			TC.ComputeToken c = (TC.ComputeToken) entity;
			base.ExportToGeminiObject(c);
			if (!TokenId_Poco2Gemini_Ignore && TokenId!=null) {
				c.TokenId = TokenId;
			}
			if (!ServerName_Poco2Gemini_Ignore && ServerName!=null) {
				c.ServerName = ServerName;
			}
			if (!StartDate_Poco2Gemini_Ignore && StartDate!=null) {
				// The null check above guarantees that the DateTime? has a value before the cast
				// unwraps it.
				c.StartDate = PocoEntity.ConvertSellenorDateTime((DateTime) StartDate);
			}
			if (!LastUpdateDate_Poco2Gemini_Ignore && LastUpdateDate!=null) {
				c.LastUpdateDate = PocoEntity.ConvertSellenorDateTime((DateTime) LastUpdateDate);
			}
			if (!EndDate_Poco2Gemini_Ignore && EndDate!=null) {
				c.EndDate = PocoEntity.ConvertSellenorDateTime((DateTime) EndDate);
			}
			if (!Report_Poco2Gemini_Ignore && Report!=null) {
				c.Report = Report;
			}
		}
		/// <summary>
		/// ComputeToken adds no referenced objects of its own; after the cast checks the type, the
		/// work passes to the base class.
		/// </summary>
		public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity) {
			TC.ComputeToken c = (TC.ComputeToken) entity;
			base.ExportReferencedObjects(ctx, c);
		}
		/// <summary>
		/// A public parameterless constructor, so instances can be made with new() and by
		/// Newtonsoft during deserialization.
		/// </summary>
		public ComputeToken() {}
		/// <summary>
		/// Reference form of ComputeToken: its fill only checks the entity type through the cast
		/// and then hands off to the base reference fill. It copies none of the six fields.
		/// </summary>
		public class ReferenceObject : SellenorDBEntityTC.ReferenceObject {
			protected override void FillAutomatically(SellenorDBEntity e) {
				TC.ComputeToken c = (TC.ComputeToken) e;
				base.FillAutomatically(c);
			}
		}
		}
	/// <summary>
	/// Mirror of TC.ConfigData with two strings, UniqueId and XmlData, copied directly with no
	/// conversion; the same pair of flags governs each direction.
	/// </summary>
	public class ConfigData : SellenorDBEntityTC {
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string UniqueId;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string XmlData;
		/// <summary>
		/// A null XmlData on the TC object clears XmlData here unless XmlData_Gemini2Poco_Ignore is
		/// set; the same holds for UniqueId.
		/// </summary>
		protected override void FillAutomatically(SellenorDBEntity e, bool noid) {
			TC.ConfigData c = (TC.ConfigData) e;
			base.FillAutomatically(c, noid);
			if (!UniqueId_Gemini2Poco_Ignore) {
				this.UniqueId = c.UniqueId;
			}
			if (!XmlData_Gemini2Poco_Ignore) {
				this.XmlData = c.XmlData;
			}
		}
		protected override void ProtectAutomatically(IDataProtector dataProtector) {
		}
		protected override void UnprotectAutomatically(IDataProtector dataProtector) {
		}
		[JsonIgnore]
		protected bool UniqueId_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool XmlData_Gemini2Poco_Ignore { get; set; }
		protected void DeactivateAllGemini2Poco() {
			UniqueId_Gemini2Poco_Ignore = true;
			XmlData_Gemini2Poco_Ignore = true;
		}
		[JsonIgnore]
		protected bool UniqueId_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool XmlData_Poco2Gemini_Ignore { get; set; }
		protected void DeactivateAllPoco2Gemini() {
			UniqueId_Poco2Gemini_Ignore = true;
			XmlData_Poco2Gemini_Ignore = true;
		}
		/// <summary>
		/// XmlData goes to c as the same string reference; it is neither parsed nor checked on the
		/// way.
		/// </summary>
		public override void ExportToGeminiObject(SellenorDBEntity entity) {
			TC.ConfigData c = (TC.ConfigData) entity;
			base.ExportToGeminiObject(c);
			if (!UniqueId_Poco2Gemini_Ignore && UniqueId!=null) {
				c.UniqueId = UniqueId;
			}
			if (!XmlData_Poco2Gemini_Ignore && XmlData!=null) {
				c.XmlData = XmlData;
			}
		}
		public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity) {
			TC.ConfigData c = (TC.ConfigData) entity;
			base.ExportReferencedObjects(ctx, c);
		}
		public ConfigData() {}
		public class ReferenceObject : SellenorDBEntityTC.ReferenceObject {
			protected override void FillAutomatically(SellenorDBEntity e) {
				TC.ConfigData c = (TC.ConfigData) e;
				base.FillAutomatically(c);
			}
		}
		}
	/// <summary>
	/// Mirror of TC.ConfigTag with three nullable long fields and two strings. The fields are
	/// declared and copied in the order DataLng2, DataStr1, DataStr2, DataLng1, KeyID, not in the
	/// order of their numbers. The order has no effect, since each copy is independent of the
	/// others.
	/// </summary>
	public class ConfigTag : SellenorDBEntityTC {
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? DataLng2;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string DataStr1;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string DataStr2;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? DataLng1;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? KeyID;
		/// <summary>
		/// Each of the five fields is read over from c, nulls included, unless its flag is set;
		/// with all flags clear this mirror ends up matching c field for field.
		/// </summary>
		protected override void FillAutomatically(SellenorDBEntity e, bool noid) {
			TC.ConfigTag c = (TC.ConfigTag) e;
			base.FillAutomatically(c, noid);
			if (!DataLng2_Gemini2Poco_Ignore) {
				this.DataLng2 = c.DataLng2;
			}
			if (!DataStr1_Gemini2Poco_Ignore) {
				this.DataStr1 = c.DataStr1;
			}
			if (!DataStr2_Gemini2Poco_Ignore) {
				this.DataStr2 = c.DataStr2;
			}
			if (!DataLng1_Gemini2Poco_Ignore) {
				this.DataLng1 = c.DataLng1;
			}
			if (!KeyID_Gemini2Poco_Ignore) {
				this.KeyID = c.KeyID;
			}
		}
		protected override void ProtectAutomatically(IDataProtector dataProtector) {
		}
		protected override void UnprotectAutomatically(IDataProtector dataProtector) {
		}
		[JsonIgnore]
		protected bool DataLng2_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool DataStr1_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool DataStr2_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool DataLng1_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool KeyID_Gemini2Poco_Ignore { get; set; }
		/// <summary>
		/// After this call a fill touches none of the five ConfigTag fields, so values already in
		/// the mirror survive a reload.
		/// </summary>
		protected void DeactivateAllGemini2Poco() {
			DataLng2_Gemini2Poco_Ignore = true;
			DataStr1_Gemini2Poco_Ignore = true;
			DataStr2_Gemini2Poco_Ignore = true;
			DataLng1_Gemini2Poco_Ignore = true;
			KeyID_Gemini2Poco_Ignore = true;
		}
		[JsonIgnore]
		protected bool DataLng2_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool DataStr1_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool DataStr2_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool DataLng1_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool KeyID_Poco2Gemini_Ignore { get; set; }
		protected void DeactivateAllPoco2Gemini() {
			DataLng2_Poco2Gemini_Ignore = true;
			DataStr1_Poco2Gemini_Ignore = true;
			DataStr2_Poco2Gemini_Ignore = true;
			DataLng1_Poco2Gemini_Ignore = true;
			KeyID_Poco2Gemini_Ignore = true;
		}
		/// <summary>
		/// The longs are unwrapped with (long) only after the null check. For example, DataLng1 = 5
		/// sets c.DataLng1 to 5, while DataLng1 = null skips the line and c keeps its old value, so
		/// a missing number is never written as zero.
		/// </summary>
		public override void ExportToGeminiObject(SellenorDBEntity entity) {
			TC.ConfigTag c = (TC.ConfigTag) entity;
			base.ExportToGeminiObject(c);
			if (!DataLng2_Poco2Gemini_Ignore && DataLng2!=null) {
				c.DataLng2 = (long) DataLng2;
			}
			if (!DataStr1_Poco2Gemini_Ignore && DataStr1!=null) {
				c.DataStr1 = DataStr1;
			}
			if (!DataStr2_Poco2Gemini_Ignore && DataStr2!=null) {
				c.DataStr2 = DataStr2;
			}
			if (!DataLng1_Poco2Gemini_Ignore && DataLng1!=null) {
				c.DataLng1 = (long) DataLng1;
			}
			if (!KeyID_Poco2Gemini_Ignore && KeyID!=null) {
				c.KeyID = (long) KeyID;
			}
		}
		public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity) {
			TC.ConfigTag c = (TC.ConfigTag) entity;
			base.ExportReferencedObjects(ctx, c);
		}
		public ConfigTag() {}
		public class ReferenceObject : SellenorDBEntityTC.ReferenceObject {
			protected override void FillAutomatically(SellenorDBEntity e) {
				TC.ConfigTag c = (TC.ConfigTag) e;
				base.FillAutomatically(c);
			}
		}
		}
	/// <summary>
	/// Certificate record. Nine fields, each with its own pair of copy flags; the two dates pass
	/// through PocoEntity.ConvertSellenorDateTime in both directions.
	/// </summary>
	public class CryptCert : SellenorDBEntityTC {
		/// <summary>
		/// Activated is a bool?, so a JSON document without Activated leaves it null, and export
		/// then keeps c.Activated as it is.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? Activated;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string ASN1Data;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string IssuerDN;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string MailAddress;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Serial;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string SubjectDN;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string TemplateData;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public DateTime? ValidModAfter;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public DateTime? ValidNotBefore;
		/// <summary>
		/// Copies nine fields. Only ValidModAfter and ValidNotBefore are converted; the other
		/// strings, ASN1Data and TemplateData among them, are copied as plain strings without
		/// decoding.
		/// </summary>
		protected override void FillAutomatically(SellenorDBEntity e, bool noid) {
			TC.CryptCert c = (TC.CryptCert) e;
			base.FillAutomatically(c, noid);
			if (!Activated_Gemini2Poco_Ignore) {
				this.Activated = c.Activated;
			}
			if (!ASN1Data_Gemini2Poco_Ignore) {
				this.ASN1Data = c.ASN1Data;
			}
			if (!IssuerDN_Gemini2Poco_Ignore) {
				this.IssuerDN = c.IssuerDN;
			}
			if (!MailAddress_Gemini2Poco_Ignore) {
				this.MailAddress = c.MailAddress;
			}
			if (!Serial_Gemini2Poco_Ignore) {
				this.Serial = c.Serial;
			}
			if (!SubjectDN_Gemini2Poco_Ignore) {
				this.SubjectDN = c.SubjectDN;
			}
			if (!TemplateData_Gemini2Poco_Ignore) {
				this.TemplateData = c.TemplateData;
			}
			if (!ValidModAfter_Gemini2Poco_Ignore) {
				this.ValidModAfter = PocoEntity.ConvertSellenorDateTime(c.ValidModAfter);
			}
			if (!ValidNotBefore_Gemini2Poco_Ignore) {
				this.ValidNotBefore = PocoEntity.ConvertSellenorDateTime(c.ValidNotBefore);
			}
		}
		/// <summary>
		/// No field of CryptCert passes through the data protector, here or in
		/// UnprotectAutomatically.
		/// </summary>
		protected override void ProtectAutomatically(IDataProtector dataProtector) {
		}
		protected override void UnprotectAutomatically(IDataProtector dataProtector) {
		}
		[JsonIgnore]
		protected bool Activated_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool ASN1Data_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool IssuerDN_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool MailAddress_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool Serial_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool SubjectDN_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool TemplateData_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool ValidModAfter_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool ValidNotBefore_Gemini2Poco_Ignore { get; set; }
		/// <summary>
		/// Sets all nine read flags, so a later fill leaves every certificate field of the mirror
		/// as it was.
		/// </summary>
		protected void DeactivateAllGemini2Poco() {
			Activated_Gemini2Poco_Ignore = true;
			ASN1Data_Gemini2Poco_Ignore = true;
			IssuerDN_Gemini2Poco_Ignore = true;
			MailAddress_Gemini2Poco_Ignore = true;
			Serial_Gemini2Poco_Ignore = true;
			SubjectDN_Gemini2Poco_Ignore = true;
			TemplateData_Gemini2Poco_Ignore = true;
			ValidModAfter_Gemini2Poco_Ignore = true;
			ValidNotBefore_Gemini2Poco_Ignore = true;
		}
		[JsonIgnore]
		protected bool Activated_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool ASN1Data_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool IssuerDN_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool MailAddress_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool Serial_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool SubjectDN_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool TemplateData_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool ValidModAfter_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool ValidNotBefore_Poco2Gemini_Ignore { get; set; }
		protected void DeactivateAllPoco2Gemini() {
			Activated_Poco2Gemini_Ignore = true;
			ASN1Data_Poco2Gemini_Ignore = true;
			IssuerDN_Poco2Gemini_Ignore = true;
			MailAddress_Poco2Gemini_Ignore = true;
			Serial_Poco2Gemini_Ignore = true;
			SubjectDN_Poco2Gemini_Ignore = true;
			TemplateData_Poco2Gemini_Ignore = true;
			ValidModAfter_Poco2Gemini_Ignore = true;
			ValidNotBefore_Poco2Gemini_Ignore = true;
		}
		/// <summary>
		/// The same null-skipping rule as in the other classes applies, so clearing a string such
		/// as MailAddress on c is not possible through this method.
		/// </summary>
		public override void ExportToGeminiObject(SellenorDBEntity entity) {
			TC.CryptCert c = (TC.CryptCert) entity;
			base.ExportToGeminiObject(c);
			// A false value still counts as set, so export can turn Activated off on c; only a
			// null Activated leaves c unchanged.
			if (!Activated_Poco2Gemini_Ignore && Activated!=null) {
				c.Activated = (bool) Activated;
			}
			if (!ASN1Data_Poco2Gemini_Ignore && ASN1Data!=null) {
				c.ASN1Data = ASN1Data;
			}
			if (!IssuerDN_Poco2Gemini_Ignore && IssuerDN!=null) {
				c.IssuerDN = IssuerDN;
			}
			if (!MailAddress_Poco2Gemini_Ignore && MailAddress!=null) {
				c.MailAddress = MailAddress;
			}
			if (!Serial_Poco2Gemini_Ignore && Serial!=null) {
				c.Serial = Serial;
			}
			if (!SubjectDN_Poco2Gemini_Ignore && SubjectDN!=null) {
				c.SubjectDN = SubjectDN;
			}
			if (!TemplateData_Poco2Gemini_Ignore && TemplateData!=null) {
				c.TemplateData = TemplateData;
			}
			if (!ValidModAfter_Poco2Gemini_Ignore && ValidModAfter!=null) {
				c.ValidModAfter = PocoEntity.ConvertSellenorDateTime((DateTime) ValidModAfter);
			}
			if (!ValidNotBefore_Poco2Gemini_Ignore && ValidNotBefore!=null) {
				c.ValidNotBefore = PocoEntity.ConvertSellenorDateTime((DateTime) ValidNotBefore);
			}
		}
		public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity) {
			TC.CryptCert c = (TC.CryptCert) entity;
			base.ExportReferencedObjects(ctx, c);
		}
		public CryptCert() {}
		/// <summary>
		/// Reference form of CryptCert: after the type check by cast it relies wholly on the base
		/// reference fill and carries none of the nine certificate fields.
		/// </summary>
		public class ReferenceObject : SellenorDBEntityTC.ReferenceObject {
			protected override void FillAutomatically(SellenorDBEntity e) {
				TC.CryptCert c = (TC.CryptCert) e;
				base.FillAutomatically(c);
			}
		}
		}
	}

/*
 * Maps a DetectedTypeNum entity of the TC model to and from a JSON-serializable object that holds
 * a numeric Result and two linked members, EPAntivirus and FingerPrint. FillAutomatically copies
 * data from the entity. ExportToGeminiObject and ExportReferencedObjects write it back, and
 * ProtectAutomatically and UnprotectAutomatically pass a data protector on to the linked objects.
 * For each link, the ImportReferenceHandling and ExportReferenceHandling maps decide whether it is
 * skipped, carried as a light ReferenceObject, or carried as a full embedded copy.
 */
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using System;
using System.Text.RegularExpressions;
using TC.Poco;

namespace TC.Poco
{
	public class DetectedTypeNum : SellenorDBEntityTC
	{
		/// <summary>
		/// Null fields are left out of the JSON, so a null Result or an unset link produces no key
		/// at all.
		/// </summary>
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public Nullable<Int64> Result;
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public ExternalProgram EPAntivirus;
		/// <summary>
		/// EPAntivirus and EPAntivirus_Ref are alternatives. A fill sets the full copy when the
		/// member has a non-null ImportInfo and the reference object when that entry is null, never
		/// both in one fill.
		/// </summary>
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public ExternalProgram.ReferenceObject EPAntivirus_Ref;
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public FingerPrint FingerPrint;
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public FingerPrint.ReferenceObject FingerPrint_Ref;

		protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, Boolean noid)
		{
			TC.DetectedTypeNum obj = (TC.DetectedTypeNum) e; // Retype for optimized field access
			// The base class fills its own members first. The cast above throws
			// InvalidCastException if e is not a TC.DetectedTypeNum.
			base.FillAutomatically(obj, noid);

			if (!Result_Gemini2Poco_Ignore)
				this.Result = obj.Result;

			// A member missing from ImportReferenceHandling is not imported at all. A null map
			// entry means reference only, and a non-null ImportInfo means embed. For example, a
			// null entry for EPAntivirus sets only EPAntivirus_Ref.
			if (ImportReferenceHandling.ContainsKey(TC.DetectedTypeNum.MemberSchema.EPAntivirus))
			{
				var __EPAntivirus = obj.EPAntivirus;
				// A null link on the entity leaves both fields untouched, so any value they
				// already held is kept.
				if (__EPAntivirus != null)
				{
					ImportInfo __EPAntivirus_ImportInfo = ImportReferenceHandling[TC.DetectedTypeNum.MemberSchema.EPAntivirus];
					if (__EPAntivirus_ImportInfo == null)
					{
						this.EPAntivirus_Ref = new ExternalProgram.ReferenceObject();
						this.EPAntivirus_Ref.Fill(__EPAntivirus);
					}
					else
					{
						this.EPAntivirus = new ExternalProgram();
						this.EPAntivirus.FillEmbedded(__EPAntivirus, noid, __EPAntivirus_ImportInfo);
					}
				}
			}
			if (ImportReferenceHandling.ContainsKey(TC.DetectedTypeNum.MemberSchema.FingerPrint))
			{
				var __FingerPrint = obj.FingerPrint;
				if (__FingerPrint != null)
				{
					ImportInfo __FingerPrint_ImportInfo = ImportReferenceHandling[TC.DetectedTypeNum.MemberSchema.FingerPrint];
					if (__FingerPrint_ImportInfo == null)
					{
						this.FingerPrint_Ref = new FingerPrint.ReferenceObject();
						this.FingerPrint_Ref.Fill(__FingerPrint);
					}
					else
					{
						this.FingerPrint = new FingerPrint();
						this.FingerPrint.FillEmbedded(__FingerPrint, noid, __FingerPrint_ImportInfo);
					}
				}
			}

		}

		/// <summary>
		/// Only fully embedded members get the protector, and reference objects are left alone. The
		/// import map is checked first, so for a member present in ImportReferenceHandling the
		/// export map is never consulted, even if the import entry is null.
		/// </summary>
		protected override void ProtectAutomatically(IDataProtector dataProtector)
		{
			if (ImportReferenceHandling.ContainsKey(TC.DetectedTypeNum.MemberSchema.EPAntivirus))
			{
				ImportInfo __EPAntivirus_ImportInfo = ImportReferenceHandling[TC.DetectedTypeNum.MemberSchema.EPAntivirus];
				if (__EPAntivirus_ImportInfo != null)
				{
					this.EPAntivirus?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.DetectedTypeNum.MemberSchema.EPAntivirus))
			{
				ExportInfo __EPAntivirus_ExportInfo = ExportReferenceHandling[TC.DetectedTypeNum.MemberSchema.EPAntivirus];
				if (__EPAntivirus_ExportInfo != null)
				{
					this.EPAntivirus?.Protect(dataProtector);
				}
			}
			if (ImportReferenceHandling.ContainsKey(TC.DetectedTypeNum.MemberSchema.FingerPrint))
			{
				ImportInfo __FingerPrint_ImportInfo = ImportReferenceHandling[TC.DetectedTypeNum.MemberSchema.FingerPrint];
				if (__FingerPrint_ImportInfo != null)
				{
					this.FingerPrint?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.DetectedTypeNum.MemberSchema.FingerPrint))
			{
				ExportInfo __FingerPrint_ExportInfo = ExportReferenceHandling[TC.DetectedTypeNum.MemberSchema.FingerPrint];
				if (__FingerPrint_ExportInfo != null)
				{
					this.FingerPrint?.Protect(dataProtector);
				}
			}
		}

		/// <summary>
		/// Uses the same order and precedence as ProtectAutomatically. If the maps do not change
		/// between the two calls, the same members are decrypted as were encrypted.
		/// </summary>
		protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{
			if (ImportReferenceHandling.ContainsKey(TC.DetectedTypeNum.MemberSchema.EPAntivirus))
			{
				ImportInfo __EPAntivirus_ImportInfo = ImportReferenceHandling[TC.DetectedTypeNum.MemberSchema.EPAntivirus];
				if (__EPAntivirus_ImportInfo != null)
				{
					this.EPAntivirus?.Unprotect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.DetectedTypeNum.MemberSchema.EPAntivirus))
			{
				ExportInfo __EPAntivirus_ExportInfo = ExportReferenceHandling[TC.DetectedTypeNum.MemberSchema.EPAntivirus];
				if (__EPAntivirus_ExportInfo != null)
				{
					this.EPAntivirus?.Unprotect(dataProtector);
				}
			}
			if (ImportReferenceHandling.ContainsKey(TC.DetectedTypeNum.MemberSchema.FingerPrint))
			{
				ImportInfo __FingerPrint_ImportInfo = ImportReferenceHandling[TC.DetectedTypeNum.MemberSchema.FingerPrint];
				if (__FingerPrint_ImportInfo != null)
				{
					this.FingerPrint?.Unprotect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.DetectedTypeNum.MemberSchema.FingerPrint))
			{
				ExportInfo __FingerPrint_ExportInfo = ExportReferenceHandling[TC.DetectedTypeNum.MemberSchema.FingerPrint];
				if (__FingerPrint_ExportInfo != null)
				{
					this.FingerPrint?.Unprotect(dataProtector);
				}
			}
		}

		/// <summary>
		/// When true, FillAutomatically does not overwrite Result. The Poco2Gemini flag below does
		/// the same for ExportToGeminiObject, and both flags are kept out of the JSON.
		/// </summary>
		[JsonIgnore]
		protected Boolean Result_Gemini2Poco_Ignore { get; set; } = false;

		/// <summary>
		/// Turns off import of every plain field at once. Result is the only such field here, and
		/// the links are governed by the reference maps instead.
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
			this.Result_Gemini2Poco_Ignore = true;
		}

		[JsonIgnore]
		protected Boolean Result_Poco2Gemini_Ignore { get; set; } = false;

		protected void DeactivateAllPoco2Gemini()
		{
			this.Result_Poco2Gemini_Ignore = true;
		}

		public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
		{
			TC.DetectedTypeNum obj = (TC.DetectedTypeNum) entity; // Retype for optimized field access

			base.ExportToGeminiObject(obj);

			// Only a non-null Result is written, so a Poco without a Result leaves the entity's
			// existing value in place instead of clearing it.
			if (!this.Result_Poco2Gemini_Ignore && this.Result.HasValue)
				obj.Result = this.Result.Value;
		}

		public override void ExportReferencedObjects(MelvoRa.Gemini.SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
		{
			TC.DetectedTypeNum obj = (TC.DetectedTypeNum) entity; // Retype for optimized field access

			base.ExportReferencedObjects(ctx, obj);

			// Export follows the fill rules. A non-null ExportInfo writes the embedded object, and
			// a null entry writes the reference object. In both cases the change log entry is
			// recorded before the entity's link is set.
			if (ExportReferenceHandling.ContainsKey(TC.DetectedTypeNum.MemberSchema.EPAntivirus))
			{
				ExportInfo __EPAntivirus_ExportInfo = ExportReferenceHandling[TC.DetectedTypeNum.MemberSchema.EPAntivirus];
				if (__EPAntivirus_ExportInfo != null)
				{
					if (this.EPAntivirus != null)
					{
						Services.SetChangeLogObject<DetectedTypeNum, ExternalProgram>(this, TC.DetectedTypeNum.MemberSchema.EPAntivirus, this.EPAntivirus, __EPAntivirus_ExportInfo.LogAsReference);
						Services.SetSingleObject<ExternalProgram, TC.EPAntivirus>(ctx, this.EPAntivirus, obj, TC.DetectedTypeNum.MemberSchema.EPAntivirus, this.IsCreating(obj), __EPAntivirus_ExportInfo);
					}
				}
				else if (EPAntivirus_Ref != null)
				{
					// Reached when the ExportInfo entry is null. Nothing is written when no
					// reference object was set.
					Services.SetChangeLogReference<DetectedTypeNum, ExternalProgram.ReferenceObject>(this, TC.DetectedTypeNum.MemberSchema.EPAntivirus, this.EPAntivirus_Ref);
					Services.SetSingleReference<ExternalProgram.ReferenceObject, TC.EPAntivirus>(ctx, this.EPAntivirus_Ref, obj, TC.DetectedTypeNum.MemberSchema.EPAntivirus);
				}
			}
			if (ExportReferenceHandling.ContainsKey(TC.DetectedTypeNum.MemberSchema.FingerPrint))
			{
				ExportInfo __FingerPrint_ExportInfo = ExportReferenceHandling[TC.DetectedTypeNum.MemberSchema.FingerPrint];
				if (__FingerPrint_ExportInfo != null)
				{
					if (this.FingerPrint != null)
					{
						Services.SetChangeLogObject<DetectedTypeNum, FingerPrint>(this, TC.DetectedTypeNum.MemberSchema.FingerPrint, this.FingerPrint, __FingerPrint_ExportInfo.LogAsReference);
						Services.SetSingleObject<FingerPrint, TC.FingerPrint>(ctx, this.FingerPrint, obj, TC.DetectedTypeNum.MemberSchema.FingerPrint, this.IsCreating(obj), __FingerPrint_ExportInfo);
					}
				}
				else if (FingerPrint_Ref != null)
				{
					Services.SetChangeLogReference<DetectedTypeNum, FingerPrint.ReferenceObject>(this, TC.DetectedTypeNum.MemberSchema.FingerPrint, this.FingerPrint_Ref);
					Services.SetSingleReference<FingerPrint.ReferenceObject, TC.FingerPrint>(ctx, this.FingerPrint_Ref, obj, TC.DetectedTypeNum.MemberSchema.FingerPrint);
				}
			}
		}

		/// <summary>
		/// Light reference form of this entity. It adds no members of its own, so a fill copies
		/// only what the base reference object fills.
		/// </summary>
		public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
		{
			protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e)
			{
				TC.DetectedTypeNum obj = (TC.DetectedTypeNum) e; // Retype for optimized field access
				base.FillAutomatically(obj);

			}
		}
	}
}

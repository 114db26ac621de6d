/*
 * Mirrors the TC.FingerPrintData entity as a JSON-serializable POCO. FillAutomatically copies
 * entity values in, and ExportToGeminiObject with ExportReferencedObjects copies them back;
 * per-member ignore flags can skip each value in either direction. For the Fingerprint link, the
 * import and export handling dictionaries choose the form: a null entry means a reference-only
 * Fingerprint_Ref, and a non-null entry means an embedded Fingerprint. Protect and Unprotect act
 * only on the embedded form. CanCreate checks the positions and data length before creation.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using System;

namespace TC.Poco
{
	public class FingerPrintData : SellenorDBEntityTC
	{
		[JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
		public Int64? FirstPos;
		[JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
		public Int64? LastPos;
		[JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
		public Byte[] Data;
		[JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
		public Int64? Priority;
		[JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
		public FingerPrint Fingerprint;
		[JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
		public FingerPrint.ReferenceObject Fingerprint_Ref;
        /// <summary>
        /// Both directions are registered with null info, so by default the fingerprint travels as
        /// a reference rather than an embedded object.
        /// </summary>
        public FingerPrintData()
        {
			ImportReferenceHandling[TC.FingerPrintData.MemberSchema.Fingerprint] = null;
			ExportReferenceHandling[TC.FingerPrintData.MemberSchema.Fingerprint] = null;
		}
		#region Mandatory Members

		/// <summary>
		/// These names go to CheckMandatoryMembers before the custom rules run; Priority is
		/// optional.
		/// </summary>
		private static readonly string[] MANDATORY_MEMBERS = new string[] {
			"FirstPos",
			"LastPos",
			"Data"
		};

		#endregion
		#region Plausibility checks

		public override bool CanCreate(out string msg)
		{
			return CheckPlausibility(out msg);
		}

		/// <summary>
		/// The rules run in order and the first one that fails sets msg and returns false; the
		/// messages call FirstPos and LastPos 'StartPosition' and 'EndPosition'.
		/// </summary>
		private bool CheckPlausibility(out string msg)
		{
			// Mandatory check
			if (!CheckMandatoryMembers(MANDATORY_MEMBERS, out msg))
			{
				return false;
			}

			// Zero is rejected for both positions, so each position is strictly positive or
			// strictly negative.
			if (FirstPos == null || FirstPos == 0)
			{
				msg = "'StartPosition' must have a value AND must not be 0";
				return false;
			}

			if (LastPos == null || LastPos == 0)
			{
				msg = "'EndPosition' must have a value AND must not be 0";
				return false;
			}

			if (Data == null || Data.Length == 0)
			{
				msg = "'BinaryValue' must have a value";
				return false;
			}

			// Look for invalid combinations of positions
			if (FirstPos < 0 &&
				LastPos > 0)
			{
				msg = "If 'StartPosition' is negative 'EndPosition' has to be negative as well";
				return false;
			}

			if ((FirstPos > 0 && LastPos > 0) ||
				(FirstPos < 0 && LastPos < 0))
			{
				// When both signs match, equal values pass; for example, -5..-2 passes but -2..-5
				// fails.
				if (FirstPos > LastPos)
				{
					msg = "'EndPosition' must be greater than 'StartPosition'";
					return false;
				}
			}

			// Inclusive span: 3..10 gives 8 and -5..-1 gives 5; with mixed signs, 4..-1 gives
			// |-1-4|+1 = 6.
			long length = Math.Abs(LastPos.Value - FirstPos.Value) + 1;

			// A LastPos of -1 lifts the length limit; otherwise 9 bytes of data over the range
			// 3..10 (length 8) fails.
			if (Data.Length > length && LastPos.Value != -1)
			{
				msg = $"Length of data {Data.Length} exceeds maximum length of {length} - consider new value or change 'StartPosition' or 'EndPosition'";
				return false;
			}

			msg = String.Empty;
			return true;
		}

		#endregion
		protected override void FillAutomatically(SellenorDBEntity e, Boolean noid)
		{
			// The cast throws InvalidCastException if e is not a TC.FingerPrintData.
			var eTyped = (TC.FingerPrintData)e;
			// Base values are filled first, then each scalar is copied unless its Gemini2Poco flag
			// is set.
			base.FillAutomatically(eTyped, noid);
			if (!FirstPos_Gemini2Poco_Ignore)
			{
				FirstPos = eTyped.FirstPos;
			}
			if (!LastPos_Gemini2Poco_Ignore)
			{
				LastPos = eTyped.LastPos;
			}
			if (!Data_Gemini2Poco_Ignore)
			{
				Data = eTyped.Data;
			}
			if (!Priority_Gemini2Poco_Ignore)
			{
				Priority = eTyped.Priority;
			}
			// Nothing is loaded if the key is absent or the entity has no fingerprint, and the
			// fields already set on the POCO are not cleared. Null info fills only the reference;
			// non-null info embeds a new FingerPrint filled with noid and that info.
			if (ImportReferenceHandling.ContainsKey(TC.FingerPrintData.MemberSchema.Fingerprint))
			{
				var tmp = eTyped.Fingerprint;
				if (tmp != null)
				{
					ImportInfo importInfo = ImportReferenceHandling[TC.FingerPrintData.MemberSchema.Fingerprint];
					if (importInfo == null)
					{
						Fingerprint_Ref = new FingerPrint.ReferenceObject();
						Fingerprint_Ref.Fill(tmp);
					}
					else
					{
						Fingerprint = new FingerPrint();
						Fingerprint.FillEmbedded(tmp, noid, importInfo);
					}
				}
			}
		}
		protected override void ProtectAutomatically(IDataProtector dataProtector)
		{
			// When the import key is present it decides the outcome and export handling is not
			// consulted; only an embedded Fingerprint, marked by non-null info, is protected.
			if(ImportReferenceHandling.ContainsKey(TC.FingerPrintData.MemberSchema.Fingerprint))
			{
				if(ImportReferenceHandling[TC.FingerPrintData.MemberSchema.Fingerprint] != null)
				{
					Fingerprint?.Protect(dataProtector);
				}
			}
			else if(ExportReferenceHandling.ContainsKey(TC.FingerPrintData.MemberSchema.Fingerprint))
			{
				if(ExportReferenceHandling[TC.FingerPrintData.MemberSchema.Fingerprint] != null)
				{
					Fingerprint?.Protect(dataProtector);
				}
			}
		}
		protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{
			// Mirrors ProtectAutomatically so that the same embedded Fingerprint is unprotected
			// under the same conditions.
			if(ImportReferenceHandling.ContainsKey(TC.FingerPrintData.MemberSchema.Fingerprint))
			{
				if(ImportReferenceHandling[TC.FingerPrintData.MemberSchema.Fingerprint] != null)
				{
					Fingerprint?.Unprotect(dataProtector);
				}
			}
			else if(ExportReferenceHandling.ContainsKey(TC.FingerPrintData.MemberSchema.Fingerprint))
			{
				if(ExportReferenceHandling[TC.FingerPrintData.MemberSchema.Fingerprint] != null)
				{
					Fingerprint?.Unprotect(dataProtector);
				}
			}
		}
		#region Conversion Directions

		#region Gemini to POCO

		/// <summary>
		/// The flags default to false, so every member converts until a flag is set.
		/// </summary>
		[JsonIgnore]
		protected Boolean FirstPos_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected Boolean LastPos_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected Boolean Data_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected Boolean Priority_Gemini2Poco_Ignore { get; set; }

		protected void DeactivateAllGemini2Poco()
		{
			FirstPos_Gemini2Poco_Ignore = true;
			LastPos_Gemini2Poco_Ignore = true;
			Data_Gemini2Poco_Ignore = true;
			Priority_Gemini2Poco_Ignore = true;
		}

		#endregion

		#region POCO to Gemini

		[JsonIgnore]
		protected Boolean FirstPos_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected Boolean LastPos_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected Boolean Data_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected Boolean Priority_Poco2Gemini_Ignore { get; set; }

		protected void DeactivateAllPoco2Gemini()
		{
			FirstPos_Poco2Gemini_Ignore = true;
			LastPos_Poco2Gemini_Ignore = true;
			Data_Poco2Gemini_Ignore = true;
			Priority_Poco2Gemini_Ignore = true;
		}

		#endregion

		#endregion

		public override void ExportToGeminiObject(SellenorDBEntity entity)
		{
			var entityTyped = (TC.FingerPrintData)entity;
			// Null values leave the entity's existing value in place, so this export cannot clear
			// a field.
			base.ExportToGeminiObject(entityTyped);

			if (!FirstPos_Poco2Gemini_Ignore)
			{
				if (FirstPos.HasValue)
				{
					entityTyped.FirstPos = FirstPos.Value;
				}
			}
			if (!LastPos_Poco2Gemini_Ignore)
			{
				if (LastPos.HasValue)
				{
					entityTyped.LastPos = LastPos.Value;
				}
			}
			if (!Data_Poco2Gemini_Ignore)
			{
				if (Data != null)
				{
					entityTyped.Data = Data;
				}
			}
			if (!Priority_Poco2Gemini_Ignore)
			{
				if (Priority.HasValue)
				{
					entityTyped.Priority = Priority.Value;
				}
			}
		}
		public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
		{
			var entityTyped = (TC.FingerPrintData)entity;
			base.ExportReferencedObjects(ctx, entityTyped);
			// Null export info links the fingerprint by reference from Fingerprint_Ref. Non-null
			// info writes the embedded Fingerprint, passes IsCreating and exportInfo, and lets
			// LogAsReference choose how the change is logged. If the matching field is null,
			// nothing is done.
			if (ExportReferenceHandling.ContainsKey(TC.FingerPrintData.MemberSchema.Fingerprint))
			{
				ExportInfo exportInfo = ExportReferenceHandling[TC.FingerPrintData.MemberSchema.Fingerprint];
				if (exportInfo == null)
				{
					if (Fingerprint_Ref != null)
					{
						Services.SetChangeLogReference<FingerPrintData, FingerPrint.ReferenceObject>(
							this, 
							TC.FingerPrintData.MemberSchema.Fingerprint, 
							Fingerprint_Ref);
						Services.SetSingleReference<FingerPrint.ReferenceObject, TC.FingerPrint>(
							ctx,
							Fingerprint_Ref,
							entityTyped, 
							TC.FingerPrintData.MemberSchema.Fingerprint);
					}
				}
				else
				{
					if (Fingerprint != null)
					{
						Services.SetChangeLogObject<FingerPrintData, FingerPrint>(
							this,
							TC.FingerPrintData.MemberSchema.Fingerprint, 
							Fingerprint, 
							exportInfo.LogAsReference);
						Services.SetSingleObject<FingerPrint, TC.FingerPrint>(
							ctx,
							Fingerprint,
							entityTyped,
							TC.FingerPrintData.MemberSchema.Fingerprint, 
							IsCreating(entityTyped), 
							exportInfo);
					}
				}
			}
		}
		public new class ReferenceObject : SellenorDBEntityTC.ReferenceObject
		{
			/// <summary>
			/// Only casts the entity and delegates to the base; the cast throws
			/// InvalidCastException for any other entity type.
			/// </summary>
			protected override void FillAutomatically(SellenorDBEntity e)
			{
				var eTyped = (TC.FingerPrintData)e;
				base.FillAutomatically(eTyped);
			}
			public ReferenceObject() 
            {
            }
		}
	}
}

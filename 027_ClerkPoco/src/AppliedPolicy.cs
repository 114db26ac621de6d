/*
 * Maps a Clerk.AppliedPolicy entity to a JSON-serializable POCO and back. FillAutomatically runs
 * the base fill and then copies each field from the entity. ExportToGeminiObject runs the base
 * export and then writes the fields back to the entity. Each direction has its own per-field
 * ignore flags, which are false by default, so every field is copied unless a subclass sets a flag
 * or calls a DeactivateAll method. Export skips null POCO values, so an unset field leaves the
 * entity's value untouched.
 */
using System;
using System.Collections.Generic;
using Gemini = MelvoRa.Gemini;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;

namespace Clerk.Poco
{
	public class AppliedPolicy : SellenorDBEntityClerk
	{
		/// <summary>
		/// NullValueHandling.Ignore leaves a null field out of the serialized JSON, so fields that
		/// were ignored during the fill do not appear as nulls.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public DateTime? ApplicationDate;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string AppliedPolicyOneTime;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string AppliedPolicyPeriodic;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<string> AffectedAbsences;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string AffectedUser;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string AffectedUserIdentifier;

		/// <summary>
		/// The cast throws InvalidCastException when e is not a Clerk.AppliedPolicy. The base fill
		/// runs before the type-specific fields are copied.
		/// </summary>
		protected override void FillAutomatically(SellenorDBEntity e, bool noid)
		{
			var a = (Clerk.AppliedPolicy) e;

			base.FillAutomatically(a, noid);

			if (!ApplicationDate_Gemini2Poco_Ignore)
			{
				// The date is converted here, and the absence list through
				// ConvertSellenorWStringArray below, while the plain strings are assigned
				// directly.
				ApplicationDate = PocoEntity.ConvertSellenorDateTime(a.ApplicationDate);
			}
			if (!AppliedPolicyOneTime_Gemini2Poco_Ignore)
			{
				AppliedPolicyOneTime = a.AppliedPolicyOneTime;
			}
			if (!AppliedPolicyPeriodic_Gemini2Poco_Ignore)
			{
				AppliedPolicyPeriodic = a.AppliedPolicyPeriodic;
			}
			if (!AffectedAbsences_Gemini2Poco_Ignore)
			{
				AffectedAbsences = PocoEntity.ConvertSellenorWStringArray(a.AffectedAbsences);
			}
			if (!AffectedUser_Gemini2Poco_Ignore)
			{
				AffectedUser = a.AffectedUser;
			}
			if (!AffectedUserIdentifier_Gemini2Poco_Ignore)
			{
				AffectedUserIdentifier = a.AffectedUserIdentifier;
			}
		}

		protected override void ProtectAutomatically(IDataProtector dataProtector)
		{
		}

		protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{
		}

#region Deactivation of Gemini2Poco single clerk values

		/// <summary>
		/// JsonIgnore keeps the flags out of the serialized POCO; they only steer the copies in
		/// FillAutomatically.
		/// </summary>
		[JsonIgnore]
		protected bool ApplicationDate_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool AppliedPolicyOneTime_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool AppliedPolicyPeriodic_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool AffectedAbsences_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool AffectedUser_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool AffectedUserIdentifier_Gemini2Poco_Ignore { get; set; }

		/// <summary>
		/// A subclass can call this and then clear single flags so that only the chosen fields are
		/// copied from the entity.
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
			ApplicationDate_Gemini2Poco_Ignore = true;
			AppliedPolicyOneTime_Gemini2Poco_Ignore = true;
			AppliedPolicyPeriodic_Gemini2Poco_Ignore = true;
			AffectedAbsences_Gemini2Poco_Ignore = true;
			AffectedUser_Gemini2Poco_Ignore = true;
			AffectedUserIdentifier_Gemini2Poco_Ignore = true;
		}

#endregion Deactivation of Gemini2Poco single clerk values

#region Deactivation of Poco2Gemini single clerk values

		/// <summary>
		/// These flags are independent of the Gemini2Poco ones, so a field can be read from the
		/// entity but never written back, or the reverse.
		/// </summary>
		[JsonIgnore]
		protected bool ApplicationDate_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool AppliedPolicyOneTime_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool AppliedPolicyPeriodic_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool AffectedAbsences_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool AffectedUser_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool AffectedUserIdentifier_Poco2Gemini_Ignore { get; set; }

		protected void DeactivateAllPoco2Gemini()
		{
			ApplicationDate_Poco2Gemini_Ignore = true;
			AppliedPolicyOneTime_Poco2Gemini_Ignore = true;
			AppliedPolicyPeriodic_Poco2Gemini_Ignore = true;
			AffectedAbsences_Poco2Gemini_Ignore = true;
			AffectedUser_Poco2Gemini_Ignore = true;
			AffectedUserIdentifier_Poco2Gemini_Ignore = true;
		}

#endregion Deactivation of Poco2Gemini single clerk values

		/// <summary>
		/// A field is written only when its flag is clear and the POCO holds a value. For example,
		/// after deserializing JSON that carried only AffectedUser, every other field is null, so
		/// only a.AffectedUser changes.
		/// </summary>
		public override void ExportToGeminiObject(SellenorDBEntity entity)
		{
			var a = (Clerk.AppliedPolicy) entity;
			base.ExportToGeminiObject(a);

			if (!ApplicationDate_Poco2Gemini_Ignore && ApplicationDate.HasValue)
			{
				a.ApplicationDate = PocoEntity.ConvertSellenorDateTime(ApplicationDate.Value);
			}
			if (!AppliedPolicyOneTime_Poco2Gemini_Ignore && AppliedPolicyOneTime != null)
			{
				a.AppliedPolicyOneTime = AppliedPolicyOneTime;
			}
			if (!AppliedPolicyPeriodic_Poco2Gemini_Ignore && AppliedPolicyPeriodic != null)
			{
				a.AppliedPolicyPeriodic = AppliedPolicyPeriodic;
			}
			if (!AffectedAbsences_Poco2Gemini_Ignore && AffectedAbsences != null)
			{
				a.AffectedAbsences = PocoEntity.ConvertSellenorWStringArray(AffectedAbsences);
			}
			if (!AffectedUser_Poco2Gemini_Ignore && AffectedUser != null)
			{
				a.AffectedUser = AffectedUser;
			}
			if (!AffectedUserIdentifier_Poco2Gemini_Ignore && AffectedUserIdentifier != null)
			{
				a.AffectedUserIdentifier = AffectedUserIdentifier;
			}
		}

		/// <summary>
		/// The only step is the base export; the cast just checks the entity type first.
		/// </summary>
		public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
		{
			var a = (Clerk.AppliedPolicy) entity;

			base.ExportReferencedObjects(ctx, a);
		}

		/// <summary>
		/// Its fill only checks the entity type and delegates to the base, so it maps none of the
		/// fields above.
		/// </summary>
		public class ReferenceObject : SellenorDBEntityClerk.ReferenceObject
		{
			protected override void FillAutomatically(SellenorDBEntity e)
			{
				var a = (Clerk.AppliedPolicy) e;

				base.FillAutomatically(a);
			}
		}
	}
}

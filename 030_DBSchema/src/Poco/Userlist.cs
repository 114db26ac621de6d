/*
 * Maps a DBSchema.Userlist entity to a JSON-serializable object and back again. Each of the five
 * data fields has two flags: a set Gemini2Poco flag makes FillAutomatically skip the field on
 * import, and a set Poco2Gemini flag makes ExportToGeminiObject skip it on export. The constructor
 * sets the import flags for OwnerAddress and Deleted, so by default those two fields are not read
 * from the entity. Export also skips null fields, so a null here never clears a value on the
 * entity.
 */
namespace DBSchema.Poco
{
	using MelvoRa.Gemini.Poco;
	using Newtonsoft.Json;
	using System;

	#region POCO CLASS

	public class Userlist:SellenorDBEntity
	{	
			#region PLAIN DATA
			public Userlist()
			{
				OwnerAddress_Gemini2Poco_Ignore = true;
				Deleted_Gemini2Poco_Ignore = true;
			}

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string OwnerAddress;

		/// <summary>
		/// The base fill runs first, and then LastModDate is taken from PocoEntity.GetCheckDateTime
		/// on the same entity.
		/// </summary>
		protected override void FillManually(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
		{
			base.FillManually(e, noid);
			LastModDate = PocoEntity.GetCheckDateTime(e);
		}

		[JsonIgnore]
		protected bool OwnerAddress_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected bool OwnerAddress_Poco2Gemini_Ignore { get; set; }

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string RestrictedAddress;

		[JsonIgnore]
		protected bool RestrictedAddress_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected bool RestrictedAddress_Poco2Gemini_Ignore { get; set; }

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public DateTime? LastUsed;

		[JsonIgnore]
		protected bool LastUsed_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected bool LastUsed_Poco2Gemini_Ignore { get; set; }

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? UseCount;

		[JsonIgnore]
		protected bool UseCount_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected bool UseCount_Poco2Gemini_Ignore { get; set; }

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? Deleted;

		[JsonIgnore]
		protected bool Deleted_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected bool Deleted_Poco2Gemini_Ignore { get; set; }
		#endregion
		#region AUTOMATIC CONVERSION ROUTINES

		protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
		{
			// Throws InvalidCastException if e is not a DBSchema.Userlist.
			var entity = (DBSchema.Userlist)e;
			base.FillAutomatically(entity, noid);
			if (!OwnerAddress_Gemini2Poco_Ignore)
				OwnerAddress = entity.OwnerAddress;
			if (!RestrictedAddress_Gemini2Poco_Ignore)
				RestrictedAddress = entity.RestrictedAddress;
			if (!LastUsed_Gemini2Poco_Ignore)
				LastUsed = PocoEntity.ConvertSellenorDateTime(entity.LastUsed);
			if (!UseCount_Gemini2Poco_Ignore)
				UseCount = entity.UseCount;
			if (!Deleted_Gemini2Poco_Ignore)
				Deleted = entity.Deleted;
		}

		/// <summary>
		/// No field of this class is passed to the IDataProtector, so both protect hooks are empty.
		/// </summary>
		protected override void ProtectAutomatically(IDataProtector dataProtector)
		{
			
		}

		protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{
			
		}

		#endregion
	

		/// <summary>
		/// These helpers only set flags and never clear them; to turn one field back on, reset its
		/// own property.
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
			OwnerAddress_Gemini2Poco_Ignore = true;
			RestrictedAddress_Gemini2Poco_Ignore = true;
			LastUsed_Gemini2Poco_Ignore = true;
			UseCount_Gemini2Poco_Ignore = true;
			Deleted_Gemini2Poco_Ignore = true;
		}

		protected void DeactivateAllPoco2Gemini()
		{
			OwnerAddress_Poco2Gemini_Ignore = true;
			RestrictedAddress_Poco2Gemini_Ignore = true;
			LastUsed_Poco2Gemini_Ignore = true;
			UseCount_Poco2Gemini_Ignore = true;
			Deleted_Poco2Gemini_Ignore = true;
		}
		public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
		{
			var ex = (DBSchema.Userlist)entity;
			base.ExportToGeminiObject(ex);
			// Example: with OwnerAddress null and its flag false, ex.OwnerAddress keeps whatever
			// value it already had.
			if (!OwnerAddress_Poco2Gemini_Ignore && OwnerAddress != null)
				ex.OwnerAddress = OwnerAddress;
			if (!RestrictedAddress_Poco2Gemini_Ignore && RestrictedAddress != null)
				ex.RestrictedAddress = RestrictedAddress;
			if (!LastUsed_Poco2Gemini_Ignore && LastUsed != null)
				ex.LastUsed = PocoEntity.ConvertSellenorDateTime(LastUsed.Value);
			if (!UseCount_Poco2Gemini_Ignore && UseCount != null)
				ex.UseCount = UseCount.Value;
			if (!Deleted_Poco2Gemini_Ignore && Deleted != null)
				ex.Deleted = Deleted.Value;
		}

		/// <summary>
		/// There are no reference fields here, so this adds only the type cast before the base
		/// export.
		/// </summary>
		public override void ExportReferencedObjects(MelvoRa.Gemini.SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
		{
			var ex = (DBSchema.Userlist)entity;
			base.ExportReferencedObjects(ctx, ex);
		}
	
		public class ReferenceObject:SellenorDBEntity.ReferenceObject
		{
			/// <summary>
			/// Casting first makes a non-Userlist entity fail here, before the base fill runs.
			/// </summary>
			protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e)
			{
				var entity = (DBSchema.Userlist)e;
				base.FillAutomatically(entity);
			}
		}
	}

	#endregion
}

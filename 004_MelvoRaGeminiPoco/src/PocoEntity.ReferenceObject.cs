using Newtonsoft.Json;

using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace MelvoRa.Gemini.Poco
{
	public partial class PocoEntity
	{
		public abstract class ReferenceObject : IPocoReferenceObject
		{
			public long? ObjectID { get; set; }

			public string DisplayName { get; set; }


			[JsonIgnore]
			public IChangeCollector ChangeLogData { get; set; }


			/// <summary>
			/// Fill reference object with SellenorDBEntity
			/// </summary>
			/// <param name="entity">Gemini entity</param>
			public void Fill(SellenorDBEntity entity)
			{
				// DisplayName takes the entity's GeminiID, not a separate display field.
				ObjectID = entity.ObjectID;
				DisplayName = entity.GeminiID;

				FillAutomatically(entity);
				FillManually(entity);
			}

			protected virtual void FillAutomatically(SellenorDBEntity entity)
			{
				// Nothing to do
			}

			// ReSharper disable once VirtualMemberNeverOverridden.Global
			protected virtual void FillManually(SellenorDBEntity entity)
			{
				// Nothing to do
			}

			/// <summary>
			/// Imports a gemini object to our Poco class exported as a class to caller
			/// </summary>
			/// <param name="entities">List of SellenorDBEntity objects</param>
			/// <returns>List[TPoco].</returns>
			public static System.Collections.Generic.List<TPocoRef> Import<TPocoRef, TGemini>(System.Collections.Generic.IEnumerable<TGemini> entities) where TPocoRef : ReferenceObject, new()
				where TGemini : SellenorDBEntity, new()
			{
				// Unlike PocoEntity.Import, this applies no access checks or filters, so every
				// input entity yields one reference.
				var myList = new System.Collections.Generic.List<TPocoRef>();

				foreach (var entity in entities)
				{
					// Create Poco object and fill
					var aPoco = new TPocoRef();

					// Fill in Poco object
					aPoco.Fill(entity);

					myList.Add(aPoco);
				}

				return myList;
			}
		}
	}
}

/*
 * Static helpers that move POCO data onto database entities and back. The Set* methods resolve one
 * relation of a target entity: references are looked up only by ObjectID, while embedded objects
 * go through LoadOrCreateEntity, which loads by ID, finds by ExportInfo.Selector, reuses an
 * existing single relation or creates, and then exports recursively. Each resolved entity is
 * reported through the POCO's ChangeLogData, so most of these methods need the collectors that the
 * SetChangeLog* methods hand out beforehand. ExportToGeminiObject runs a top-level export in a
 * fixed order that ends by saving all changed entities. The remaining helpers convert dates
 * between timezones and UTC and turn entities into JSON through POCOs and back.
 */
using MelvoRa.Cymerel;
using MelvoRa.Gemini.Serializer;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace MelvoRa.Gemini.Poco
{
	public partial class Services
	{
		/// <summary>
		/// Binds one reference relation of target to an existing entity. Null ObjectID gives a 400,
		/// 0 clears the relation, and any other ID must exist in the context or a 404 is thrown.
		/// The collector of source learns the chosen entity before the relation is written.
		/// </summary>
		public static void SetSingleReference<TPocoRef, TGemini>( SellenorDBContext context, TPocoRef source, SellenorDBEntity target, SellenorRFLSchemaElement targetSchemaElement )
			where TPocoRef : IPocoReferenceObject
			where TGemini : SellenorDBEntity
		{
			// A reference without an ObjectID cannot be resolved at all, so it is a bad request,
			// unlike an unknown ID, which is reported as not found.
			if ( source.ObjectID == null )
			{
				string msg = "Missing object ID on " + targetSchemaElement.GetTypeName( 50 ) + " reference object!";
				throw new PocoException( HttpStatusCode.BadRequest, msg );
			}
			// ObjectID 0 means no reference: the collector records a null entity and the relation
			// is cleared without any database lookup.
			if ( source.ObjectID.Value == 0 )
			{
				source.ChangeLogData.SetEntity( null );
				targetSchemaElement.SetData( target, null );
				return;
			}
			// The lookup is scoped to the related schema of the element, and a null result means
			// the ID is unknown there.
			SellenorDBEntity existingObject = context.LoadEntityByID( targetSchemaElement.RelatedSchema, source.ObjectID.Value );
			if ( existingObject == null )
			{
				string msg = String.Format( "{0} with ID {1} was not found (REF)!", targetSchemaElement.GetTypeName( 50 ), source.ObjectID.Value );
				throw new PocoException( HttpStatusCode.NotFound, msg );
			}
			source.ChangeLogData.SetEntity( existingObject );
			targetSchemaElement.SetData( target, existingObject );
		}

		/// <summary>
		/// Resolves a multi reference with a single query: every item's ObjectID becomes one node
		/// of an OR selector, the loaded collection must match the requested IDs one for one, and
		/// it then replaces the relation. Example: IDs 5, 7 and 9 where 9 does not exist load two
		/// entities, so 5 and 7 are removed from searchIDs and the message names only 9.
		/// </summary>
		public static void SetMultiReference<TPocoRef, TGemini>( SellenorDBContext context, IEnumerable<TPocoRef> source, SellenorDBEntity target, SellenorRFLSchemaElement targetSchemaElement )
			where TPocoRef : IPocoReferenceObject
			where TGemini : SellenorDBEntity, new()
		{
			int i = 1;
			var searchIDs = new Dictionary<long, TPocoRef>();
			SellenorDBSelector selector = new SellenorDBSelector( SellenorDBFilter.Binding.OR );
			foreach ( var item in source )
			{
				// i is the 1-based position of the item in source and appears only in messages.
				if ( item.ObjectID == null )
				{
					string msg = String.Format( "Missing object ID on {0} reference object #{1}!", targetSchemaElement.GetTypeName( 50 ), i );
					throw new PocoException( HttpStatusCode.BadRequest, msg );
				}
				// A repeated ID is rejected; otherwise the dictionary would keep only the last
				// item with that ID, and only that item's collector would receive the entity.
				if ( searchIDs.ContainsKey( item.ObjectID.Value ) )
				{
					string msg = String.Format( "Duplicate object ID on {0} reference object #{1}!", targetSchemaElement.GetTypeName( 50 ), i );
					throw new PocoException( HttpStatusCode.BadRequest, msg );
				}
				searchIDs[item.ObjectID.Value] = item;
				selector.AddNode( SellenorDBFilter.F( SellenorDBEntity.MemberSchema.ID, item.ObjectID.Value ) );
				i++;
			}
			if ( searchIDs.Count != 0 )
			{
				SellenorDBCollection<TGemini> refObjs;
				context.LoadEntities( out refObjs, selector );
				// A count mismatch means some IDs were not found; removing the IDs that did load
				// leaves only the missing ones, which are joined into the message ({1} is the type
				// name, {0} the IDs).
				if ( refObjs.Count != searchIDs.Count )
				{
					foreach ( var pair in refObjs )
						searchIDs.Remove( pair.ObjectID );
					string msg = String.Format( "{1} with ID(s) {0} was/were not found (REF)!", StringJoin( ", ", searchIDs.Keys ), targetSchemaElement.GetTypeName( 50 ) );
					throw new PocoException( HttpStatusCode.NotFound, msg );
				}
				foreach ( var pair in refObjs )
				{
					// Each loaded entity is matched back to the POCO that requested it by ID, so
					// the order of refObjs does not have to follow the order of source.
					searchIDs[pair.ObjectID].ChangeLogData.SetEntity( pair );
				}
				targetSchemaElement.SetData( target, refObjs );
			}
			else
			{
				// With no items the relation is cleared to null rather than set to an empty
				// collection.
				targetSchemaElement.SetData( target, null );
			}
		}

		/// <summary>
		/// Handles an embedded single object. An ID of exactly 0 clears the relation; otherwise the
		/// entity is resolved by LoadOrCreateEntity with the action text CREATING or UPDATING and
		/// stored in the relation. With info.DeleteUnused the previously related entity is read
		/// first and deleted when it differs from the new one.
		/// </summary>
		public static void SetSingleObject<TPoco, TGemini>( SellenorDBContext context, TPoco source, SellenorDBEntity target, SellenorRFLSchemaElement targetSchemaElement, bool isCreating, ExportInfo info )
			where TPoco : IPocoEntity
			where TGemini : SellenorDBEntity, new()
		{
			if ( source.ID != null && source.ID.Value == 0 )
			{
				TGemini delTarget = null;
				// The old entity has to be read before SetData clears the relation, because
				// afterwards it can no longer be reached from target.
				if ( info.DeleteUnused )
					targetSchemaElement.GetData<TGemini>( target, out delTarget );
				source.ChangeLogData.SetEntity( null );
				targetSchemaElement.SetData( target, null );
				context.DeleteEntity( delTarget );
				return;
			}
			SellenorDBEntity foundObject = LoadOrCreateEntity<TPoco, TGemini>( context, source, target, targetSchemaElement, info, isCreating ? "CREATING" : "UPDATING", 1 );
			TGemini delObject = null;
			if ( info.DeleteUnused )
				targetSchemaElement.GetData<TGemini>( target, out delObject );
			targetSchemaElement.SetData( target, foundObject );
			if ( delObject != foundObject )
				context.DeleteEntity( delObject );
		}

		/// <summary>
		/// Multi counterpart: the resolved collection replaces the relation, and with DeleteUnused
		/// every entity of the old collection that is not in the new one is deleted after the
		/// relation has been written. Example: old {A, B, C} and new {B, D} delete A and C. Without
		/// DeleteUnused delCol stays empty and nothing is deleted.
		/// </summary>
		public static void SetMultiObject<TPoco, TGemini>( SellenorDBContext context, IEnumerable<TPoco> sources, SellenorDBEntity target, SellenorRFLSchemaElement targetSchemaElement, bool isCreating, ExportInfo info )
			where TPoco : IPocoEntity
			where TGemini : SellenorDBEntity, new()
		{
			var newCol = LoadOrCreateEntities<TPoco, TGemini>( context, sources, target, targetSchemaElement, info, isCreating ? "CREATING" : "UPDATING" );
			SellenorDBCollection<TGemini> delCol = new SellenorDBCollection<TGemini>();
			if ( info.DeleteUnused )
			{
				// GetData replaces the empty collection created above with the current relation
				// contents, and removing the kept items leaves those dropped from the relation.
				targetSchemaElement.GetData<SellenorDBCollection<TGemini>>( target, out delCol );
				foreach ( var item in newCol )
					delCol.Remove( item );
			}
			targetSchemaElement.SetData( target, newCol );
			foreach ( var del in delCol )
				context.DeleteEntity( del );
		}

		/// <summary>
		/// Prepares logging for a single reference: the parent's collector records the
		/// before-state, then a child collector is created and given to the reference object, which
		/// SetSingleReference later fills through SetEntity. The child collector is created even
		/// when child is null.
		/// </summary>
		public static void SetChangeLogReference<TPocoParent, TPocoRefChild>( TPocoParent parent, SellenorRFLSchemaElement schemaElement, TPocoRefChild child )
			where TPocoParent : class, IPocoEntity
			where TPocoRefChild : class, IPocoReferenceObject
		{
			parent.ChangeLogData.SetBeforeRelationSingle( schemaElement, true );
			var childLog = parent.ChangeLogData.CreateSingleChild( schemaElement, true );
			if ( child != null )
				child.ChangeLogData = childLog;
		}

		/// <summary>
		/// One child collector is created per element, in iteration order; null elements still
		/// cause a collector to be created but receive none. A null collection records only the
		/// before-state.
		/// </summary>
		public static void SetChangeLogReference<TPocoParent, TPocoRefChildren>( TPocoParent parent, SellenorRFLSchemaElement schemaElement, IEnumerable<TPocoRefChildren> children )
			where TPocoParent : class, IPocoEntity
			where TPocoRefChildren : class, IPocoReferenceObject
		{
			parent.ChangeLogData.SetBeforeRelationMulti( schemaElement, true );
			if ( children == null )
				return;
			foreach ( var child in children )
			{
				var childLog = parent.ChangeLogData.CreateMultiChild( schemaElement, true );
				if ( child != null )
					child.ChangeLogData = childLog;
			}
		}

		/// <summary>
		/// Like the reference variant, except that asReference lets the caller choose whether the
		/// relation is logged as a reference; LoadOrCreateEntity later uses the child collector.
		/// </summary>
		public static void SetChangeLogObject<TPocoParent, TPocoChild>( TPocoParent parent, SellenorRFLSchemaElement schemaElement, TPocoChild child, bool asReference )
			where TPocoParent : class, IPocoEntity
			where TPocoChild : class, IPocoEntity
		{
			parent.ChangeLogData.SetBeforeRelationSingle( schemaElement, asReference );
			var childLog = parent.ChangeLogData.CreateSingleChild( schemaElement, asReference );
			if ( child != null )
				child.ChangeLogData = childLog;
		}

		public static void SetChangeLogObject<TPocoParent, TPocoChildren>( TPocoParent parent, SellenorRFLSchemaElement schemaElement, IEnumerable<TPocoChildren> children, bool asReference )
			where TPocoParent : class, IPocoEntity
			where TPocoChildren : class, IPocoEntity
		{
			// Unlike the other SetChangeLog methods, this one tolerates a parent without a
			// collector: the null-conditional calls skip logging, and each child then gets a null
			// ChangeLogData.
			parent.ChangeLogData?.SetBeforeRelationMulti( schemaElement, asReference );
			if ( children == null )
				return;
			foreach ( var child in children )
			{
				var childLog = parent.ChangeLogData?.CreateMultiChild( schemaElement, asReference );
				if ( child != null )
					child.ChangeLogData = childLog;
			}
		}

		/// <summary>
		/// Returns a UTC DateTime truncated to whole seconds, because rebuilding it from its
		/// components drops the fractional part; for example 10:15:30.987 becomes 10:15:30. A null
		/// source is replaced by InvalidDateTime instead of throwing.
		/// </summary>
		public static DateTime GetPocoDateTime( SellenorDateTime source )
		{
			if ( source == null )
				source = SellenorDateTime.InvalidDateTime;
			var d = source.AsUTC().DateTime;
			return new DateTime( d.Year, d.Month, d.Day, d.Hour, d.Minute, d.Second, DateTimeKind.Utc );
		}

		/// <summary>
		/// Reads XML text into a database object, registers every schema of schemaset on it, opens
		/// it and caches all schemata in a new context, then serializes that context into a JSON
		/// string. Both sides keep non-persistent members, and dateAsLocal is passed only to the
		/// XML reader.
		/// </summary>
		public static string ConvertMultiObjectsXml2Json( string xml, SellenorRFLSchemaSet schemaset, bool dateAsLocal )
		{
			var opts = new Serializer.xml.SellenorDBDatabaseXML.Options()
			{
				DateAsLocal = dateAsLocal,
				IgnoreNonPersistant = false
			};
			var db = new Serializer.xml.SellenorDBDatabaseXML( xml, opts );
			foreach ( var schema in schemaset.Schemata )
			{
				db.SchemaSet.RegisterSchema( schema );
			}
			db.Open();
			SellenorDBContext ctx = db.CreateContext();
			ctx.CacheAllSchemata( true );
			Serializer.json.SellenorDBSerializerJSON serializer = new Serializer.json.SellenorDBSerializerJSON(
				new Serializer.json.SellenorDBSerializerJSON.Options( null )
				{
					IgnoreNonPersistant = false
				}
			);
			Serializer.Services.Serialize( serializer, ctx );
			return serializer.AsJsonString();
		}

		/// <summary>
		/// Converts to UTC from given timezone. Full-time result stored in given DateTime argument
		/// </summary>
		/// <param name="dateTime">Given DateTime in this timezone</param>
		/// <param name="timezone">Name of timezone</param>
		/// <param name="startOfDay">Set time-part to 00:00</param>
		public static void ResetTimezone2Utc( ref DateTime dateTime, string timezone, bool startOfDay )
		{
			// A null or empty timezone leaves dateTime untouched, so no conversion happens.
			if ( String.IsNullOrEmpty( timezone ) )
				return;
			var gdt = new SellenorDateTime( dateTime );
			// With startOfDay the time part is dropped before conversion, so the result is local
			// midnight expressed in UTC; in a zone two hours ahead of UTC, local 14:30 becomes
			// 22:00 UTC of the previous day.
			if ( startOfDay )
				gdt = gdt.Date;
			dateTime = SellenorDateTime.FromTimezone( gdt, timezone ).AsUTC().DateTime;
		}

		/// <summary>
		/// Converts nullable DateTime to UTC from given timezone. Full-time result stored in given DateTime argument
		/// </summary>
		/// <param name="dateTime">Given DateTime in this timezone</param>
		/// <param name="timezone">Name of timezone</param>
		public static void ResetTimezone2Utc( ref DateTime? dateTime, string timezone )
		{
			// A nullable's Value cannot be passed by ref, so it is copied out, converted without
			// start-of-day truncation, and written back.
			if ( dateTime == null || String.IsNullOrEmpty( timezone ) )
				return;
			var d = dateTime.Value;
			ResetTimezone2Utc( ref d, timezone, false );
			dateTime = d;
		}

		/// <summary>
		/// Inverse direction: invalid dates and empty timezones return the raw DateTime unchanged,
		/// and anything else is shifted into the timezone.
		/// </summary>
		public static DateTime ResetUtc2Timezone( SellenorDateTime dateTime, string timezone )
		{
			if ( dateTime.IsInvalid || String.IsNullOrEmpty( timezone ) )
				return dateTime.DateTime;
			return SellenorDateTime.ToTimezone( dateTime, timezone ).ForDateTimeConversion();
		}

		/// <summary>
		/// Order matters: copy the data, record changes, run AfterExport, save the entity if it is
		/// still unsaved and mark it unchanged, run BeforeReferencedObjects, export references
		/// through the entity's own context, run AfterReferencedObjects, then save all changed
		/// entities of that context. Every callback is optional.
		/// </summary>
		public static void ExportToGeminiObject( PocoEntity poco, SellenorDBEntity gemini, ExportParameters exportParameters = null )
		{
			poco.ExportToGeminiObject( gemini );
			poco.ChangeLogData?.AddChanges( gemini );
			exportParameters?.AfterExport?.Invoke( gemini );
			if ( gemini.IsUnsaved )
			{
				gemini.DBContext.UpdateEntity( gemini );
				gemini.SetUnchanged();
			}
			exportParameters?.BeforeReferencedObjects?.Invoke( gemini );
			poco.ExportReferencedObjects( gemini.DBContext, gemini );
			exportParameters?.AfterReferencedObjects?.Invoke( gemini );
			gemini.DBContext.UpdateChangedEntities( true );
		}

		/// <summary>
		/// Optional hooks for the untyped export; each receives the entity being exported.
		/// </summary>
		public class ExportParameters
		{
			public Action<SellenorDBEntity> AfterExport { get; set; }
			public Action<SellenorDBEntity> BeforeReferencedObjects { get; set; }
			public Action<SellenorDBEntity> AfterReferencedObjects { get; set; }
		}

		/// <summary>
		/// Typed twin of the method above with the same sequence of steps; the callbacks receive
		/// TGemini, so no cast is needed.
		/// </summary>
		public static void ExportToGeminiObject<TGemini>( PocoEntity poco, TGemini gemini, ExportParameters<TGemini> exportParameters = null ) where TGemini : SellenorDBEntity, new()
		{
			poco.ExportToGeminiObject( gemini );
			poco.ChangeLogData?.AddChanges( gemini );
			exportParameters?.AfterExport?.Invoke( gemini );
			if ( gemini.IsUnsaved )
			{
				gemini.DBContext.UpdateEntity( gemini );
				gemini.SetUnchanged();
			}
			exportParameters?.BeforeReferencedObjects?.Invoke( gemini );
			poco.ExportReferencedObjects( gemini.DBContext, gemini );
			exportParameters?.AfterReferencedObjects?.Invoke( gemini );
			gemini.DBContext.UpdateChangedEntities( true );
		}

		public class ExportParameters<TGemini> where TGemini : SellenorDBEntity, new()
		{
			public Action<TGemini> AfterExport { get; set; }
			public Action<TGemini> BeforeReferencedObjects { get; set; }
			public Action<TGemini> AfterReferencedObjects { get; set; }
		}

		/// <summary>
		/// A new TPoco is filled from the entity and written as indented JSON with Json.NET.
		/// </summary>
		public static string SerializeToPoco<TPoco, TGemini>( TGemini entity ) where TPoco : PocoEntity, new() where TGemini : SellenorDBEntity, new()
		{
			var poco = new TPoco();
			poco.Fill( entity, true );
			return JsonConvert.SerializeObject( poco, Formatting.Indented );
		}

		/// <summary>
		/// Delegates with a null context, so the overload below creates a memory context.
		/// </summary>
		public static TGemini DeserializeFromPoco<TPoco, TGemini>( string pocoStr ) where TPoco : PocoEntity, new() where TGemini : SellenorDBEntity, new()
		{
			return DeserializeFromPoco<TPoco, TGemini>( null, pocoStr );
		}

		/// <summary>
		/// Reverse of SerializeToPoco: the JSON is read into TPoco, text that deserializes to null
		/// (such as the literal null) is a 400, and the POCO is exported into a new entity marked
		/// as creating, which is returned.
		/// </summary>
		public static TGemini DeserializeFromPoco<TPoco, TGemini>( SellenorDBContext context, string pocoStr ) where TPoco : PocoEntity, new() where TGemini : SellenorDBEntity, new()
		{
			var poco = JsonConvert.DeserializeObject<TPoco>( pocoStr );
			if ( poco == null )
			{
				var sb = "Given data is not valid for type " + typeof( TPoco ).Name + ".";
				throw new PocoException( HttpStatusCode.BadRequest, sb );
			}
			poco.IgnoreMissingLastModDate = true;
			// Without a caller context, a new memory context from SellenorDBDatabase holds the
			// entity.
			context = context ?? SellenorDBDatabase.CreateMemoryContext();
			var gemini = Contexts.CreateInstance<TGemini>( context );
			gemini.SetCreating();
			ExportToGeminiObject( poco, gemini );
			return gemini;
		}

		/// <summary>
		/// Formats IDs for error messages; for example 9 and 12 become "9, 12".
		/// </summary>
		private static string StringJoin( string separator, IEnumerable<long> values )
		{
			return String.Join( separator, values.Select( v => v.ToString() ) );
		}

		/// Loads same objects only once by their ID or their data
		///  -> Objects with same ID are handled as same objects
		///  -> Objects with same data are handled as same objects (which can occur when no ID is given due to createMissing)
		private static SellenorDBCollection<TGemini> LoadOrCreateEntities<TPoco, TGemini>( SellenorDBContext context, IEnumerable<TPoco> sources, SellenorDBEntity target, SellenorRFLSchemaElement targetSchemaElement, ExportInfo info, string action )
			where TPoco : IPocoEntity
			where TGemini : SellenorDBEntity, new()
		{
			SellenorDBCollection<TGemini> coll = new SellenorDBCollection<TGemini>();
			Dictionary<object, object> foundByData = new Dictionary<object, object>();
			Dictionary<long, long> foundByID = new Dictionary<long, long>();
			int i = 1;
			foreach ( var source in sources )
			{
				// Sources with an ID are deduplicated by that ID: the first occurrence is resolved
				// and later ones are skipped, so their collectors get no SetEntity call here.
				if ( source.ID != null )
				{
					if ( foundByID.ContainsKey( source.ID.Value ) )
						continue;
					// NOTE: if found, we still need to set entity which is done in the common part below
					foundByID[source.ID.Value] = 0L;
				}
				else if ( info.Selector != null )
				{
					// Without an ID, the value read through the selector becomes the deduplication
					// key; a null value is a 400.
					object data;
					info.Selector.GetData( source, out data );
					if ( data == null )
					{
						string msg = String.Format( "No data found for {0} for schema {1} #{2} when {3} a {4}.",
							info.Selector.PocoPropertyName,
							targetSchemaElement.GetTypeName( 50 ), i, action, target.ClassName );
						throw new PocoException( HttpStatusCode.BadRequest, msg );
					}
					// Equal selector values count as the same object, so two sources with the same
					// value produce only one entity in the collection.
					if ( foundByData.ContainsKey( data ) )
						continue;
					// NOTE: if found, we still need to set entity which is done in the common part below
					foundByData[data] = null;
				}
				// i advances only for resolved sources, so skipped duplicates do not change the
				// numbers in messages; with sources ID 3, ID 3 and ID 8, the third one is reported
				// as #2.
				var found = LoadOrCreateEntity<TPoco, TGemini>( context, source, target, targetSchemaElement, info, action, i );
				coll.Add( found );
				i++;
			}
			return coll;
		}

		/// Loads or creates specific entity
		/// Method is considering all rules given by ExportInfo and source/start part (for embedding)
		private static TGemini LoadOrCreateEntity<TPoco, TGemini>( SellenorDBContext context, TPoco source, SellenorDBEntity target, SellenorRFLSchemaElement targetSchemaElement, ExportInfo info, string action, int i )
			where TPoco : IPocoEntity
			where TGemini : SellenorDBEntity, new()
		{
			// Define target object based on
			//  source = ID only or data only
			//  source = start object for embedding
			//  target = direct or parent object for embedding
			//  info   = rules for creating and/or updating

			// Just take object ID for look-up
			TGemini found = null;
			if ( source.ID != null )
			{
				// An explicit ID takes priority over both the selector and the existing relation,
				// and it must exist; here a missing ID is a 400, not a 404 as with references.
				context.LoadEntityByID( out found, source.ID.Value );
				if ( found == null )
				{
					// Fail due to missing specific object defined via ID
					string msg = String.Format( "Object with ID {0} was not found for schema {1} #{2} when {3} a {4}.",
						source.ID.Value, targetSchemaElement.GetTypeName( 50 ), i, action, target.ClassName );
					throw new PocoException( HttpStatusCode.BadRequest, msg );
				}
			}
			else if ( info.Selector != null )
			{
				// Provide data via selector
				object lkupData;
				info.Selector.GetData( source, out lkupData );
				if ( lkupData == null )
				{
					string msg = String.Format( "No data found for {0} for schema {1} #{2} when {3} a {4}.",
						info.Selector.PocoPropertyName,
						targetSchemaElement.GetTypeName( 50 ), i, action, target.ClassName );
					throw new PocoException( HttpStatusCode.BadRequest, msg );
				}
				// A single equality filter on info.Selector.SE; several entities may match, and
				// the first loaded one is used.
				SellenorDBSelector selector = new SellenorDBSelector( true );
				selector.AddNode( SellenorDBFilter.F( info.Selector.SE, lkupData,
					SellenorDBFilter.Compare.EQ ) );
				SellenorDBCollection<TGemini> daEntities;
				context.LoadEntities<TGemini>( out daEntities, selector );
				if ( daEntities.Count > 0 )
				{
					found = daEntities[0];
					// Only entities found by data are marked through PocoEntity.SetEmbedded;
					// entities loaded by ID or newly created are not marked here.
					PocoEntity.SetEmbedded( found );
				}
			}
			else if ( targetSchemaElement.IsSingleRelation )
			{
				// Look up for related object first
				targetSchemaElement.GetData<TGemini>( target, out found );

			}
			if ( found == null )
			{
				// Fail due to missing properties needed for selecting the right object
				string msg;
				// Only the selector path with no match, an empty single relation, or a multi
				// relation with neither an ID nor a selector reaches this point. Creation needs
				// info.CreateMissing and source.CanCreate, whose message is appended to the error.
				if ( !info.CreateMissing )
				{
					msg = String.Format( "Not allowed to create {0} #{1} when {2} a {3}.",
						targetSchemaElement.GetTypeName( 50 ), i, action, target.ClassName );
					throw new PocoException( HttpStatusCode.BadRequest, msg );
				}
				if ( !source.CanCreate( out msg ) )
				{
					string errmsg = String.Format( "Not enough data to create {0} #{1} when {2} a {3}: {4}",
						targetSchemaElement.GetTypeName( 50 ), i, action, target.ClassName, msg );
					throw new PocoException( HttpStatusCode.BadRequest, errmsg );
				}
				// A POCO can supply its own schema name for creation when _UseSchemaNameOnCreation
				// is set and the name is not empty; otherwise CreateEntity gets null.
				if ( source._UseSchemaNameOnCreation && !String.IsNullOrEmpty( source._SchemaName ) )
					found = CreateEntity<TGemini>( context, source._SchemaName );
				else
					found = CreateEntity<TGemini>( context, null );
			}
			source.ChangeLogData.SetEntity( found );
			if ( source.IsCreating( found ) )
			{
				// Entities being created always get the full export: data, UpdateEntity,
				// referenced objects, then change recording.
				source.ExportToGeminiObject( found );
				context.UpdateEntity( found );
				source.ExportReferencedObjects( context, found );
				source.ChangeLogData.AddChanges( found );
			}
			else if ( info.ExportData )
			{
				// Existing entities are exported only when info.ExportData is set; the
				// KeepValueIfUnchanged scope covers both the data and the referenced-object
				// export, and it is disposed before the changes are recorded. No UpdateEntity call
				// is made on this path.
				using ( new SellenorDBEntity.KeepValueIfUnchanged( found ) )
				{
					source.ExportToGeminiObject( found );
					source.ExportReferencedObjects( context, found );
				}
				source.ChangeLogData.AddChanges( found );
			}
			return found;
		}

	}
}

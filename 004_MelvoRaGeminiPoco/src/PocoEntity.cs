using System;
using System.Collections.Generic;
using System.Net;
using Newtonsoft.Json;

using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco.Framework.Extensions;
using MelvoRa.Cymerel.Timer;
using MelvoRa.Cymerel.Util;

namespace MelvoRa.Gemini.Poco
{
	public abstract partial class PocoEntity : IPocoEntity
	{
#region Tags

		/// <summary>
		/// Tags are keyed by these strings on the entity, and only their presence is checked, not
		/// their value.
		/// </summary>
		private const string TagNoid    = "TAG-NoId";
		private const string TagEmbedded = "TAG-Embedded";

#endregion
		/// <summary>
		/// Lets CheckConflict accept a save of an existing entity that comes without LastModDate.
		/// </summary>
		public bool IgnoreMissingLastModDate { private get; set; }

		public abstract void SetAccess(ObjAccess.AccessRight ar);
		public abstract void SetChangeLog(ICollection<ObjAccess.ChangeLog> log, ChangeLogConversionFunctions convert);


		/// <summary>
		/// Denotes whether or not meta data like _SchemaName, _Namespace, ..., are filled during export.
		/// </summary>
		/// <value>
		/// If true, meta data is filled.
		/// </value>
		protected Boolean ShowMetaData { get; set; } = true;

		/// <summary>
		/// Defines how entity stores are handled in child objects.
		/// </summary>
		protected Dictionary<SellenorRFLSchemaElement, ExportInfo> ExportReferenceHandling = new ();

		/// <summary>
		/// Defines for certain importable schemas whether or not imports are handled automatically regarding object IDs.
		/// Is only used if schema element is specified in the imported object.
		/// </summary>
		protected Dictionary<SellenorRFLSchemaElement, ImportInfo> ImportReferenceHandling = new ();


		[JsonIgnore]
		public bool _UseSchemaNameOnCreation { get; set; }


		[JsonIgnore]
		public IChangeCollector ChangeLogData { get; set; } = null;

		/// <summary>
		/// Gets or sets the name of the schema.
		/// </summary>
		/// <value>The name of the schema.</value>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string _SchemaName { get; set; }


		/// <summary>
		/// Gets or sets the namespace.
		/// </summary>
		/// <value>The namespace.</value>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string _Namespace { get; set; }


		/// <summary>
		/// Gets or sets the class key.
		/// </summary>
		/// <value>The class key.</value>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string _ClassKey { get; set; }


		/// <summary>
		/// Gets or sets the ID.
		/// </summary>
		/// <value>The ID.</value>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? ID { get; set; }


		/// <summary>
		/// Gets or sets the master identifier.
		/// </summary>
		/// <value>The master ID.</value>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? MasterID { get; set; }


		/// <summary>
		/// Gets or sets the last modified date.
		/// </summary>
		/// <value>The last modified date.</value>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public DateTime? LastModDate { get; set; }


		/// <summary>
		/// Gets or sets the Gemini ID.
		/// </summary>
		/// <value>The Gemini ID.</value>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public String GeminiID { get; set; }


        /// <summary>
        /// The conflict check runs first, so a stale Poco throws before any custom pre-export
        /// action changes the entity.
        /// </summary>
        public virtual void ExportToGeminiObject(SellenorDBEntity entity)
        {
	        // Check for conflict (if necessary)
	        CheckConflict(entity);

	        // Do some custom action before any is executed
	        BeforeExportToGeminiObject(entity);
        }


        /// <summary>
        /// Exports the referenced objects.
        /// </summary>
        /// <param name="ctx">Context.</param>
        /// <param name="entity">Entity.</param>
        public virtual void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
	        // Do nothing
        }


        /// <summary>
        /// By default creation is refused. Subclasses override this to allow it when data is
        /// present.
        /// </summary>
        public virtual bool CanCreate(out string msg)
		{
			msg = "Cannot create object of schema " + _SchemaName + ". No data given.";
			return false;
        }


        /// <summary>
        /// Determines whether this instance is creating object the specified entity.
        /// </summary>
        /// <returns><c>true</c> if this instance is creating the object; otherwise, <c>false</c>.</returns>
        /// <param name="entity">Entity.</param>
        public bool IsCreating(SellenorDBEntity entity)
        {
	        return entity.IsCreating();
        }


        /// <summary>
        /// Determines whether entity belongs a given Poco object is a master entity.
        /// </summary>
        /// <returns><c>true</c> if this is a master entity; otherwise, <c>false</c>.</returns>
        public bool IsMasterEntity()
        {
	        // Null and 0 both mean "no master", so e.g. MasterID 0 returns false.
	        if (MasterID != null)
	        {
		        return MasterID != 0;
	        }

	        // No master identifier given
	        return false;
        }


        /// <summary>
        /// Fills the specified entity.
        /// </summary>
        /// <param name="e">Entity.</param>
        /// <param name="noid">If true, do not check GeminiID.</param>
        public void Fill(SellenorDBEntity e, bool noid)
        {
	        // Automatic fill
	        FillInternal(e, noid);
	        // Fixed order: ids and meta data first, then generated mapping, then hand-written
	        // mapping, so later steps can overwrite earlier ones.
	        FillAutomatically (e, noid);

            // Manual fill by user
	        FillManually (e, noid);
        }

        private void FillInternal(SellenorDBEntity e, bool noid)
        {
	        // Ids and LastModDate are copied only for saved entities with no noid flag or NoId
	        // tag. Otherwise they keep their previous values, which are null on a new Poco.
	        if ((!e.IsUnsaved) && (!noid) && (!IsNoId(e)))
	        {
		        ID = e.ObjectID;
		        MasterID = e.MasterID;
		        GeminiID = e.GeminiID;
		        // Stored in the same normalised form that CheckConflict compares against later.
		        LastModDate = GetCheckDateTime(e);
	        }

	        if (ShowMetaData)
	        {
		        // This cast assumes every SellenorDBEntity passed in is also a SellenorReflection, and it
		        // throws if one is not.
		        _SchemaName = ((SellenorReflection)e).Schema.ClassName;
		        _Namespace = ((SellenorReflection)e).Schema.NamespaceName;
		        _ClassKey = e.ClassKey.Value;
	        }
		}

		protected virtual void FillAutomatically(SellenorDBEntity e, bool noid)
		{
			// Nothing to do
		}

		// ReSharper disable once VirtualMemberNeverOverridden.Global
		protected virtual void FillManually(SellenorDBEntity e, bool noid)
		{
			// Nothing to do
		}


        /// <summary>
        /// Fills the specified entity.
        /// </summary>
        /// <param name="e">Entity.</param>
        public void FillEmbedded(SellenorDBEntity e, bool noid, ImportInfo info)
        {
	        // The caller's reference handling replaces this instance's dictionary, and it is
	        // shared, not copied.
	        if (info.ReferenceHandling != null)
	        {
		        ImportReferenceHandling = info.ReferenceHandling;
	        }

	        // An explicit IgnoreObjectId from the import info wins over the noid argument.
	        Fill(e, info.IgnoreObjectId ?? noid);
        }


        /// <summary>
        /// Protects bound properties by using a delegate.
        /// Throws an <see cref="ArgumentNullException"/> if <paramref name="dataProtector"/> is null.
        /// </summary>
        /// <param name="dataProtector">Data Protector.</param>
        public virtual void Protect(IDataProtector dataProtector)
        {
	        if (dataProtector == null)
	        {
		        throw new ArgumentNullException(nameof(dataProtector));
	        }

	        // Generated protection runs before the manual step, so manual code sees values already
	        // protected.
	        ProtectAutomatically (dataProtector);
	        ProtectManually (dataProtector);
        }

        protected virtual void ProtectAutomatically(IDataProtector dataProtector)
        {
	        // Nothing to do
        }
        // ReSharper disable once VirtualMemberNeverOverridden.Global
        protected virtual void ProtectManually(IDataProtector dataProtector)
        {
	        // Nothing to do
        }


        /// <summary>
        /// Unprotects bound properties by using a delegate.
        /// Throws an <see cref="ArgumentNullException"/> if <paramref name="dataProtector"/> is null.
        /// </summary>
        /// <param name="dataProtector">Data Protector.</param>
        public virtual void Unprotect(IDataProtector dataProtector)
        {
	        if (dataProtector == null)
	        {
		        throw new ArgumentNullException(nameof(dataProtector));
	        }

	        UnprotectAutomatically (dataProtector);
	        UnprotectManually (dataProtector);
        }

        protected virtual void UnprotectAutomatically(IDataProtector dataProtector)
        {
	        // Nothing to do
        }
        // ReSharper disable once VirtualMemberNeverOverridden.Global
        protected virtual void UnprotectManually(IDataProtector dataProtector)
        {
	        // Nothing to do
        }


        protected static DateTime GetCheckDateTime(SellenorDBEntity entity)
        {
	        return Services.GetPocoDateTime(entity.LastModDate);
        }

        /// <summary>
        /// Converts the Poco date the same way as the entity date, so both sides of the conflict
        /// check compare in one form.
        /// </summary>
        private static DateTime GetCheckDateTime(DateTime lastModDate)
        {
	        return Services.GetPocoDateTime(new SellenorDateTime(lastModDate,false));
        }


        protected static List<string> ConvertSellenorWStringArray(SellenorWStringArray arr)
        {
            return arr == null ? null : new List<string>(arr);
        }

        protected static SellenorWStringArray ConvertSellenorWStringArray(List<string> arr)
        {
            return new SellenorWStringArray(arr);
        }

        protected static DateTime ConvertSellenorDateTime(SellenorDateTime dt)
        {
	        return Services.GetPocoDateTime(dt);
        }

        protected static SellenorDateTime ConvertSellenorDateTime(DateTime dt)
        {
	        // A Local kind is flagged to SellenorDateTime. Utc and Unspecified are both passed as
	        // non-local.
	        return new SellenorDateTime(dt, dt.Kind == DateTimeKind.Local);
        }

        protected static String ConvertSellenorTimer(SellenorTimer tim)
        {
            return tim.AsString(true, false);
        }

        protected static SellenorTimer ConvertSellenorTimer(String str)
        {
            return new SellenorTimer(str);
        }

        protected static String ConvertSellenorDuration(SellenorDuration dur)
        {
            return dur.AsString(true, false);
        }

        protected SellenorDuration ConvertSellenorDuration(String ts)
        {
            return SellenorDuration.Parse(ts);
        }

        protected static String Convert(Byte[] b)
        {
            return MelvoRa.Cymerel.Util.Services.FromBinary(b);
        }


        private void CheckConflict(SellenorDBEntity entity)
        {
	        // Entities being created or tagged as embedded skip the check entirely.
	        if (IsCreating(entity) || IsEmbedded(entity))
	        {
		        // New objects cannot have changed in the meantime
		        return;
	        }

	        // Existing objects should not have been changed after the last dates and times were fetched
	        if (LastModDate == null)
	        {
		        // Allow skipping if explicitly requested in e.g. rule load
		        if (IgnoreMissingLastModDate)
		        {
			        return;
		        }

		        var msg = $"Cannot save {((SellenorReflection)entity).Schema.ClassName} with Gemini ID {entity.ObjectID}, if last modification date is not given!";
		        throw new PocoException(HttpStatusCode.BadRequest, msg);
	        }

	        var aGeminiLastDate = GetCheckDateTime(entity);
	        // Optimistic concurrency: the date loaded into the Poco must equal the entity's
	        // current date exactly, else the save fails with 409.
	        if (aGeminiLastDate != GetCheckDateTime(LastModDate.Value))
	        {
		        var msg = $"{((SellenorReflection)entity).Schema.ClassName} with ID {entity.ObjectID} was changed since loading!";
		        throw new PocoException(HttpStatusCode.Conflict, msg);
	        }
        }


        protected bool CheckMandatoryMembers(IEnumerable<string> members, out string msg)
        {
            Type fType = GetType();

            foreach (var method in members)
            {
                // Names that match no public field are skipped silently, not reported as missing.
                var f = fType.GetField(method);

                if (f != null)
                {
                    // Value-type fields are boxed and never null, so they always pass this check.
                    if (f.GetValue(this) == null)
                    {
                        msg = "Mandatory field '" + method + "' was not set in " + fType.Name;
                        return false;
                    }
                }
            }

            msg = null;
            return true;
        }


        #region Export

        /// <summary>
        /// Called before fill is executed to do some action before fill
        /// </summary>
        /// <param name="entity">The entity.</param>
        public virtual void BeforeExportToGeminiObject(SellenorDBEntity entity)
        {
	        // Do nothing in abstract case
        }

        #endregion
        #region Import

        /// <summary>
        /// Imports a gemini object to our Poco class exported as a class to caller
        /// </summary>
        /// <param name="entities">List of SellenorDBEntity objects</param>
        /// <param name="noid">if set to <c>true</c> [noid].</param>
        /// <returns>List[TPoco].</returns>
        public static SellenorList<TPoco> Import<TPoco, TGemini>(IEnumerable<TGemini> entities, bool noid) where TPoco : PocoEntity, new() where TGemini : SellenorDBEntity, new()
        {
            return Import<TPoco, TGemini>(entities, null, noid);
        }


        /// <summary>
        /// Imports a gemini object to our Poco class exported as a class to caller
        /// </summary>
        /// <param name="entities">List of SellenorDBEntity objects</param>
        /// <param name="noid">if set to <c>true</c> [noid].</param>
        /// <returns>List[TPoco].</returns>
        public static SellenorList<TPoco> Import<TPoco, TGemini>(IEnumerable<TGemini> entities, ImportCallbacks<TPoco, TGemini> callbacks = null, bool noid = false) where TPoco : PocoEntity, new() where TGemini : SellenorDBEntity, new()
        {
            // Entities rejected by access or the Use filter are left out, so the result may be
            // shorter than the input.
            var myList = new List<TPoco>();

            foreach (var entity in entities)
            {
	            ObjAccess.AccessRight myAr = null;
	            // With no CheckAccess callback every entity passes and myAr stays null, which
	            // SetAccess then receives.
	            Boolean canAccess = callbacks?.CheckAccess == null || callbacks.CheckAccess.Invoke(entity, out myAr);
	            if (!canAccess)
	            {
		            continue;
	            }

				// Do some action before import
		         callbacks?.BeforeImport?.Invoke(entity);

				// Create Poco object and fill
                var aPoco = new TPoco();

                 // Do some action before Poco is filled
                callbacks?.BeforePocoFill?.Invoke(entity, aPoco);

				// Fill in Poco object
                aPoco.Fill(entity, noid);

                 // Do some action after import
		         callbacks?.AfterImport?.Invoke(entity, aPoco);

		         // Set Access Rights
		        aPoco.SetAccess(myAr);

		         // Set Change Log Data (if necessary)
		         if (callbacks?.GetChangeLog != null)
		         {
			         // The change log is set only when both GetChangeLog and Convert are provided.
			         // Either one alone does nothing.
			         if (callbacks?.Convert != null)
			         {
				         aPoco.SetChangeLog(callbacks.GetChangeLog(entity), callbacks.Convert);
			         }
		         }

                 // Look if object should be used
                 if ((callbacks?.Use == null) || callbacks.Use(entity, aPoco))
                 {
                       myList.Add(aPoco);
                 }
            }

            return new SellenorList<TPoco>(myList);
        }


        public class ChangeLogConversionFunctions
        {
	        public delegate String XmlToJsonCallback(String xml);

	        /// <summary>
	        /// Callback to convert XML to JSON
	        /// </summary>
	        /// <value>The XML to json.</value>
	        public XmlToJsonCallback XmlToJson { get; set; }
        }

        /// <summary>
        /// Defines the callbacks that are used during the import
        /// </summary>
        public class ImportCallbacks<TPoco, TGemini>
        {
	        public delegate Boolean HasAccessCallback(TGemini entity, out ObjAccess.AccessRight ar);
	        public delegate ICollection<ObjAccess.ChangeLog> GetChangeLogCallback(TGemini entity);
	        public delegate void BeforeActionCallback(TGemini entity);
	        public delegate void BeforePocoFillCallback(TGemini entity, TPoco poco);
	        public delegate void AfterActionCallback(TGemini entity, TPoco poco);
	        public delegate Boolean CheckUseCallback(TGemini entity, TPoco poco);


	        /// <summary>
	        /// Callback that denotes whether the caller can access a given object.
	        /// </summary>
	        /// <value>The check access callback.</value>
	        public HasAccessCallback CheckAccess { get; set; }


	        /// <summary>
	        /// Callback that returns the change log of a given entity
	        /// </summary>
	        /// <value>The get change log.</value>
	        public GetChangeLogCallback GetChangeLog { get; set; }


	        public ChangeLogConversionFunctions Convert { get; set; }


	        /// <summary>
	        /// Called before an entity is converted into a Poco object.
	        /// </summary>
	        /// <value>The before action.</value>
	        public BeforeActionCallback BeforeImport { get; set; }


	        /// <summary>
	        /// Called before Poco object is filled
	        /// </summary>
	        /// <value>The before poco fill.</value>
	        public BeforePocoFillCallback BeforePocoFill { get; set; }


	        /// <summary>
	        /// Called after an entity has been converted into a Poco object.
	        /// </summary>
	        /// <value>The after action.</value>
	        public AfterActionCallback AfterImport { get; set; }


	        /// <summary>
	        /// Callback that decides whether an object should be converted into a POCO object.
	        /// </summary>
	        /// <value>The use callback.</value>
	        public CheckUseCallback Use { get; set; }
        }

        /// <summary>
        /// Marks the given entity as being created.
        /// </summary>
        public static void SetCreating(SellenorDBEntity entity)
        {
	        entity.SetCreating();
        }


        /// <summary>
        /// Sets the no identifier.
        /// </summary>
        /// <param name="entity">Entity.</param>
        public static void SetNoId(SellenorDBEntity entity)
        {
	        // The schema is stored as the tag value, but only the tag's presence is tested.
	        entity.SetTag(TagNoid, ((SellenorReflection)entity).Schema);
        }

        protected Boolean IsNoId(SellenorDBEntity entity)
        {
	        var noId = entity.GetTag(TagNoid);
	        return noId != null;
        }


        /// <summary>
        /// Marks the given entity as embedded.
        /// </summary>
        /// <param name="entity">Entity.</param>
        public static void SetEmbedded(SellenorDBEntity entity)
        {
	        entity.SetTag(TagEmbedded, ((SellenorReflection)entity).Schema);
        }

        protected Boolean IsEmbedded(SellenorDBEntity entity)
        {
	        var noId = entity.GetTag(TagEmbedded);
	        return noId != null;
        }

        #endregion
	}
}

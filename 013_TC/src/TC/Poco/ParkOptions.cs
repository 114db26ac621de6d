/*
 * Maps a park options record between the TC.ParkOptions data entity and a JSON-serializable object
 * whose nullable fields mean "not set". FillAutomatically copies entity values in,
 * ExportToGeminiObject copies set fields back out, and ExportReferencedObjects writes the Location
 * member through Services. Per-field flags let a subclass skip single members in either direction.
 * The ImportReferenceHandling and ExportReferenceHandling entries for Location choose between an
 * embedded LocationBase and a bare reference, and the same entries decide whether Protect and
 * Unprotect reach the embedded Location.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using System;
using static System.String;
using MemberSchema = TC.ParkOptions.MemberSchema;


namespace TC.Poco
{
/// <summary>
/// Holds the scalar options as nullable values, so null means "not filled" instead of false or
/// zero.
/// </summary>
public class ParkOptions: SellenorDBEntityTC
{
    /// <summary>
    /// NullValueHandling.Ignore leaves null members out of the JSON, so a partial object serializes
    /// only what was set.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public Boolean? Enabled;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public Int64? Target;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public System.String ResendTimeframes;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public Boolean? DeleteAfterResend;
    
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public Boolean? ExtendSubject;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public Boolean? UseDelay;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public System.String Delay;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public Int64? QueueMaxRetry;

    /// <summary>
    /// Location is the embedded copy and Location_Ref the bare reference; FillAutomatically sets at
    /// most one of them per call, chosen by the import handling entry.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public LocationBase Location;
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public LocationBase.ReferenceObject Location_Ref;

    public class ReferenceObject: SellenorDBEntityTC.ReferenceObject
    {
        protected override void FillAutomatically(SellenorDBEntity e)
        {
            // The cast throws InvalidCastException when e is not a TC.ParkOptions; nothing of its
            // own is read before base takes over.
            var cast_e = (global::TC.ParkOptions)e;
            base.FillAutomatically(cast_e);
        }
    }

    /// <summary>
    /// Creation is never refused here, and msg is left null to show there is no reason text.
    /// </summary>
    public override bool CanCreate(out string msg)
    {
        msg = null;
        return true;
    }

    /// <summary>
    /// Pulls values from the entity into this object after base.FillAutomatically has run; noid is
    /// passed on unchanged to base and to the embedded Location fill.
    /// </summary>
    protected override void FillAutomatically(SellenorDBEntity e, bool noid)
    {
        var gmx = (global::TC.ParkOptions)e;
        base.FillAutomatically(gmx, noid);

# region Assign Non Referenced Properties

        // A set Gemini2Poco flag keeps the current field value, which may be null or one written
        // earlier.
        if (!Enabled_Gemini2Poco_Ignore)
        {
            Enabled = gmx.Enabled;
        }
        if (!Target_Gemini2Poco_Ignore)
        {
            Target = gmx.Target;
        }
        if (!ResendTimeframes_Gemini2Poco_Ignore)
        {
            // The timer and duration members pass through conversion helpers instead of being
            // copied directly.
            ResendTimeframes = ConvertSellenorTimer(gmx.ResendTimeframes);
        }
        if (!DeleteAfterResend_Gemini2Poco_Ignore)
        {
            DeleteAfterResend = gmx.DeleteAfterResend;
        }
        if (!ExtendSubject_Gemini2Poco_Ignore)
        {
            ExtendSubject = gmx.ExtendSubject;
        }
        if (!UseDelay_Gemini2Poco_Ignore)
        {
            UseDelay = gmx.UseDelay;
        }
        if (!Delay_Gemini2Poco_Ignore)
        {
            Delay = ConvertSellenorDuration(gmx.Delay);
        }
        if (!QueueMaxRetry_Gemini2Poco_Ignore)
        {
            QueueMaxRetry = gmx.QueueMaxRetry;
        }
# endregion

# region Assign Referenced & Embeddable Properties

        // Without an entry for Location, both Location and Location_Ref are left untouched.
        if (ImportReferenceHandling.ContainsKey(TC.ParkOptions.MemberSchema.Location))
        {
            ImportInfo importInfoLocation = ImportReferenceHandling[TC.ParkOptions.MemberSchema.Location];
            var location = gmx.Location;
            // A null Location on the entity leaves both fields as they were, so a stale value from
            // earlier is not cleared.
            if (location != null)
            {
                // A null ImportInfo asks for a reference only; a non-null one asks for a full
                // embedded copy filled with that info.
                if (importInfoLocation == null)
                {
                    Location_Ref = new LocationBase.ReferenceObject();
                    Location_Ref.Fill(location);
                }
                else
                {
                    Location = new LocationBase();
                    Location.FillEmbedded(location, noid, importInfoLocation);
                }
            }
        }

# endregion
    }


    /// <summary>
    /// Only the embedded Location is passed to the protector; this type has no protected scalar
    /// members.
    /// </summary>
    protected override void ProtectAutomatically(IDataProtector dataProtector)
    {

# region (De-)Protect Embedded & Referenced
        // The import map wins: if it holds the key, even with a null value, the export map is not
        // consulted.
        if (ImportReferenceHandling.ContainsKey(TC.ParkOptions.MemberSchema.Location))
        {
            // A null entry marks a reference, which has no embedded data to protect.
            if (ImportReferenceHandling[TC.ParkOptions.MemberSchema.Location] != null)
            {
                Location?.Protect(dataProtector);
            }
        }
        else if (ExportReferenceHandling.ContainsKey(TC.ParkOptions.MemberSchema.Location))
        {
            if (ExportReferenceHandling[TC.ParkOptions.MemberSchema.Location] != null)
            {
                Location?.Protect(dataProtector);
            }
        }
# endregion
    }
    /// <summary>
    /// Mirrors ProtectAutomatically with the same key precedence, so one set of handling entries
    /// protects and unprotects the same object.
    /// </summary>
    protected override void UnprotectAutomatically(IDataProtector dataProtector)
    {

# region (De-)Protect Embedded & Referenced
        if (ImportReferenceHandling.ContainsKey(TC.ParkOptions.MemberSchema.Location))
        {
            if (ImportReferenceHandling[TC.ParkOptions.MemberSchema.Location] != null)
            {
                Location?.Unprotect(dataProtector);
            }
        }
        else if (ExportReferenceHandling.ContainsKey(TC.ParkOptions.MemberSchema.Location))
        {
            if (ExportReferenceHandling[TC.ParkOptions.MemberSchema.Location] != null)
            {
                Location?.Unprotect(dataProtector);
            }
        }
# endregion

    }

#region ignore
# region Gemini2Poco
    [JsonIgnore]
    protected bool Enabled_Gemini2Poco_Ignore { get; set; }
    [JsonIgnore]
    protected bool Target_Gemini2Poco_Ignore { get; set; }
    [JsonIgnore]
    protected bool ResendTimeframes_Gemini2Poco_Ignore { get; set; }
    [JsonIgnore]
    protected bool DeleteAfterResend_Gemini2Poco_Ignore { get; set; }
    [JsonIgnore]
    protected bool ExtendSubject_Gemini2Poco_Ignore { get; set; }
    [JsonIgnore]
    protected bool UseDelay_Gemini2Poco_Ignore { get; set; }
    [JsonIgnore]
    protected bool Delay_Gemini2Poco_Ignore { get; set; }
    [JsonIgnore]
    protected bool QueueMaxRetry_Gemini2Poco_Ignore { get; set; }

    /// <summary>
    /// Sets all eight Gemini2Poco flags, so FillAutomatically then copies no scalar field while
    /// still running base and the Location handling.
    /// </summary>
    protected void DeactivateAllGemini2Poco()
    {
        Enabled_Gemini2Poco_Ignore = true;
        Target_Gemini2Poco_Ignore = true;
        ResendTimeframes_Gemini2Poco_Ignore = true;
        DeleteAfterResend_Gemini2Poco_Ignore = true;
        ExtendSubject_Gemini2Poco_Ignore = true;
        UseDelay_Gemini2Poco_Ignore = true;
        Delay_Gemini2Poco_Ignore = true;
        QueueMaxRetry_Gemini2Poco_Ignore = true;
    }
# endregion

# region Poco2Gemini
    [JsonIgnore]
    protected bool Enabled_Poco2Gemini_Ignore { get; set; }
    [JsonIgnore]
    protected bool Target_Poco2Gemini_Ignore { get; set; }
    [JsonIgnore]
    protected bool ResendTimeframes_Poco2Gemini_Ignore { get; set; }
    [JsonIgnore]
    protected bool DeleteAfterResend_Poco2Gemini_Ignore { get; set; }
    [JsonIgnore]
    protected bool ExtendSubject_Poco2Gemini_Ignore { get; set; }
    [JsonIgnore]
    protected bool UseDelay_Poco2Gemini_Ignore { get; set; }
    [JsonIgnore]
    protected bool Delay_Poco2Gemini_Ignore { get; set; }
    [JsonIgnore]
    protected bool QueueMaxRetry_Poco2Gemini_Ignore { get; set; }

    /// <summary>
    /// Sets all eight Poco2Gemini flags, so ExportToGeminiObject writes no scalar field of its own.
    /// </summary>
    protected void DeactivateAllPoco2Gemini()
    {
        Enabled_Poco2Gemini_Ignore = true;
        Target_Poco2Gemini_Ignore = true;
        ResendTimeframes_Poco2Gemini_Ignore = true;
        DeleteAfterResend_Poco2Gemini_Ignore = true;
        ExtendSubject_Poco2Gemini_Ignore = true;
        UseDelay_Poco2Gemini_Ignore = true;
        Delay_Poco2Gemini_Ignore = true;
        QueueMaxRetry_Poco2Gemini_Ignore = true;
    }
# endregion
#endregion

    /// <summary>
    /// Writes the set fields of this object onto the entity after base.ExportToGeminiObject.
    /// </summary>
    public override void ExportToGeminiObject(SellenorDBEntity entity)
    {
        var gmx = (global::TC.ParkOptions)entity;
        base.ExportToGeminiObject(gmx);

# region Assign Non Referenced Properties

        // A field is written only when it is not ignored and not null, so a null here leaves the
        // entity's value as it was and cannot clear it.
        if (!Enabled_Poco2Gemini_Ignore && Enabled != null)
        {
            gmx.Enabled = Enabled.Value;
        }
        if (!Target_Poco2Gemini_Ignore && Target != null)
        {
            gmx.Target = Target.Value;
        }
        if (!ResendTimeframes_Poco2Gemini_Ignore && ResendTimeframes != null)
        {
            gmx.ResendTimeframes = ConvertSellenorTimer(ResendTimeframes);
        }
        if (!DeleteAfterResend_Poco2Gemini_Ignore && DeleteAfterResend != null)
        {
            gmx.DeleteAfterResend = DeleteAfterResend.Value;
        }
        if (!ExtendSubject_Poco2Gemini_Ignore && ExtendSubject != null)
        {
            gmx.ExtendSubject = ExtendSubject.Value;
        }
        if (!UseDelay_Poco2Gemini_Ignore && UseDelay != null)
        {
            gmx.UseDelay = UseDelay.Value;
        }
        if (!Delay_Poco2Gemini_Ignore && Delay != null)
        {
            gmx.Delay = ConvertSellenorDuration(Delay);
        }
        if (!QueueMaxRetry_Poco2Gemini_Ignore && QueueMaxRetry != null)
        {
            gmx.QueueMaxRetry = QueueMaxRetry.Value;
        }
# endregion
    }

    /// <summary>
    /// Writes Location onto the entity, as an embedded object or as a reference, following the
    /// export handling entry.
    /// </summary>
    public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
    {
        var gmx = (global::TC.ParkOptions)entity;
        base.ExportReferencedObjects(ctx, gmx);

# region Assign Referenced Properties
        if (ExportReferenceHandling.ContainsKey(TC.ParkOptions.MemberSchema.Location))
        {
            ExportInfo exportInfoLocation = ExportReferenceHandling[TC.ParkOptions.MemberSchema.Location];
            // A non-null ExportInfo exports the embedded Location; a null one exports
            // Location_Ref.
            if (exportInfoLocation != null)
            {
                if (Location != null)
                {
                    // The change log entry is recorded before the object is set; LogAsReference
                    // comes from the export info.
                    Services.SetChangeLogObject(this, MemberSchema.Location, Location, exportInfoLocation.LogAsReference);
                    // IsCreating(gmx) tells Services whether the owning entity is being created.
                    Services.SetSingleObject<LocationBase, TC.LocationBase>(ctx, Location, gmx, MemberSchema.Location, IsCreating(gmx), exportInfoLocation);
                }
            }
            else
            {
                if (Location_Ref != null)
                {
                    // Reference path: logs and sets only when Location_Ref was filled; otherwise
                    // the entity's Location is left unchanged.
                    Services.SetChangeLogReference(this, MemberSchema.Location, Location_Ref);
                    Services.SetSingleReference<LocationBase.ReferenceObject, TC.LocationBase>(ctx, Location_Ref, gmx, MemberSchema.Location);
                }
            }
        }
# endregion
    }
}

} 

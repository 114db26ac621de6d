/*
 * Carries one updater setting between the TC.UpdateInfo database entity and JSON.
 * FillAutomatically copies every setting from a loaded entity into this object, and
 * ExportToGeminiObject writes back onto an entity only the settings that are set, so a client may
 * send just the ones it wants to change. Both directions call the base class first and then handle
 * the fields declared here. UpdateTimes alone goes through ConvertSellenorTimer instead of a plain
 * copy. Value settings are nullable so that one left out of a request stays null and can be told
 * apart from false or zero.
 */
namespace TC.Poco
{
    using System;
    using MelvoRa.Gemini;
    using MelvoRa.Gemini.Poco;
    using Newtonsoft.Json;

    /// <summary>
    /// Transfer object for an updater setting (TC.UpdateInfo). Null fields are left out of the
    /// JSON and are not written back on export.
    /// </summary>
    public class UpdateInfo : SellenorDBEntityTC
    {
        /// <summary>
        /// The same nullable, skip-when-null pattern holds for every field below; after
        /// deserializing, a setting absent from the JSON stays null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? CanDownload;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? DaysBeforeOld;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? Download;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DownloadParameterBuiltIn;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DownloadParameters;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? DownloadUseCustomParam;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? MayUpdateRarely;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? NoUseCheck;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? NotifySuccess;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? ProxySetting;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? UpdateCheck;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? UpdateHandler;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? UpdateInterval;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string UpdateParameter;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string UpdateParameterBuiltIn;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? UpdateTimeout;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string UpdateTimes;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? UpdateUseCustomParam;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? UseUpdateTimes;

        /// <summary>
        /// Reads the entity into this object. The cast throws an InvalidCastException if the entity
        /// is not a TC.UpdateInfo. Base fields are filled before the settings.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            var o = (TC.UpdateInfo)e;
            base.FillAutomatically(o, noid);
            CanDownload = o.CanDownload;
            DaysBeforeOld = o.DaysBeforeOld;
            Download = o.Download;
            DownloadParameterBuiltIn = o.DownloadParameterBuiltIn;
            DownloadParameters = o.DownloadParameters;
            DownloadUseCustomParam = o.DownloadUseCustomParam;
            MayUpdateRarely = o.MayUpdateRarely;
            NoUseCheck = o.NoUseCheck;
            NotifySuccess = o.NotifySuccess;
            ProxySetting = o.ProxySetting;
            UpdateCheck = o.UpdateCheck;
            UpdateHandler = o.UpdateHandler;
            UpdateInterval = o.UpdateInterval;
            UpdateParameter = o.UpdateParameter;
            UpdateParameterBuiltIn = o.UpdateParameterBuiltIn;
            UpdateTimeout = o.UpdateTimeout;
            // UpdateTimes is the only setting converted rather than copied; ExportToGeminiObject
            // converts it back through ConvertSellenorTimer in the other direction.
            UpdateTimes = ConvertSellenorTimer(o.UpdateTimes);
            UpdateUseCustomParam = o.UpdateUseCustomParam;
            UseUpdateTimes = o.UseUpdateTimes;
        }

        /// <summary>
        /// An updater is made with the external program that embeds it.
        /// </summary>
        public override bool CanCreate(out string msg)
        {
            // No message is needed because creation is never refused here.
            msg = null;
            return true;
        }

        /// <summary>
        /// Writes back only settings that are not null and leaves the entity's current value for
        /// the rest. Example: a request body holding only UpdateInterval = 60 sets o.UpdateInterval
        /// to 60 and leaves CanDownload, UpdateTimes and every other setting as loaded.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            var o = (TC.UpdateInfo)entity;
            base.ExportToGeminiObject(o);
            // Each cast unwraps a nullable value and is reached only after its null check, so it
            // cannot throw.
            if (CanDownload != null) o.CanDownload = (bool)CanDownload;
            if (DaysBeforeOld != null) o.DaysBeforeOld = (long)DaysBeforeOld;
            if (Download != null) o.Download = (bool)Download;
            if (DownloadParameterBuiltIn != null) o.DownloadParameterBuiltIn = DownloadParameterBuiltIn;
            if (DownloadParameters != null) o.DownloadParameters = DownloadParameters;
            if (DownloadUseCustomParam != null) o.DownloadUseCustomParam = (bool)DownloadUseCustomParam;
            if (MayUpdateRarely != null) o.MayUpdateRarely = (bool)MayUpdateRarely;
            if (NoUseCheck != null) o.NoUseCheck = (bool)NoUseCheck;
            if (NotifySuccess != null) o.NotifySuccess = (bool)NotifySuccess;
            if (ProxySetting != null) o.ProxySetting = (long)ProxySetting;
            if (UpdateCheck != null) o.UpdateCheck = (bool)UpdateCheck;
            if (UpdateHandler != null) o.UpdateHandler = (long)UpdateHandler;
            if (UpdateInterval != null) o.UpdateInterval = (long)UpdateInterval;
            if (UpdateParameter != null) o.UpdateParameter = UpdateParameter;
            if (UpdateParameterBuiltIn != null) o.UpdateParameterBuiltIn = UpdateParameterBuiltIn;
            if (UpdateTimeout != null) o.UpdateTimeout = (long)UpdateTimeout;
            if (UpdateTimes != null) o.UpdateTimes = ConvertSellenorTimer(UpdateTimes);
            if (UpdateUseCustomParam != null) o.UpdateUseCustomParam = (bool)UpdateUseCustomParam;
            if (UseUpdateTimes != null) o.UseUpdateTimes = (bool)UseUpdateTimes;
        }

        /// <summary>
        /// Hides the base ReferenceObject with a nested type of the same name that adds no members,
        /// so UpdateInfo.ReferenceObject names a type of its own.
        /// </summary>
        public new class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
        }
    }
}

/*
 * Maps a DBSchema.ProcessingLog entity to and from a JSON-serializable object with eight scalar
 * fields: two nullable timestamps and six strings. FillAutomatically copies each field from the
 * entity unless that field's Gemini2Poco ignore flag is set. ExportToGeminiObject copies a field
 * back only when its Poco2Gemini flag is clear and its value is non-null. The flags are
 * per-instance state, so they must be set, singly or through the DeactivateAll methods, before the
 * copy they control runs. Both directions call the base class before touching this type's fields,
 * and the protect and unprotect overrides are empty.
 */
using System;
using MelvoRa.Gemini;
using DBSchema;
using Newtonsoft.Json;
using MelvoRa.Gemini.Poco;

namespace DBSchema.Poco
{
    public partial class ProcessingLog : SellenorDBEntity
    {
        /// <summary>
        /// NullValueHandling.Ignore on every data field makes Newtonsoft.Json omit a null field
        /// from the output, so an unset timestamp or string produces no property rather than a null
        /// one.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? StartTime;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? EndTime;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Sender;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Recipients;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Subject;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ProcessingHistory;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string MessageId;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ServerName;

        /// <summary>
        /// Copies the entity's values into this object. e must be a DBSchema.ProcessingLog,
        /// otherwise the cast throws InvalidCastException; noid is only passed on to the base fill.
        /// </summary>
        protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
        {
            DBSchema.ProcessingLog theObj = (DBSchema.ProcessingLog)e;

            // Base members are filled before this type's fields, which is the same order
            // ExportToGeminiObject uses.
            base.FillAutomatically(theObj, noid);

            // A set ignore flag leaves the current value in place: with Sender_Gemini2Poco_Ignore
            // true, a Sender that already holds a value keeps it after the fill.
            if (!this.StartTime_Gemini2Poco_Ignore)
            {
                // Only the timestamps are converted, through PocoEntity.ConvertSellenorDateTime;
                // the string fields below are copied as they are, nulls included.
                StartTime = PocoEntity.ConvertSellenorDateTime(theObj.StartTime);
            }

            if (!this.EndTime_Gemini2Poco_Ignore)
            {
                EndTime = PocoEntity.ConvertSellenorDateTime(theObj.EndTime);
            }

            if (!this.Sender_Gemini2Poco_Ignore)
            {
                Sender = theObj.Sender;
            }

            if (!this.Recipients_Gemini2Poco_Ignore)
            {
                Recipients = theObj.Recipients;
            }

            if (!this.Subject_Gemini2Poco_Ignore)
            {
                Subject = theObj.Subject;
            }

            if (!this.ProcessingHistory_Gemini2Poco_Ignore)
            {
                ProcessingHistory = theObj.ProcessingHistory;
            }

            if (!this.MessageId_Gemini2Poco_Ignore)
            {
                MessageId = theObj.MessageId;
            }

            if (!this.ServerName_Gemini2Poco_Ignore)
            {
                ServerName = theObj.ServerName;
            }
        }

        /// <summary>
        /// Neither protect nor unprotect does anything for this type, and neither calls the base
        /// implementation.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
        }

        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
        }

        #region Gemini2Poco

        /// <summary>
        /// The Gemini2Poco flags carry JsonIgnore, so they never appear in or come from JSON.
        /// FillAutomatically is the only reader, and their default of false means the field is
        /// copied.
        /// </summary>
        [JsonIgnore]
        protected bool StartTime_Gemini2Poco_Ignore
        {
            get;
            set;
        }

        [JsonIgnore]
        protected bool EndTime_Gemini2Poco_Ignore
        {
            get;
            set;
        }

        [JsonIgnore]
        protected bool Sender_Gemini2Poco_Ignore
        {
            get;
            set;
        }

        [JsonIgnore]
        protected bool Recipients_Gemini2Poco_Ignore
        {
            get;
            set;
        }

        [JsonIgnore]
        protected bool Subject_Gemini2Poco_Ignore
        {
            get;
            set;
        }

        [JsonIgnore]
        protected bool ProcessingHistory_Gemini2Poco_Ignore
        {
            get;
            set;
        }

        [JsonIgnore]
        protected bool MessageId_Gemini2Poco_Ignore
        {
            get;
            set;
        }

        [JsonIgnore]
        protected bool ServerName_Gemini2Poco_Ignore
        {
            get;
            set;
        }
        /// <summary>
        /// After this call FillAutomatically copies none of the eight fields, and only the base
        /// fill takes effect.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {

            this.StartTime_Gemini2Poco_Ignore = true;
            this.EndTime_Gemini2Poco_Ignore = true;
            this.Sender_Gemini2Poco_Ignore = true;
            this.Recipients_Gemini2Poco_Ignore = true;
            this.Subject_Gemini2Poco_Ignore = true;
            this.ProcessingHistory_Gemini2Poco_Ignore = true;
            this.MessageId_Gemini2Poco_Ignore = true;
            this.ServerName_Gemini2Poco_Ignore = true;

        }
        #endregion Gemini2Poco

        #region Poco2Gemini

        /// <summary>
        /// These flags do for ExportToGeminiObject what the Gemini2Poco flags do for the fill, and
        /// they are likewise kept out of the JSON.
        /// </summary>
        [JsonIgnore]
        protected bool StartTime_Poco2Gemini_Ignore
        {
            get;
            set;
        }

        [JsonIgnore]
        protected bool EndTime_Poco2Gemini_Ignore
        {
            get;
            set;
        }

        [JsonIgnore]
        protected bool Sender_Poco2Gemini_Ignore
        {
            get;
            set;
        }

        [JsonIgnore]
        protected bool Recipients_Poco2Gemini_Ignore
        {
            get;
            set;
        }

        [JsonIgnore]
        protected bool Subject_Poco2Gemini_Ignore
        {
            get;
            set;
        }

        [JsonIgnore]
        protected bool ProcessingHistory_Poco2Gemini_Ignore
        {
            get;
            set;
        }

        [JsonIgnore]
        protected bool MessageId_Poco2Gemini_Ignore
        {
            get;
            set;
        }

        [JsonIgnore]
        protected bool ServerName_Poco2Gemini_Ignore
        {
            get;
            set;
        }
        /// <summary>
        /// After this call ExportToGeminiObject writes none of the eight fields back to the entity.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {

            this.StartTime_Poco2Gemini_Ignore = true;
            this.EndTime_Poco2Gemini_Ignore = true;
            this.Sender_Poco2Gemini_Ignore = true;
            this.Recipients_Poco2Gemini_Ignore = true;
            this.Subject_Poco2Gemini_Ignore = true;
            this.ProcessingHistory_Poco2Gemini_Ignore = true;
            this.MessageId_Poco2Gemini_Ignore = true;
            this.ServerName_Poco2Gemini_Ignore = true;

        }
        #endregion Poco2Gemini

        /// <summary>
        /// Writes into an existing DBSchema.ProcessingLog; passing any other entity type makes the
        /// cast throw.
        /// </summary>
        public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
        {
            DBSchema.ProcessingLog theObj = (DBSchema.ProcessingLog)entity;

            base.ExportToGeminiObject(theObj);

            // A null field means no change. If EndTime is null here and the entity already holds a
            // time, the entity keeps that time, so this method cannot set an entity field to null.
            if (!StartTime_Poco2Gemini_Ignore && StartTime != null)
            {
                // The cast to DateTime runs only after the null test, so it always receives a
                // value.
                theObj.StartTime = PocoEntity.ConvertSellenorDateTime((DateTime)StartTime);
            }


            if (!EndTime_Poco2Gemini_Ignore && EndTime != null)
            {
                theObj.EndTime = PocoEntity.ConvertSellenorDateTime((DateTime)EndTime);
            }


            if (!Sender_Poco2Gemini_Ignore && Sender != null)
            {
                theObj.Sender = Sender;
            }


            if (!Recipients_Poco2Gemini_Ignore && Recipients != null)
            {
                theObj.Recipients = Recipients;
            }


            if (!Subject_Poco2Gemini_Ignore && Subject != null)
            {
                theObj.Subject = Subject;
            }


            if (!ProcessingHistory_Poco2Gemini_Ignore && ProcessingHistory != null)
            {
                theObj.ProcessingHistory = ProcessingHistory;
            }


            if (!MessageId_Poco2Gemini_Ignore && MessageId != null)
            {
                theObj.MessageId = MessageId;
            }


            if (!ServerName_Poco2Gemini_Ignore && ServerName != null)
            {
                theObj.ServerName = ServerName;
            }

        }
        #region Copy References
        /// <summary>
        /// ProcessingLog has no reference members, so this override only casts the entity and
        /// delegates to the base.
        /// </summary>
        public override void ExportReferencedObjects( SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity )
        {
            DBSchema.ProcessingLog theObj = (DBSchema.ProcessingLog)entity;

            base.ExportReferencedObjects( ctx, theObj );
        }
        #endregion
    }

    public partial class ProcessingLog
    {
        /// <summary>
        /// Reference form of a ProcessingLog. Its fill casts the entity to DBSchema.ProcessingLog,
        /// so another type throws, and leaves all copying to the base ReferenceObject.
        /// </summary>
        public class ReferenceObject : SellenorDBEntity.ReferenceObject
        {
            protected override void FillAutomatically( MelvoRa.Gemini.SellenorDBEntity e )
            {
                DBSchema.ProcessingLog theObj = (DBSchema.ProcessingLog)e;

                base.FillAutomatically( theObj );
            }
        }
    }
}

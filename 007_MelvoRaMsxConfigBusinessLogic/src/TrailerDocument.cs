/*
 * Singleton that manages trailer documents. New documents start active with a placeholder body and
 * name, clones are renamed "Copy of" plus the source name, and deletes first clear the footer job
 * and image relations. The named Create and Clone overloads run the plain ones, so they inherit
 * these defaults and rename only when a name is given.
 */
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Config.BusinessLogic
{
    public class TrailerDocument : BusinessLogicBase<TC.TrailerDocument>
    {
        private static readonly object
            InstanceFactoryLock = new object();

        private static TrailerDocument _instance = null;

        private TrailerDocument()
            : base() { }

        public static TrailerDocument Instance
        {
            get
            {
                lock (InstanceFactoryLock)
                    if (_instance == null)
                        _instance = new TrailerDocument();
                return _instance;
            }
        }

        public override TC.TrailerDocument Create(SellenorDBContext context)
        {
            TC.TrailerDocument trailerDocument = base.Create(context);
            trailerDocument.DisplayName = "New TrailerDocument";
            trailerDocument.DateStart = new SellenorDateTime();
            trailerDocument.DateEnd = new SellenorDateTime();
            trailerDocument.Active = true;
            trailerDocument.BodyHtml = @"<BODY><P>New Trailer Document</P></BODY>";
            trailerDocument.LimitValidity = false;
            context.UpdateEntity(trailerDocument);
            return trailerDocument;
        }

        public override TC.TrailerDocument Clone(SellenorDBContext context, TC.TrailerDocument entitySrc)
        {
            // base.Clone runs this class's Create first, so the copy is saved with defaults before
            // the source data is copied over it.
            TC.TrailerDocument trailerDocument = base.Clone(context, entitySrc);
            // Example: the source "Legal footer" yields "Copy of Legal footer"; the copy also
            // takes the source's Images.
            trailerDocument.DisplayName = "Copy of " + entitySrc.DisplayName;
            trailerDocument.Images = entitySrc.Images;
            context.UpdateEntity(trailerDocument);
            return trailerDocument;
        }

        public override void Delete(SellenorDBContext context, TC.TrailerDocument entity)
        {
            // A null entity is ignored; otherwise footer jobs and images are cleared on the entity
            // before it is deleted.
            if (entity != null)
            {
                entity.FooterJobs = null;
                entity.Images = null;
                base.Delete(context, entity);
            }
        }

        public override SellenorDBCollection<TC.TrailerDocument> Query(SellenorDBContext context, SellenorDBSelector selector = null)
        {
            // Delegates to the base, so a null selector loads every document sorted on ID.
            return base.Query(context, selector);
        }

        /// <summary>
        /// Creates a trailer document and give it a name
        /// </summary>
        /// <remarks>Doesn't handle relations</remarks>
        public TC.TrailerDocument Create(SellenorDBContext context, string displayName)
        {
            TC.TrailerDocument trailerDoc = Create(context);
            // A null or empty name keeps the default "New TrailerDocument" and skips the second
            // save.
            if (!string.IsNullOrEmpty(displayName))
            {
                trailerDoc.DisplayName = displayName;
                context.UpdateEntity(trailerDoc);
            }
            return trailerDoc;
        }

        /// <summary>
        /// Clones a trailer document and give it a name
        /// </summary>
        /// <remarks>Doesn't handle relations</remarks>
        public TC.TrailerDocument Clone(SellenorDBContext context, TC.TrailerDocument entitySrc, string displayName)
        {
            TC.TrailerDocument newEntity = Clone(context, entitySrc);
            // Without a name, the clone keeps its "Copy of" name.
            if (!string.IsNullOrEmpty(displayName))
            {
                newEntity.DisplayName = displayName;
                context.UpdateEntity(newEntity);
            }
            return newEntity;
        }

        /// <summary>
        /// Deletes all trailer document objects in our list
        /// </summary>
        public void DeleteTrailerDocumentList(SellenorDBContext context, SellenorDBCollection<TC.TrailerDocument> entityList)
        {
            // Each element goes through Delete, so relations are cleared for every document in the
            // list.
            foreach (TC.TrailerDocument trailerDoc in entityList)
            {
                Delete(context, trailerDoc);
            }
        }

        /// <summary>
        /// Sets a trailer document active or inactive
        /// </summary>
        public void SetTrailerDocumentEnabled(SellenorDBContext context, TC.TrailerDocument trDoc, bool valEnabled)
        {
            // Saves only when the flag actually changes.
            if (trDoc.Active != valEnabled)
            {
                trDoc.Active = valEnabled;
                context.UpdateEntity(trDoc);
            }
        }
    } // TrailerDocument
} // MelvoRa.Msx.Config.BusinessLogic

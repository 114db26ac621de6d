/*
 * Singleton that manages trailer images in the same way. New images get a placeholder name, clones
 * are renamed "Copy of" plus the source name and keep the source's category, and deletes first
 * clear the link to trailers. It also looks up a single image by its reference value.
 */
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Config.BusinessLogic
{
    public class TrailerImage : BusinessLogicBase<TC.TrailerImage>
    {
        private static readonly object
            InstanceFactoryLock = new object();

        private static TrailerImage _instance = null;

        private TrailerImage()
            : base() { }

        public static TrailerImage Instance
        {
            get
            {
                lock (InstanceFactoryLock)
                    if (_instance == null)
                        _instance = new TrailerImage();
                return _instance;
            }
        }

        public override TC.TrailerImage Create(SellenorDBContext context)
        {
            TC.TrailerImage trailerImageEntity  = base.Create(context);
            trailerImageEntity.DisplayName = "New TrailerImage"; 
            context.UpdateEntity(trailerImageEntity);
            return trailerImageEntity;
        }

        public override TC.TrailerImage Clone(SellenorDBContext context, TC.TrailerImage entitySrc)
        {
            // base.Clone runs this class's Create, so the copy is saved with the placeholder name
            // before the source data is copied over it.
            TC.TrailerImage trailerImageEntity = base.Clone(context, entitySrc);
            // Example: "Logo" becomes "Copy of Logo"; the category is assigned again from the
            // source before saving.
            trailerImageEntity.DisplayName = "Copy of " + entitySrc.DisplayName; 
            trailerImageEntity.ImageCategory = entitySrc.ImageCategory;
            context.UpdateEntity(trailerImageEntity);
            return trailerImageEntity;
        }

        public override void Delete(SellenorDBContext context, TC.TrailerImage entity)
        {
            // A null entity is ignored; the trailers link is cleared before the image is deleted.
            if (entity != null)
            {
                entity.Trailers = null;
                base.Delete(context, entity);
            }
        }

        public override SellenorDBCollection<TC.TrailerImage> Query(SellenorDBContext context, SellenorDBSelector selector = null)
        {
            // Delegates to the base, so a null selector loads every image sorted on ID.
            return base.Query(context, selector);
        }

        /// <summary>
        /// Creates a trailer image and give it a name
        /// </summary>
        /// <remarks>Doesn't handle relations</remarks>
        public TC.TrailerImage Create(SellenorDBContext context, string displayName)
        {
            TC.TrailerImage trailerImg = Create(context);
            // A null or empty name keeps "New TrailerImage" and avoids a second save.
            if (!string.IsNullOrEmpty(displayName))
            {
                trailerImg.DisplayName = displayName; 
                context.UpdateEntity(trailerImg);
            }
            return trailerImg;
        }

        /// <summary>
        /// Clones a trailer image and give it a name
        /// </summary>
        /// <remarks>Doesn't handle relations</remarks>
        public TC.TrailerImage Clone(SellenorDBContext context, TC.TrailerImage entitySrc, string displayName)
        {
            TC.TrailerImage newEntity = Clone(context, entitySrc);
            // Without a name, the clone keeps its "Copy of" name.
            if (!string.IsNullOrEmpty(displayName))
            {
                newEntity.DisplayName = displayName;
                context.UpdateEntity(newEntity); 
            }
            return newEntity;
        }

        /// <summary>
        /// Deletes all trailer image entities in our list
        /// </summary>
        public void DeleteTrailerImageList(SellenorDBContext context, SellenorDBCollection<TC.TrailerImage> entityList)
        {
            // Each image goes through Delete, so the trailers link is cleared for every image in
            // the list.
            foreach (TC.TrailerImage trailerImage in entityList)
            {
                Delete(context, trailerImage);
            }
        }

        public void AssignTrailerImageCategory(SellenorDBContext context, SellenorDBCollection<TC.TrailerImage> entityList, TC.TrailerImageCategory category)
        {
        }

        public TC.TrailerImage GetTrailerImageByReference(SellenorDBContext context, string reference)
        {
            SellenorDBSelector selector = new SellenorDBSelector(true);
            // Filters on the Reference member being equal to the given value.
            selector.Filter.AddFilterNode(TC.TrailerImage.MemberSchema.Reference, reference);
            SellenorDBCollection<TC.TrailerImage> entities = context.LoadEntities<TC.TrailerImage>(selector, true);
            // Zero matches and duplicates both yield null; for example, two images sharing a
            // reference make the lookup fail rather than pick one.
            if (entities.Count != 1)
                return null;
            return entities[0];
        }
    } // TrailerImage
} // MelvoRa.Msx.Config.BusinessLogic

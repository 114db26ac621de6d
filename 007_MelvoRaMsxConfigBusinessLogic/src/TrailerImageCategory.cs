/*
 * Singleton that manages trailer image categories. Creating and cloning set placeholder or "Copy
 * of" names, renaming stores a new name, and deleting a category first detaches its images. The
 * category kind is read from a tag on the entity: values matching CategoryAll or
 * CategoryUnassigned are reported as such, and any other value counts as user-defined.
 */
using System.Linq;
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Config.BusinessLogic
{
    public class TrailerImageCategory : BusinessLogicBase<TC.TrailerImageCategory>
    {
        /// <summary>
        /// Kinds a category can report; only CategoryAll and CategoryUnassigned are taken from the
        /// tag, and CategoryUserDefined is the fallback.
        /// </summary>
        public enum TrailerImageCategoryType
        {
            CategoryAll = 1,
            CategoryUnassigned = 2,
            CategoryUserDefined = 3
        };
        /// <summary>
        /// Tag key under which GetTrailerImageCategoryByType reads the category kind.
        /// </summary>
        private const string TAG_CATEGORYTYPE = "BLTrailerImage.CategoryType";
        private static readonly object
            InstanceFactoryLock = new object();

        private static TrailerImageCategory _instance = null;

        private TrailerImageCategory()
            : base() { }

        public static TrailerImageCategory Instance
        {
            get
            {
                lock (InstanceFactoryLock)
                    if (_instance == null)
                        _instance = new TrailerImageCategory();
                return _instance;
            }
        }

        public override TC.TrailerImageCategory Create(SellenorDBContext context)
        {
            TC.TrailerImageCategory trailerImageCategory = base.Create(context);
            trailerImageCategory.DisplayName = "New TrailerImageCategory"; 
            context.UpdateEntity(trailerImageCategory);
            return trailerImageCategory;
        }

        public override TC.TrailerImageCategory Clone(SellenorDBContext context, TC.TrailerImageCategory entitySrc)
        {
            // base.Clone runs this class's Create, so the copy is first saved with the placeholder
            // name and then overwritten with the source data.
            TC.TrailerImageCategory trailerImageCategory = base.Clone(context, entitySrc);
            // Example: "Logos" becomes "Copy of Logos".
            trailerImageCategory.DisplayName = "Copy of " + entitySrc.DisplayName;
            context.UpdateEntity(trailerImageCategory);
            return trailerImageCategory;
        }

        public override void Delete(SellenorDBContext context, TC.TrailerImageCategory entity)
        {
            if (entity != null)
            {
                // Remove trailer image from entity
                RemoveFromTrailerImageCategory(context, entity.Images);
                base.Delete(context, entity);
            }
        }

        public override SellenorDBCollection<TC.TrailerImageCategory> Query(SellenorDBContext context, SellenorDBSelector selector = null)
        {
            // Delegates to the base, so a null selector loads every category sorted on ID.
            return base.Query(context, selector);
        }

        /// <summary>
        /// Creates a trailer image category and give it a name
        /// </summary>
        /// <remarks>Doesn't handle relations</remarks>
        public TC.TrailerImageCategory Create(SellenorDBContext context, string displayName)
        {
            TC.TrailerImageCategory trailerImgCat = Create(context);
            // A null or empty name keeps "New TrailerImageCategory" without a second save.
            if (!string.IsNullOrEmpty(displayName))
            {
                trailerImgCat.DisplayName = displayName; 
                context.UpdateEntity(trailerImgCat);
            }
            return trailerImgCat;
        }

        /// <summary>
        /// Clones a trailer image category and give it a name
        /// </summary>
        /// <remarks>Doesn't handle relations</remarks>
        public TC.TrailerImageCategory Clone(SellenorDBContext context, TC.TrailerImageCategory entitySrc, string displayName)
        {
            TC.TrailerImageCategory newEntity = Clone(context, entitySrc);
            // Without a name, the clone keeps its "Copy of" name.
            if (!string.IsNullOrEmpty(displayName))
            {
                newEntity.DisplayName = displayName;
                context.UpdateEntity(newEntity);
            }
            return newEntity;
        }

        /// <summary>
        /// Deletes all trailer image category objects in our list
        /// </summary>
        public void DeleteTrailerImageCategoryList(SellenorDBContext context, SellenorDBCollection<TC.TrailerImageCategory> entityList)
        {
            // Each category goes through Delete, so the images of every listed category are
            // detached too.
            foreach (TC.TrailerImageCategory trailerImageCategory in entityList)
            {
                Delete(context, trailerImageCategory);
            }
        }

        /// <summary>
        /// Removes each trailer image in our list from the trailer image category
        /// </summary>
        public void RemoveFromTrailerImageCategory(SellenorDBContext context, SellenorDBCollection<TC.TrailerImage> colTrailerImages)
        {
            // Every image in the collection is saved separately after its category is cleared; an
            // empty collection changes nothing.
            foreach (TC.TrailerImage trailerImage in colTrailerImages)
            {
                trailerImage.ImageCategory = null;
                context.UpdateEntity(trailerImage);
            }
        }

        /// <summary>
        /// Renames a trailer image category object
        /// </summary>
        public void RenameTrailerImageCategory(SellenorDBContext context, TC.TrailerImageCategory entity, string newName)
        {
            // A null entity is ignored; the new name is stored as given, with no check for empty
            // or duplicate names.
            if (entity != null)
            {
                entity.DisplayName = newName; 
                context.UpdateEntity(entity);
            }
        }

        /// <summary>
        /// Retrieves the category type
        /// </summary>
        public TrailerImageCategoryType GetTrailerImageCategoryByType(SellenorDBContext context, TC.TrailerImageCategory entity)
        {
            TrailerImageCategoryType categoryType = (TrailerImageCategoryType)entity.GetTag(TAG_CATEGORYTYPE);
            // Tag values 1 and 2 are returned as their kinds; any other value, for example 3 or 7,
            // becomes CategoryUserDefined.
            if (categoryType == TrailerImageCategoryType.CategoryAll || categoryType == TrailerImageCategoryType.CategoryUnassigned)
                return categoryType;
            return TrailerImageCategoryType.CategoryUserDefined;
        }
   } // TrailerImageCategory
} // MelvoRa.Msx.Config.BusinessLogic

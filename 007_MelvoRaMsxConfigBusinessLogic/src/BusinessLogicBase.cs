/*
 * Generic create, query, clone, delete and load-by-ID operations over one entity type against a
 * database context. Subclasses override the virtual members to add defaults or to clear relations.
 */
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Config.BusinessLogic
{
    public abstract class BusinessLogicBase<T> where T : SellenorDBEntity, new()
    {
        public virtual SellenorDBCollection<T> Query(SellenorDBContext context, SellenorDBSelector selector = null)
        {
            // With no selector the whole set is loaded sorted on ID; a selector from the caller is
            // used unchanged.
            if (selector == null)
            {
                selector = new SellenorDBSelector(true);
                selector.Sorter.AddSortNode(SellenorDBSort.S(SellenorDBEntity.MemberSchema.ID, true));
            }
            return context.LoadEntities<T>(selector);
        }

        public virtual void Delete(SellenorDBContext context, T entity)
        {
            context.DeleteEntity(entity);
        }

        public virtual T Create(SellenorDBContext context)
        {
            return Contexts.CreateInstance<T>(context);
        }

        public virtual T Clone(SellenorDBContext context, T entitySrc)
        {
            // Create is virtual, so defaults from a subclass override are applied to the copy
            // before the source data is copied over it.
            T destEntity = Create(context);
            SellenorReflection.CopyData(destEntity, entitySrc, 7);
            return destEntity;
        }
        public T GetEntityByID(SellenorDBContext context, long id)
        {
            T entity;
            context.LoadEntityByID(out entity, id);
            return entity;
        }
    } // BusinessLogicBase
} // MelvoRa.Msx.Config.BusinessLogic

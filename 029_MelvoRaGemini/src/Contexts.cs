using System;
using System.Collections.Generic;
using System.Linq;

namespace MelvoRa.Gemini
{
    /// <summary>
    /// Provides extension methods for <see cref="SellenorDBContext" />
    /// </summary>
    public static class Contexts
    {
        #region Enumerations

        /// <summary>
        /// Describes the maintenance mode for instances
        /// </summary>
        public enum MaintenanceMode
        {
            /// <summary>
            /// the new instances replace the old ones on the same position or the new
            /// instances are added to the end if there are more instances than available
            /// </summary>
            Set,

            /// <summary>
            /// the new instances will be added to the end of the existing instances
            /// </summary>
            Add,

            /// <summary>
            /// all existing instances will be removed from the context
            /// </summary>
            Remove,
        }

        #endregion Enumerations

        #region Static Methods

        #region Entity

        /// <summary>
        /// Creates a instance of the given <see cref="SellenorDBEntity"/> information.
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="context">The SellenorDBContext.</param>
        /// <returns></returns>
        public static TEntity CreateInstance<TEntity>(this SellenorDBContext context) where TEntity : SellenorDBEntity, new()
        {
            // The new TEntity only supplies the schema. The returned entity is created by the
            // context, and the cast throws if the context yields another type.
            TEntity entity = new TEntity();
            return (TEntity)context.CreateInstanceBySchema(entity.Schema);
        }

        /// <summary>
        /// Creates a temporary instance of the given <see cref="SellenorDBEntity"/> information.
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="context">The SellenorDBContext.</param>
        /// <returns></returns>
        public static TEntity CreateTemporaryInstance<TEntity>(this SellenorDBContext context) where TEntity : SellenorDBEntity, new()
        {
            // As in CreateInstance, the throwaway TEntity only supplies the schema for the context
            // call.
            TEntity entity = new TEntity();
            return (TEntity)context.CreateTemporaryInstanceBySchema(entity.Schema);
        }

        /// <summary>
        /// Copies the given entity to the given context, keeps the modified dates of the entity and updates
        /// the copied entity afterwards.
        /// </summary>
        /// <param name="destination">The context to copy the entity to (not null)</param>
        /// <param name="item">The entity to copy (not null)</param>
        /// <returns></returns>
        public static SellenorDBEntity CopyToContext(this SellenorDBContext destination, SellenorDBEntity item)
        {
            // Defaults are exclude mask 7 and an UpdateEntity call afterwards. Every overload
            // without a mask uses 7.
            return CopyToContext(destination, item, 7, true);
        }

        /// <summary>
        /// Copies the given entity to the given context, keeps the modified dates of the entity and updates
        /// the copied entity afterwards.
        /// </summary>
        /// <param name="destination">The context to copy the entity to (not null)</param>
        /// <param name="item">The entity to copy (not null)</param>
        /// <param name="update">if set to <c>true</c> will call UpdateEntity on destination afterwards</param>
        /// <returns></returns>
        public static SellenorDBEntity CopyToContext(this SellenorDBContext destination, SellenorDBEntity item, long exclude, bool update)
        {
            //create the instance and fill it with the data from the source
            SellenorDBEntity copyOfItem = destination.CreateInstanceBySchema(item.Schema);
            // CopyData runs inside the KeepModificationDate scope on the copy. The scope is closed
            // before UpdateEntity, so the update happens outside it.
            using (new SellenorDBEntity.KeepModificationDate(copyOfItem))
            {
                // exclude is handed to CopyData as given; no bits are added here.
                SellenorReflection.CopyData(copyOfItem, item, exclude);
            }
            // With update false the copy is created in destination but UpdateEntity is not called,
            // and the caller decides when it happens.
            if (update)
            {
                destination.UpdateEntity(copyOfItem);
            }
            return copyOfItem;
        }

        /// <summary>
        /// Copies the given entity to the given context, keeps the modified dates of the entity and updates
        /// the copied entity afterwards.
        /// </summary>
        /// <param name="destination">The context to copy the entity to (not null)</param>
        /// <param name="items">The entities to copy (not null)</param>
        /// <returns></returns>
        public static SellenorDBEntityCollection CopyToContext(this SellenorDBContext destination, SellenorDBEntityCollection items)
        {
            return CopyToContext(destination, items, 7, true);
        }

        /// <summary>
        /// Copies the given entity to the given context, keeps the modified dates of the entity and updates
        /// the copied entity afterwards.
        /// </summary>
        /// <param name="destination">The context to copy the entity to (not null)</param>
        /// <param name="items">The entities to copy (not null)</param>
        /// <param name="update">if set to <c>true</c> will call UpdateEntity on destination afterwards</param>
        /// <returns></returns>
        public static SellenorDBEntityCollection CopyToContext(this SellenorDBContext destination, SellenorDBEntityCollection items, long exclude, bool update = true)
        {
            SellenorDBEntityCollection result = new SellenorDBEntityCollection();
            // Select is lazy, so each copy is made as AddRange pulls it, in source order. If one
            // copy throws, the copies made before it stay created, and stay updated when update is
            // true.
            result.AddRange(items.Select(item => CopyToContext(destination, item, exclude, update)));
            return result;
        }

        /// <summary>
        /// Copies the given entity to the given context, keeps the modified dates of the entity and updates
        /// the copied entity afterwards.
        /// </summary>
        /// <typeparam name="TEntity">The type of the instance.</typeparam>
        /// <param name="destination">The context to copy the entity to (not null)</param>
        /// <param name="item">The entity to copy (not null)</param>
        /// <returns></returns>
        public static TEntity CopyToContext<TEntity>(this SellenorDBContext destination, TEntity item)
            where TEntity : SellenorDBEntity, new()
        {
            return CopyToContext<TEntity>(destination, item, 7, true);
        }

        /// <summary>
        /// Copies the given entity to the given context, keeps the modified dates of the entity and updates
        /// the copied entity afterwards.
        /// </summary>
        /// <typeparam name="TEntity">The type of the instance.</typeparam>
        /// <param name="destination">The context to copy the entity to (not null)</param>
        /// <param name="item">The entity to copy (null if no copy is required)</param>
        /// <param name="exclude">Optional. The properties to exclude.</param>
        /// <returns></returns>
        private static TEntity CopyToContext<TEntity>(SellenorDBContext destination, TEntity item, long exclude)
            where TEntity : SellenorDBEntity, new()
        {
            // Always updates; the collection overload below relies on this.
            return CopyToContext<TEntity>(destination, item, exclude, true);
        }

        /// <summary>
        /// Copies the given entity to the given context, keeps the modified dates of the entity and updates
        /// the copied entity afterwards.
        /// </summary>
        /// <typeparam name="TEntity">The type of the instance.</typeparam>
        /// <param name="destination">The context to copy the entity to (not null)</param>
        /// <param name="item">The entity to copy (null if no copy is required)</param>
        /// <param name="exclude">Optional. The properties to exclude.</param>
        /// <param name="update">if set to <c>true</c> will call UpdateEntity on destination afterwards</param>
        /// <returns></returns>
        public static TEntity CopyToContext<TEntity>(this SellenorDBContext destination, TEntity item, long exclude, bool update)
            where TEntity : SellenorDBEntity, new()
        {
            // A null item yields null without touching destination.
            if (item == null) return null;

            //create the instance and fill it with the data from the source
            TEntity copyOfItem = (TEntity)destination.CreateInstanceBySchema(item.Schema);
            using (new SellenorDBEntity.KeepModificationDate(copyOfItem))
            {
                SellenorReflection.CopyData(copyOfItem, item, exclude);
            }
            if (update)
            {
                destination.UpdateEntity(copyOfItem);
            }
            return copyOfItem;
        }

        /// <summary>
        /// Copies the given entity to the given context, keeps the modified dates of the entity and updates
        /// the copied entity afterwards.
        /// </summary>
        /// <typeparam name="TEntity">The type of the instance.</typeparam>
        /// <param name="destination">The context to copy the entity to (not null)</param>
        /// <param name="items">The entities to copy (not null)</param>
        /// <returns></returns>
        public static SellenorDBCollection<TEntity> CopyToContext<TEntity>(this SellenorDBContext destination, SellenorDBCollection<TEntity> items)
            where TEntity : SellenorDBEntity, new()
        {
            // Uses mask 7 and, through the private overload, always calls UpdateEntity.
            return CopyToContext<TEntity>(destination, items, 7);
        }

        /// <summary>
        /// Copies the given entity to the given context, keeps the modified dates of the entity and updates
        /// the copied entity afterwards.
        /// </summary>
        /// <typeparam name="TEntity">The type of the instance.</typeparam>
        /// <param name="destination">The context to copy the entity to (not null)</param>
        /// <param name="items">The entities to copy (not null)</param>
        /// <param name="exclude">The properties to exclude</param>
        /// <returns></returns>
        public static SellenorDBCollection<TEntity> CopyToContext<TEntity>(this SellenorDBContext destination, SellenorDBCollection<TEntity> items, long exclude)
            where TEntity : SellenorDBEntity, new()
        {
            SellenorDBCollection<TEntity> result = new SellenorDBCollection<TEntity>();
            foreach (TEntity currentOne in items)
            {
                // Null items come back as null and are added as such, so positions stay aligned
                // with items.
                result.Add(CopyToContext<TEntity>(destination, currentOne, exclude));
            }
            return result;
        }

        /// <summary>
        /// returns the object id of the given entity, or 0 if the given entity is null
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static long GetObjectID(SellenorDBEntity entity)
        {
            // A null entity and an entity whose ObjectID is 0 both give 0.
            return entity?.ObjectID ?? 0;
        }

        #endregion Entity

        #region Relation

        /// <summary>
        /// Gets the instance from the given context that has the given id.
        /// </summary>
        /// <typeparam name="TEntity">The type of the instance.</typeparam>
        /// <param name="context">The context to get the instance from.</param>
        /// <param name="refId">The id of the referenced instance.</param>
        /// <returns></returns>
        public static TEntity GetInstance<TEntity>(SellenorDBContext context, long refId)
            where TEntity : SellenorDBEntity, new()
        {
            TEntity rtn;
            // Returns whatever LoadEntityByID leaves in the out value; no not-found check is added
            // here.
            context.LoadEntityByID(out rtn, refId);
            return rtn;
        }

        /// <summary>
        /// Gets the instance from the given context that has the given id.
        /// </summary>
        /// <typeparam name="TEntity">The type of the instance.</typeparam>
        /// <param name="context">The context to get the instance from.</param>
        /// <param name="schemaElement">The schema element.</param>
        /// <param name="refId">The id of the referenced instance.</param>
        /// <returns></returns>
        public static TEntity GetInstanceFrom<TEntity>(this SellenorDBContext context, SellenorRFLSchemaElement schemaElement, long refId)
            where TEntity : SellenorDBEntity, new()
        {
            TEntity rtn;
            context.LoadEntityBySELong(out rtn, schemaElement, refId);
            return rtn;
        }

        /// <summary>
        /// Gets all instances from the given context that have the given id.
        /// </summary>
        /// <typeparam name="TEntity">The type of the instance.</typeparam>
        /// <param name="pContext">The context to get the instances from.</param>
        /// <param name="schemaElement">The schema element.</param>
        /// <param name="refId">The id of the referenced instance.</param>
        /// <returns></returns>
        public static SellenorDBCollection<TEntity> GetInstances<TEntity>(SellenorDBContext pContext, SellenorRFLSchemaElement schemaElement, long refId)
            where TEntity : SellenorDBEntity, new()
        {
            SellenorDBCollection<TEntity> rtn;
            //get the REAL instances
            pContext.LoadEntitiesBySELong<SellenorDBCollection<TEntity>, TEntity>(out rtn, schemaElement, refId);
            return rtn;
        }

        /// <summary>
        /// Gets the count of instances from the given context that have the given id, also valid items aren't loaded.
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="context">The context to get the instances from.</param>
        /// <param name="schemaElement">The schema element.</param>
        /// <param name="refId">The id of the referenced instance.</param>
        /// <returns></returns>
        public static long GetInstancesCount<TEntity>(SellenorDBContext context, SellenorRFLSchemaElement schemaElement, long refId)
            where TEntity : SellenorDBEntity, new()
        {
            SellenorDBCollection<TEntity> dummy;
            // The loaded collection is discarded. Only the long returned by LoadEntitiesBySELong
            // is used.
            return context.LoadEntitiesBySELong<SellenorDBCollection<TEntity>, TEntity>(out dummy, schemaElement, refId);
        }

        /// <summary>
        /// Gets all instances connected to the entity from the given context.
        /// </summary>
        /// <typeparam name="TEntity">The type of the instance.</typeparam>
        /// <typeparam name="TEntityMn">The type of the instances in the mn table.</typeparam>
        /// <param name="context">The context to get the instances from.</param>
        /// <param name="mnTable">The mn table.</param>
        /// <param name="schemaElementRefId">The schema element ref id.</param>
        /// <param name="refId">The id of the referenced instance.</param>
        /// <param name="schemaElementDestination">The schema element destination.</param>
        /// <returns></returns>
        public static SellenorDBCollectionMN<TEntity, TEntityMn> GetInstancesMN<TEntity, TEntityMn>(SellenorDBContext context,
            SellenorRFLSchema mnTable, SellenorRFLSchemaElement schemaElementRefId, long refId, SellenorRFLSchemaElement schemaElementDestination)
            where TEntity : SellenorDBEntity, new()
            where TEntityMn : SellenorDBEntityMN, new()
        {
            SellenorDBCollectionMN<TEntity, TEntityMn> rtn;
            context.LoadMNEntitiesBySELong<SellenorDBCollectionMN<TEntity, TEntityMn>, TEntity, TEntityMn>(out rtn, mnTable, schemaElementRefId, refId, schemaElementDestination);
            return rtn;
        }

        /// <summary>
        /// Maintains the instances of a 1:n relation. E.g. given the example with <see cref="SellenorDBEntityMN"/>, including the instance manager (see example there),
        /// the following could be used to maintain the master/detail relation:
        /// <code>SEPerson.CLPERSON_GEMINI.MaintainRelationInstances&lt;CLPerson&gt;(SEMasterDetailTempl.CLMASTERDET_REFID, ctx, persons, 393, Contexts.MaintenanceMode.Set);</code>
        /// </summary>
        /// <typeparam name="TEntityOther">The type of the other side of the relation (in the given example CLPerson).</typeparam>
        /// <param name="ctx">The context to get the instances from.</param>
        /// <param name="others">The new instances.</param>
        /// <param name="oppositeTable">The opposite table.</param>
        /// <param name="schemaElementOther">The schema element on the opposit side.</param>
        /// <param name="refId">The id of the referenced instance.</param>
        /// <param name="mode">The mode.</param>
        /// <exception cref="NotImplementedException">#N/A</exception>
        public static void MaintainInstances<TEntityOther>(SellenorDBContext ctx, SellenorDBCollection<TEntityOther> others,
            SellenorRFLSchema oppositeTable, SellenorRFLSchemaElement schemaElementOther, long refId, MaintenanceMode mode)
            where TEntityOther : SellenorDBEntity, new()
        {
            //ensure that others is not null
            others = others ?? new SellenorDBCollection<TEntityOther>();

            //create the selector that yields all matching entries of the 1:N table
            SellenorDBSelector sel = new SellenorDBSelector(true);
            // Selects every entry of the opposite table whose reference field equals refId, i.e.
            // the current members of the relation.
            sel.AddNode(SellenorDBFilter.F(schemaElementOther, refId));

            //load the entries of the other table and fill the collection
            SellenorDBEntityCollection othersToUpateOrRemove = ctx.LoadEntitiesBySchema(oppositeTable, sel, true);

            switch (mode)
            {
                case MaintenanceMode.Set:
                    {
                        //first step remove the intersections from the collections as they don't have to be processed
                        SellenorDBSelector selOthers = new SellenorDBSelector(SellenorDBFilter.Binding.OR);

                        // Set mode. Both selectors are built before either Remove runs, so each
                        // one sees the full, unreduced set. If others were reduced first, the
                        // second selector would miss wanted entries that are already linked, and
                        // those entries would be unlinked.
                        foreach (SellenorDBEntity gdbe in othersToUpateOrRemove)
                        {
                            selOthers.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, gdbe.ObjectID));
                        }

                        SellenorDBSelector selOthersToUpdate = new SellenorDBSelector(SellenorDBFilter.Binding.OR);

                        foreach (TEntityOther curentOne in others)
                        {
                            selOthersToUpdate.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, curentOne.ObjectID));
                        }
                        // After these two calls, others keeps only entries not yet linked, and
                        // othersToUpateOrRemove keeps only linked entries no longer wanted.
                        // Example: linked {1, 2, 3} and wanted {2, 3, 4}: 1 is unlinked, 4 is
                        // linked, and 2 and 3 are untouched.
                        others.Remove(selOthers);
                        othersToUpateOrRemove.Remove(selOthersToUpdate);

                        //second step: remove the other entities from the relation
                        foreach (SellenorDBEntity gdbe in othersToUpateOrRemove)
                        {
                            // Unlinking writes 0 into the reference field. Only the field value is
                            // set; this method calls no UpdateEntity for these entities.
                            schemaElementOther.SetData(gdbe, 0);
                        }

                        //third step: assign existing entities to the relation
                        foreach (TEntityOther currentOne in others)
                        {
                            schemaElementOther.SetData(currentOne, refId);
                        }
                    }
                    break;

                // Add mode never unlinks. Entries already linked are dropped from others, and the
                // rest get refId. Example: linked {1, 2} and given {2, 5}: only 5 changes.
                case MaintenanceMode.Add:
                    //first step remove the intersections from the collections as they don't have to be processed
                    SellenorDBSelector selOthers2 = new SellenorDBSelector(SellenorDBFilter.Binding.OR);

                    foreach (SellenorDBEntity gdbe in othersToUpateOrRemove)
                    {
                        selOthers2.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, gdbe.ObjectID));
                    }
                    others.Remove(selOthers2);

                    //second step: asssign existing entities to the relation
                    foreach (TEntityOther currentOne in others)
                    {
                        schemaElementOther.SetData(currentOne, refId);
                    }
                    break;

                case MaintenanceMode.Remove:
                    //create a selector with all given others to remove the intersection
                    SellenorDBSelector selOthers3 = new SellenorDBSelector(SellenorDBFilter.Binding.OR);

                    foreach (TEntityOther currentOne in others)
                    {
                        selOthers3.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, currentOne.ObjectID));
                    }
                    // Remove mode: after Apply with the IDs of the given others, every entry still
                    // in the collection has its reference set to 0.
                    othersToUpateOrRemove.Apply(selOthers3);

                    //remove all
                    foreach (SellenorDBEntity gdbe in othersToUpateOrRemove)
                    {
                        schemaElementOther.SetData(gdbe, 0);
                    }
                    break;

                default:
                    // Reached only for values outside the enum, such as a cast integer.
                    throw new NotImplementedException(mode.ToString());
            }
        }

        /// <summary>
        /// Maintains the instances of a n:n relations. E.g. given the example.
        /// <code>CLContact_.MaintainRelationInstances&lt;SEAttributeTempl&gt;(SEAttribute.CLPERSON_GEMINI, ctx, persons, 386, Contexts.MaintenanceMode.Set);</code>
        /// </summary>
        /// <typeparam name="TEntityOther">The type of the other side of the relation (in the given example SEAttribute).</typeparam>
        /// <param name="ctx">The context to get the instances from.</param>
        /// <param name="others">The new instances.</param>
        /// <param name="mnTable">The mn table.</param>
        /// <param name="pSE1">The ce1.</param>
        /// <param name="refId">The ref id.</param>
        /// <param name="pSE2">The ce2.</param>
        /// <param name="mode">The mode.</param>
        /// <exception cref="NotImplementedException">#N/A</exception>
        public static void MaintainInstancesMN<TEntityOther>(SellenorDBContext ctx, SellenorDBCollection<TEntityOther> others,
            SellenorRFLSchema mnTable, SellenorRFLSchemaElement pSE1, long refId, SellenorRFLSchemaElement pSE2, MaintenanceMode mode)
            where TEntityOther : SellenorDBEntity, new()
        {
            //ensure that others is not null
            others = others ?? new SellenorDBCollection<TEntityOther>();

            //create the selector that yields all matching entries of the complete mn table
            SellenorDBSelector sel = new SellenorDBSelector(true);
            // Selects the mn rows whose pSE1 field equals refId. Each row's pSE2 field holds the
            // ID of one linked other.
            sel.AddNode(SellenorDBFilter.F(pSE1, refId));

            //load the entries of the mn table and fill the collection
            SellenorDBEntityCollection othersToUpateOrRemove = ctx.LoadEntitiesBySchema(mnTable, sel, true);

            switch (mode)
            {
                case MaintenanceMode.Set:
                    {
                        //first step remove the intersections from the collections as they don't have to be processed
                        SellenorDBSelector selOthers = new SellenorDBSelector(SellenorDBFilter.Binding.OR);
                        // Set mode. Others are matched by ID against the rows' pSE2 values, and
                        // rows by pSE2 against the others' ObjectID. As in MaintainInstances, both
                        // selectors are built before either Remove.
                        foreach (SellenorDBEntity gdbe in othersToUpateOrRemove)
                        {
                            long objId;
                            // Reads the linked other's ID out of the mn row.
                            pSE2.GetData(gdbe, out objId);
                            selOthers.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, objId));
                        }
                        SellenorDBSelector selOthersToUpdate = new SellenorDBSelector(SellenorDBFilter.Binding.OR);
                        foreach (TEntityOther currentOne in others)
                        {
                            SellenorDBEntity other = currentOne;
                            selOthersToUpdate.AddNode(SellenorDBFilter.F(pSE2, other.ObjectID));
                        }
                        SellenorDBEntityCollection keptRows = new SellenorDBEntityCollection(othersToUpateOrRemove);
                        others.Remove(selOthers);
                        othersToUpateOrRemove.Remove(selOthersToUpdate);
                        keptRows.RemoveAll(othersToUpateOrRemove.Contains);
                        //second step: remove the other entities from the relation
                        foreach (SellenorDBEntity gdbe in othersToUpateOrRemove)
                        {
                            // Rows no longer wanted are deleted outright, unlike the 1:n case,
                            // where the reference is only set to 0. Example: rows for {10, 11} and
                            // wanted {11, 12}: the row for 10 is deleted, a row for 12 is created,
                            // and 11 stays.
                            ctx.DeleteEntity(gdbe);
                        }
                        //clear the collection as all entries are deleted and keep the remaining rows
                        othersToUpateOrRemove.Clear();
                        othersToUpateOrRemove.AddRange(keptRows);
                        //third step: asssign existing entities to the relation
                        foreach (TEntityOther currentOne in others)
                        {
                            SellenorDBEntity other = currentOne;
                            // After the Clear above, the collection holds the kept rows and then
                            // receives the rows created here, so in Set mode all rows are numbered
                            // by the sort step below.
                            SellenorDBEntity newOne = ctx.CreateInstanceBySchema(mnTable);
                            // A new row holds refId in pSE1 and the other's ID in pSE2. It is
                            // saved with UpdateEntity before it is added to the collection.
                            pSE1.SetData(newOne, refId);
                            pSE2.SetData(newOne, other.ID);
                            ctx.UpdateEntity(newOne);
                            othersToUpateOrRemove.Add(newOne);
                        }
                    }
                    break;

                // Add mode deletes nothing. Others already present in a row are dropped, and one
                // new row is created for each remaining other, appended after the loaded rows.
                case MaintenanceMode.Add:
                    //first step remove the intersections from the collections as they don't have to be processed
                    SellenorDBSelector selOthers2 = new SellenorDBSelector(SellenorDBFilter.Binding.OR);
                    foreach (SellenorDBEntity gdbe in othersToUpateOrRemove)
                    {
                        long objId;
                        pSE2.GetData(gdbe, out objId);
                        selOthers2.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, objId));
                    }
                    others.Remove(selOthers2);
                    //second step: assign existing entities to the relation
                    foreach (TEntityOther currentOne in others)
                    {
                        SellenorDBEntity other = currentOne;
                        SellenorDBEntity newOne = ctx.CreateInstanceBySchema(mnTable);
                        pSE1.SetData(newOne, refId);
                        pSE2.SetData(newOne, other.ID);
                        ctx.UpdateEntity(newOne);
                        othersToUpateOrRemove.Add(newOne);
                    }
                    break;

                case MaintenanceMode.Remove:
                    //create a selector with all given others to get the intersection
                    SellenorDBSelector selOthers3 = new SellenorDBSelector(SellenorDBFilter.Binding.OR);
                    foreach (TEntityOther currentOne in others)
                    {
                        SellenorDBEntity other = currentOne;
                        selOthers3.AddNode(SellenorDBFilter.F(pSE2, other.ID));
                    }
                    // Remove mode: after Apply with the given others' IDs on pSE2, every row still
                    // in the collection is deleted.
                    othersToUpateOrRemove.Apply(selOthers3);
                    //remove all
                    foreach (SellenorDBEntity currentOne in othersToUpateOrRemove)
                    {
                        ctx.DeleteEntity(currentOne);
                    }
                    break;

                default:
                    throw new NotImplementedException(mode.ToString());
            }

            //if the mnTable contains a sort element, sort all Entries by giving them an increasing
            //count
            var se = mnTable.SortElement;
            // Runs only when the mn schema has a sort element. Entries get 1, 2, 3, ... in
            // collection order. In Add mode, loaded rows come first and new ones after; e.g. two
            // loaded rows and one new row get 1, 2 and 3.
            if (se != null)
            {
                int counter = 1;
                foreach (SellenorDBEntity mnEntry in othersToUpateOrRemove)
                {
                    // The number is only written to the field; no UpdateEntity follows in this
                    // method.
                    se.SetData(mnEntry, counter++);
                }
            }
        }
        #endregion Relation

        #endregion Static Methods

        #region Stores

        /// <summary>
        /// Tries to get the single instance of entities of the specified type in the given context. An exception is thrown if multiple instances of entity are found.
        /// Those instances must be selected using the specified selector.
        /// </summary>
        /// <typeparam name="TEntity">The type of the entities.</typeparam>
        /// <param name="context">The context.</param>
        /// <param name="selector">Optional. The selector. If <c>null</c> the <see cref="SellenorDBSelector.EmptyDBSelector"/> is used.</param>
        /// <returns>An instance of entity</returns>
        /// <exception cref="GeminiException">Could not find an instance of schema '" + schema.ClassName + "'</exception>
        ///   <exception cref="GeminiException">Found multiple instances of schema '" + schema.ClassName + "'</exception>
        public static TEntity GetSingleInstance<TEntity>(this SellenorDBContext context, SellenorDBSelector selector = null)
            where TEntity : SellenorDBEntity, new()
        {
            // The two failure cases are told apart by entity: null means none found, and non-null
            // means several. TryGetSingleInstance must keep that contract, or the wrong message is
            // thrown.
            if (!TryGetSingleInstance(context, out TEntity entity, selector))
            {
                if (entity == null)
                {
                    SellenorRFLSchema schema = new TEntity().Schema;

                    throw new GeminiException("Could not find an instance of schema '" + schema.ClassName + "'");
                }
                else
                {
                    SellenorRFLSchema schema = new TEntity().Schema;

                    throw new GeminiException("Found multiple instances of schema '" + schema.ClassName + "'");
                }
            }
            else
            {
                return entity;
            }
        }

        /// <summary>
        /// Tries to get the single instance of entities of the specified type in the given context. An exception is thrown if multiple instances of entity are found.
        /// Those instances must be selected using the specified selector.
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="context">The context</param>
        /// <param name="entity">Out: the single instance or null if no instance was found. </param>
        /// <param name="selector">Optional. The selector. If <c>null</c> the <see cref="SellenorDBSelector.EmptyDBSelector"/> is used.</param>
        /// <returns>True if exactly one instance was found and does not need recalculation. False if either multiple instances were found - then the first one is returned in "entity" out parameter - or no instance found, then null is returned in "entity" out parameter</returns>
        public static bool TryGetSingleInstance<TEntity>(this SellenorDBContext context, out TEntity entity, SellenorDBSelector selector = null)
            where TEntity : SellenorDBEntity, new()
        {
            var schema = new TEntity().Schema;
            return TryGetSingleInstance(context, schema, out entity, selector);
        }

        /// <summary>
        /// Tries to get the single instance of entities of the specified type in the given context by a given class name. An exception is thrown if multiple instances of entity are found.
        /// Those instances must be selected using the specified selector.
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="context">The context</param>
        /// <param name="schema">Schema for which an Entity should be returned</param>
        /// <param name="entity">Out: the single instance or null if no instance was found. </param>
        /// <param name="selector">Optional. The selector. If <c>null</c> the <see cref="SellenorDBSelector.EmptyDBSelector"/> is used.</param>
        /// <returns>True if exactly one instance was found and does not need recalculation. False if either multiple instances were found - then the first one is returned in "entity" out parameter - or no instance found, then null is returned in "entity" out parameter</returns>
        public static bool TryGetSingleInstance<TEntity>(this SellenorDBContext context, SellenorRFLSchema schema, out TEntity entity, SellenorDBSelector selector = null)
            where TEntity : SellenorDBEntity, new()
        {
            // A null selector falls back to EmptyDBSelector.
            selector = selector ?? SellenorDBSelector.EmptyDBSelector;

            // Every matching entity is loaded, and the count alone decides the result.
            SellenorDBEntityCollection ecRangeList = context.LoadEntitiesBySchema(schema, selector, true);

            // No match: entity is null and the result is false.
            if (ecRangeList.Count == 0)
            {
                entity = null;
                return false;
            }

            // With several matches, the first one is still returned through entity, along with
            // false. The cast throws if the loaded entity is not a TEntity.
            entity = (TEntity)ecRangeList[0];

            if (ecRangeList.Count > 1)
            {
                return false;
            }

            return true;
        }

        #endregion Stores
    }
}

/*
 * Static helpers that rewrite entity relations in a Sellenor database context and create in-memory
 * contexts. Both Reset methods load and check every target ID first, throwing a ResponseException
 * with an HTTP status before any write, then apply the changes through SetData.
 */
using System.Net;
using MelvoRa.Gemini;
using System.Collections.Generic;

namespace ObjAccess.Poco
{
    internal static class InternalServices
    {
        /// <summary>
        /// Replaces ent's to-many collection, read through seOfT, with the entities listed in
        /// newIds; seOfU is the element on U that refers back to ent. A missing ID gives 404, and a
        /// collection of another type gives 400.
        /// </summary>
        public static void ResetRelationN<T, U>(SellenorRFLSchemaElement seOfT, T ent, SellenorRFLSchemaElement seOfU, List<long> newIds)
            where T : SellenorDBEntity
            where U : SellenorDBEntity, new()
        {
            SellenorDBContext context = ent.DBContext;
            //Collect db objects
            var col = new SellenorDBCollection<U>();
            foreach (long id in newIds)
            {
                U u;
                context.LoadEntityByID(out u, id);
                if (u == null)
                {
                    string msg = $"{typeof(U).Name} with ID {id} was not found!";
                    throw new ResponseException(HttpStatusCode.NotFound, msg);
                }
                col.Add(u);
            }
            //Get the current list (of U)
            var currentCol = seOfT.GetData(ent) as SellenorDBCollection<U>;
            if (currentCol == null)
            {
                string msg = $"Collection referenced in {seOfT.Name} is not of type {typeof(U).Name}!";
                throw new ResponseException(HttpStatusCode.BadRequest, msg);
            }
            var replacements = MelvoRa.Gemini.Collections.Replace(currentCol, col);
            // For a non-pure seOfU, removed items get 0 and added items get ent's ObjectID.
            foreach (U u in replacements.Remove)
                SetData(seOfU, u, null, null);
            foreach (U u in replacements.Add)
                SetData(seOfU, u, null, ent);
        }

        public static void ResetRelation1<T, U>(SellenorRFLSchemaElement se, T ent, long newId)
            where T : SellenorDBEntity
            where U : SellenorDBEntity, new()
        {
            SellenorDBContext context = ent.DBContext;
            //Get new U
            U db;
            context.LoadEntityByID(out db, newId);
            // ID 0 means no target, so a missing entity is an error only for a nonzero ID.
            if (newId != 0 && db == null)
            {
                string msg = $"{typeof(U).Name} with ID {newId} was not found!";
                throw new ResponseException(HttpStatusCode.NotFound, msg);
            }
            //Get old U
            long id = (long)se.GetData(ent);
            U old;
            context.LoadEntityByID(out old, id);
            if (id != 0 && old == null)
            {
                string msg = $"{typeof(U).Name} with ID {id} was not found!";
                throw new ResponseException(HttpStatusCode.BadRequest, msg);
            }
            // Also true when both are null, e.g. newId 0 on an empty relation, so nothing is
            // written.
            if (ReferenceEquals(db, old))
                return;
            SetData(se, ent, old, db);
        }

        /// <summary>
        /// Registers Root's schema in the new context's schema set before returning it.
        /// </summary>
        public static SellenorDBContext CreateMemoryContext()
        {
            SellenorDBContext context = SellenorDBDatabase.CreateMemoryContext();
            Root.RegisterSchema(context.SchemaSet);
            return context;
        }

        /// <summary>
        /// For a pure relation the link lives on the opposite element: the old partner's value
        /// becomes null and the new partner's becomes ent's ObjectID; otherwise ent's own field
        /// gets the new partner's ID, or 0 when it is null.
        /// </summary>
        private static void SetData(SellenorRFLSchemaElement se, SellenorDBEntity ent, SellenorDBEntity oldOther, SellenorDBEntity newOther)
        {
            if (se.IsPureRelation())
            {
                if (oldOther != null)
                    se.OppositeRelation.SetData(oldOther, null);
                if (newOther != null)
                    se.OppositeRelation.SetData(newOther, ent.ObjectID);
            }
            else
            {
                se.SetData(ent, newOther?.ObjectID ?? 0);
            }
        }
    }
}

using System;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Data;

namespace MelvoRa.Msx.Frontend.Webclient.Processing
{
    /// <summary>
    /// Provides database file access with built in DLL cache
    /// </summary>
    public interface IEntityProcessor : IDisposable
    {
        /// <summary>
        /// Gets a single entity by ID
        /// </summary>
        /// <param name="schema">The query schema</param>
        /// <param name="id">The id</param>
        /// <param name="p">Specifies if references should be resolved</param>
        SellenorDBEntity GetEntityByID(SellenorRFLSchema schema, long id, ReferenceResolving p);

        /// <summary>
        /// Gets entities with optional selector and schema
        /// </summary>
        /// <param name="schema">The query schema</param>
        /// <param name="selector">The query selector</param>
        /// <param name="p">Specifies if references should be resolved</param>
        SellenorDBEntityCollection GetEntities(SellenorRFLSchema schema, SellenorDBSelector selector, ReferenceResolving p);

        /// <summary>
        /// Gets entities with optional selector and schema
        /// </summary>
        /// <param name="col">Results</param>
        /// <param name="selector">The query selector</param>
        /// <param name="p">Specifies if references should be resolved, circular references are ignored because of constraint definition (ReferenceResolving.OmitCircular)</param>
        int LoadEntities<T>(out SellenorDBCollection<T> col,SellenorDBSelector selector, ReferenceResolving p) where T: SellenorDBEntity,new();
        
        /// <summary>
        /// Updates one entity instance in the database backend, relations and references are updated as well
        /// </summary>
        /// <param name="entity">The entity</param>
        /// <returns>Result (execution status, affected count)</returns>
        SingleEntityProcessingResult UpdateEntity(SellenorDBEntity entity);
        
        /// <summary>
        /// Deletes entities from the database backend
        /// </summary>
        /// <param name="schema">The query schema</param>
        /// <param name="sel">A selector that defines the entities to be deleted</param>
        /// <returns>Result (execution status, affected count)</returns>
        MultipleEntityProcessingResult DeleteEntities(SellenorRFLSchema schema, SellenorDBSelector sel);

        /// <summary>
        /// Runs a backup
        /// </summary>
        /// <returns>True if the backup is scheduled</returns>
        bool Backup();
    }
}

/*
 * Declares a tree of change collectors: each node has a Parent, creates single or multi children
 * per schema element, is bound to an entity through SetEntity, and records changes, before-state
 * relations, custom relations and deletions. In Services the before-relation call always comes
 * first, and the child collector it then creates is assigned to the child's ChangeLogData.
 */
using System.Collections.Generic;

namespace MelvoRa.Gemini.Poco
{
    public interface IChangeCollector
    {
        IChangeCollector Parent { get; }

        /// <summary>
        /// Services calls this once per single relation, while CreateMultiChild is called once per
        /// element of a collection.
        /// </summary>
        IChangeCollector CreateSingleChild( SellenorRFLSchemaElement se, bool isReference );

        IChangeCollector CreateMultiChild( SellenorRFLSchemaElement se, bool isReference );

        IChangeCollector GetSingleChild( SellenorRFLSchemaElement se );

        void SetChildEntity( SellenorRFLSchemaElement se, SellenorDBEntity e );

        void SetEntity( SellenorDBEntity e );

        void AddChanges( SellenorDBEntity e );

        void Remove( SellenorRFLSchemaElement se );

        void SetBeforeRelationSingle( SellenorRFLSchemaElement se, bool isReference );

        void SetBeforeRelationMulti( SellenorRFLSchemaElement se, bool isReference );

        void SetCustomRelationSingle( SellenorRFLSchemaElement se, string customName, bool isReference, SellenorDBEntity before, SellenorDBEntity after );

        void SetCustomRelationMulti( SellenorRFLSchemaElement se, string customName, IEnumerable<SellenorDBEntity> before, IEnumerable<SellenorDBEntity> after, bool isReference );

        void AddDeletedSingle( SellenorRFLSchemaElement se, bool isReference );

        void AddDeletedMulti( SellenorRFLSchemaElement se, bool isReference );
    }
}

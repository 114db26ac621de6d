using System.Collections.Generic;
using System.Diagnostics;

/*
 * 
 * Script generating class helper for object-to-relational mapping
 * Metadata are used to configure the reflection layer with RFL routines
 * General root class for all persistent entities
 * 
 */

namespace MelvoRa.Gemini
{
    public partial class SellenorReflection
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static readonly SellenorRFLSchema _myRflSchema;

        static SellenorReflection()
        {
            // One schema instance is created once per process and shared by all SellenorReflection
            // instances that do not override Schema.
            _myRflSchema = SellenorRFLSchema.Create(null, "", "SellenorReflection", "", "", "");
		}

		protected SellenorReflection() { }
        protected SellenorReflection(SellenorReflection other) { }

        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public static SellenorRFLSchema ClassSchema => GetRFLClassSchema(false);
        public virtual SellenorRFLSchema Schema => _myRflSchema;

        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            return _myRflSchema;
        }

        public virtual SellenorReflection CloneRFL() { return new SellenorReflection(this); }

        private static SellenorReflection CreateRFL() { return new SellenorReflection(); }
        
        /// <summary>
        /// Copy the data (column fields) of a RFL instance to this instance
        /// </summary>
        /// <param name="to">The destination instance</param>
        /// <param name="from">the source instance</param>
        /// <param name="iExclude">Exclude some columns, ID, CTime & MTime by default</param>
        public static void CopyData(SellenorDBEntity to, SellenorDBEntity from, long iExclude = NUM.PRP_EXCLUDE_DEFAULT)
        {
            // The columns come from the source's schema, so the target is expected to have those
            // same elements.
            var lS = from.Schema.SchemaElements;
            CopyData(to, from, lS, iExclude);
        }

        /// <summary>
        /// <see cref="CopyData(SellenorDBEntity, SellenorDBEntity, long)"/>
        /// </summary>
        /// <param name="to"></param>
        /// <param name="from"></param>
        /// <param name="ses">Only copy select columns, default is all (except those excluded ones)</param>
        /// <param name="iExclude"></param>
        public static void CopyData(SellenorDBEntity to, SellenorDBEntity from, IEnumerable<SellenorRFLSchemaElement> ses,  
            long iExclude = NUM.PRP_EXCLUDE_DEFAULT)
        {
            foreach (var se in ses)
            {
                // Elements whose flags match iExclude are skipped. Passing 0 copies everything
                // IsOf does not flag.
                if (se.IsOf(iExclude))
                    continue;

                se.CopyData(to, from);  
            }
        }

        public static bool IsExactSchema<TExactSchema>(SellenorDBEntity pInstance) where TExactSchema : SellenorDBEntity, new()
        {
            // A throwaway instance is created so that TExactSchema registers its schema before the
            // schemas are compared.
            var pSchemaInstance = new TExactSchema();
            // make sure pSchemaInstance is actually registering the Schema, only then can pInstance's schema be considered
            var refSchema = ((SellenorReflection) pSchemaInstance).Schema; 

            // Schemas are compared by reference, so only the exact type matches and subclasses do
            // not.
            return pInstance.Schema == refSchema;
        }


        public class MemberSchema
        {
        }
    }

}

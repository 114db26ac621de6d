/*
 * Checks that an entity's name field is not already used by another stored entity. HasUniqueName
 * picks an extra filter by runtime type, so templates never count as clashes for external
 * programs, jobs and word lists. FindBlockingEntity then queries the entity's DB context and
 * returns the first conflicting entity, or null.
 */
using MelvoRa.Gemini;
using System.Linq;

namespace MelvoRa.Msx.Frontend.Webclient.Validation
{
    internal static class ValidatorExtensions
    {
        /// <summary>
        /// Returns true when no blocker is found, and blocker is then null; exactSchema narrows
        /// clashes to the same class name. Example: list 7 named "Spam" and stored list 12 named
        /// "Spam" that is not a template give blocker 12 and false.
        /// </summary>
        public static bool HasUniqueName<T>(this T entity, SellenorRFLSchemaElement seName, out T blocker, bool exactSchema = false)
           where T : TC.SellenorDBEntityTC, new()
        {
            // The match is on the runtime type, so a subclass of one of these types also gets the
            // template filter.
            blocker = entity switch
            {
                TC.ExternalProgram _ => FindBlockingEntity(entity, seName, exactSchema, ExternalProgramTemplateBracket()),
                TC.JobBase _ => FindBlockingEntity(entity, seName, exactSchema, JobBaseTemplateBracket()),
                TC.WordList _ => FindBlockingEntity(entity, seName, exactSchema, WordListTemplateBracket()),
                _ =>  FindBlockingEntity(entity, seName, exactSchema),
            };

            return blocker == null; // is null; no blocker found - named element is unique
        }

        private static SellenorDBFilter.Bracket ExternalProgramTemplateBracket()
        {
            var templateBracket = new SellenorDBFilter.Bracket(SellenorDBFilter.Binding.AND);

            templateBracket.AddNode(SellenorDBFilter.F(TC.ExternalProgram.MemberSchema.IsTemplate, false));
            return templateBracket;
        }

        private static SellenorDBFilter.Bracket JobBaseTemplateBracket()
        {
            var templateBracket = new SellenorDBFilter.Bracket(SellenorDBFilter.Binding.AND);

            templateBracket.AddNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.IsTemplate, false));
            return templateBracket;
        }

        private static SellenorDBFilter.Bracket WordListTemplateBracket()
        {
            var templateBracket = new SellenorDBFilter.Bracket(SellenorDBFilter.Binding.AND);

            templateBracket.AddNode(SellenorDBFilter.F(TC.WordList.MemberSchema.IsTemplate, false));
            return templateBracket;
        }

        private static T FindBlockingEntity<T>(this T entity, SellenorRFLSchemaElement seName, bool exactSchema, SellenorDBFilter.Bracket? additionalBracket = null)
            where T : TC.SellenorDBEntityTC, new()
        {
            // A null name cannot clash, so default (null) is returned and the name counts as
            // unique.
            if (seName.GetData(entity) is not { } name)
            {
                return default;
            }

            // build a filter to check all entities for same schema; including entites with the same display
            // but excluding the entity to check itself
            var selector = new SellenorDBSelector(SellenorDBFilter.Binding.AND);
            var idBracket = new SellenorDBFilter.Bracket(SellenorDBFilter.Binding.AND);
            // This excludes the entity itself and any entity whose ID is not above zero.
            idBracket.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, entity.ID, SellenorDBFilter.Compare.NE));
            idBracket.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, 0, SellenorDBFilter.Compare.GT));
            selector.AddNode(idBracket);
            selector.AddNode(SellenorDBFilter.F(seName, name));
            if (additionalBracket is not null)
            {
                selector.AddNode(additionalBracket);
            }

            // All conditions in the selector are joined with AND; the class-name check below is
            // applied afterwards to the loaded collection.
            entity.DBContext.LoadEntities(out SellenorDBCollection<T> similar, selector);

            // Skipped when nothing was found, since there is nothing left to narrow.
            if ((similar.Count > 0) && exactSchema)
            {
                var schemaFilter = new SellenorDBFilter(SellenorDBFilter.Binding.AND);
                schemaFilter.AddFilterNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ClassName, entity.ClassName));
                similar.Apply(schemaFilter);
            }

            return similar.FirstOrDefault(); // get the first item, or default if none
        }
    }
}

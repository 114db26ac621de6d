/*
 * Copies fingerprints that belong to a category in the reference configuration but are missing
 * from the same category in the current configuration. getFPIDsOfCategory loads a category by ID
 * from one context and collects the object IDs of its fingerprints. UpdateFingerprintCategory does
 * this for both contexts, imports each missing fingerprint, reloads it from the current context,
 * links it to the current category and saves it. The count it returns covers only fingerprints
 * that both imported and reloaded.
 */
namespace MelvoRa.Msx.ConfigUpdate.ImportServices
{
    using System.Collections.Generic;
    using System.Linq;
    using MelvoRa.Gemini;

    internal class FingerPrint
    {


        // -----------------------------------------------------------
        private static System.Tuple<TC.FingerPrintCategory, List<long>> getFPIDsOfCategory(
                                            SellenorDBContext context,
                                            long cat_id) {

            context.LoadEntityByID<TC.FingerPrintCategory>(out TC.FingerPrintCategory fpCat_SRC, cat_id);

            // not found / not available!
            // ------------------------
            if (fpCat_SRC == null) {
                // Null tells the caller the category does not exist in this context, and the
                // caller then returns 0.
                return null;
            }

            var fpEntries = new List<long>();
            foreach (var fp in fpCat_SRC.Fingerprints) {
                fpEntries.Add(fp.ObjectID);
            }

            return new System.Tuple<TC.FingerPrintCategory, List<long>>(fpCat_SRC, fpEntries);
        }

        // -----------------------------------------------------------
        internal static long UpdateFingerprintCategory(Import Importer, long Id) {

            // (1) get Fingerprints List assigned to this category ..
            // ----------------------------------------------
            var fpCatIds_Ref = getFPIDsOfCategory(Importer.ReferenceConfigContext, Id);
            if (fpCatIds_Ref == null) {
                return 0;
            }

            var fpCatIds_Curr = getFPIDsOfCategory(Importer.CurrentConfigContext, Id);
            if (fpCatIds_Curr == null) {
                return 0;
            }

            // Set difference on IDs, evaluated lazily in the loop below: reference {1,2,3} and
            // current {2} give {1,3}, and duplicate IDs are yielded once.
            var diff_IDs = fpCatIds_Ref.Item2.Except(fpCatIds_Curr.Item2);
            // The collection holds only the current context's category, so each imported
            // fingerprint is linked to the current copy and not to the reference one.
            var cat_IDs = new SellenorDBCollection<TC.FingerPrintCategory>();
            cat_IDs.Add(fpCatIds_Curr.Item1);

            // (3) add all missing ..
            // ----------------------------------------------
            long countAdded = 0;
            foreach (var fp_id in diff_IDs) {

                if (Importer.ImportSingleEntity(TC.FingerPrint.ClassSchema, fp_id)) {

                    // The import reports only success, so the new entity is loaded again from the
                    // current context to obtain an object that the category can be attached to.
                    Importer.CurrentConfigContext.LoadEntityByID<TC.FingerPrint>(out TC.FingerPrint fpNew, fp_id);
                    if (fpNew != null) {
                        fpNew.CategoriesAdd(cat_IDs);
                        Importer.CurrentConfigContext.UpdateEntity(fpNew);

                        countAdded++;
                    }
                }
            }

            return countAdded;
        }
    }
}

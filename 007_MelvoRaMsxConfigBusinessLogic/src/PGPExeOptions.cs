/*
 * Business logic for PGPExeOptions entities behind one lazily created shared instance. New
 * entities get the name New PGPExeOptions, while copies get Copy of plus the source name and are
 * marked as non-templates; each result is stored before it is returned. The overloads with a
 * display name replace the default when it is non-empty.
 */
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Config.BusinessLogic
{
    public class PGPExeOptions : BusinessLogicBase<TC.PGPExeOptions>
    {
        private static readonly object InstanceFactoryLock = new object();
        private static PGPExeOptions _instance;

        private PGPExeOptions()
        { }

        public static PGPExeOptions Instance
        {
            get
            {
                lock (InstanceFactoryLock)
                {
                    if (_instance == null)
                    {
                        _instance = new PGPExeOptions();
                    }
                }
                return _instance;
            }
        }

        public override TC.PGPExeOptions Create(SellenorDBContext context)
        {
            TC.PGPExeOptions pgpOptions;

            pgpOptions = base.Create(context);
            pgpOptions.DisplayName = "New PGPExeOptions";

            context.UpdateEntity(pgpOptions);
            return pgpOptions;
        }

        public override TC.PGPExeOptions Clone(SellenorDBContext context, TC.PGPExeOptions entitySrc)
        {
            TC.PGPExeOptions pgpOptions;

            // For example, a source named Default gives Copy of Default. IsTemplate is cleared
            // even when the source is a template, so a copy never counts as a template.
            pgpOptions = base.Clone(context, entitySrc);
            pgpOptions.DisplayName = "Copy of " + entitySrc.DisplayName;
            pgpOptions.IsTemplate = false;

            context.UpdateEntity(pgpOptions);
            return pgpOptions;
        }

        public TC.PGPExeOptions Create(SellenorDBContext context, TC.PGPExeOptions entitySrc, string displayName)
        {
            TC.PGPExeOptions newPGPExeOptions;

            // A null or empty displayName keeps the default name; otherwise the name is set and
            // the entity is stored again.
            newPGPExeOptions = Create(context);
            if (!string.IsNullOrEmpty(displayName))
            {
                newPGPExeOptions.DisplayName = displayName;
                context.UpdateEntity(newPGPExeOptions);
            }

            return newPGPExeOptions;
        }

        public TC.PGPExeOptions Clone(SellenorDBContext context, TC.PGPExeOptions entitySrc, string displayName)
        {
            TC.PGPExeOptions newPGPExeOptions;

            // The same rule holds for copies: an empty displayName leaves the Copy of name in
            // place.
            newPGPExeOptions = Clone(context, entitySrc);
            if (!string.IsNullOrEmpty(displayName))
            {
                newPGPExeOptions.DisplayName = displayName;
                context.UpdateEntity(newPGPExeOptions);
            }

            return newPGPExeOptions;
        }
    }
}

/*
 * Registers the schema plugin for the DBSchema.Root model, supplying a SellenorDBIdManagerHighest
 * provider for id management. It also defines Blacklist, a Userlist subclass split over two
 * partial declarations, which adds no members of its own, only its own schema, parent link and
 * class tag.
 */
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.DatabaseSchema;
using MelvoRa.Gemini.Poco.Framework;

namespace MelvoRa.Gemini.DatabaseSchema
{
    public class Plugin : PluginBase<DBSchema.Root>
    {
        /// <summary>
        /// Each call builds a new provider bound to the given context.
        /// </summary>
        protected override SellenorDBIdManagerProvider CreateProviderInternal(SellenorDBContext ctx) =>
            new SellenorDBIdManagerHighest.Provider(ctx);

        public Plugin() : base() { }
    }
}

namespace DBSchema
{
    public partial class Blacklist : Userlist
    {
    #region RFL definitions
        public Blacklist() : base() { }
        public Blacklist(Blacklist other) : base(other) { }

        public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }
        public override SellenorRFLSchema Schema { get { return _schema; } }

        public Blacklist Clone() { return (Blacklist) CloneRFL(); }
        public override SellenorReflection CloneRFL() { return new Blacklist(this); }
        private static SellenorReflection CreateRFL() { return new Blacklist(); }
        /// <summary>
        /// Empty, so Blacklist exposes exactly the member handles of Userlist.
        /// </summary>
        public class MemberSchema : Userlist.MemberSchema
        {
        }
    #endregion
    }
}

namespace DBSchema
{
    public partial class Blacklist: Userlist
    {
    #region RFL definitions
        private static SellenorRFLSchema _schema;

        static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                {
                    _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "blst", "Blacklist", "urn:schemas:group-ag:content-classes:blacklist", "Blacklist", typeof(Blacklist).Namespace);
                }
            }

            // With false, the Userlist schema is completed first, and then only the classkey tag
            // is added before the schema is marked complete.
            if (!ignoreInitialization && !_schema.Complete)
            {
                {
                    _schema.Parent = Userlist.GetRFLClassSchema(false);
                    _schema.Tags["classkey"] = "blst";
                    _schema.Complete = true;
                }
            }
        }
    #endregion
    }
}

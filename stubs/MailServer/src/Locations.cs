// Stand-in for the mail server's configuration and location lookups, answered from the configuration the stand-in holds
// (PutConfiguration): ConfigEntitiesGetBySchema answers the entities of the class named, with those of its derived
// classes, as a configuration document; GetLocationList answers the locations as LocLocation rows whose LocationKey is the
// location's ObjectID, GetLocationListForUser those of them shown in the user quarantine.
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.xml;
using MelvoRa.Mail.Msx.Remoting.Internal;

namespace MailServer
{
    public partial class MailServerService
    {
        public ConfigEntitiesGetBySchemaResponse1 ConfigEntitiesGetBySchema(ConfigEntitiesGetBySchemaRequest r)
        {
            var ctx = Held();
            if (ctx.SchemaSet.FindSchemaByClassName(r.ConfigEntitiesGetBySchema.schemaName, out SellenorRFLSchema schema))
                ctx.LoadEntities(schema, SellenorDBSelector.EmptyDBSelector, true);
            return Reply<ConfigEntitiesGetBySchemaResponse1>(SellenorDBSerializerXML.SerializeToString(ctx, new SellenorDBSerializerXML.Options()));
        }

        public GetLocationListForUserResponse1 GetLocationListForUser(GetLocationListForUserRequest r) => Reply<GetLocationListForUserResponse1>(Locations(true));

        public GetLocationListResponse1 GetLocationList(GetLocationListRequest r) => Reply<GetLocationListResponse1>(Locations(false));

        string Locations(bool userQuarantine)
        {
            Held().LoadEntities(out SellenorDBCollection<TC.LocationBase> locations);
            var list = Empty();
            foreach (var location in locations)
            {
                if (userQuarantine && !location.ShowInUserQuarantine) continue;
                var loc = list.CreateInstance<TC.LocLocation>();
                loc.LocationKey = location.ObjectID.ToString();
                loc.DisplayName = location.DisplayName;
                loc.LocType = location.LocType;
                loc.ShowInUserQuarantine = location.ShowInUserQuarantine;
                loc.ShowInOutboundQuarantine = location.ShowInOutboundQuarantine;
                list.UpdateEntity(loc);
            }
            return SellenorDBSerializerXML.SerializeToString(list, new SellenorDBSerializerXML.Options());
        }

        static SellenorDBContext Empty()
        {
            var db = SellenorDBDatabaseMemory.Create();
            TC.Root.RegisterSchema(db.SchemaSet);
            return db.CreateContext();
        }

        // A context on the configuration held; an empty one without a configuration.
        SellenorDBContext Held()
        {
            var configuration = Configuration();
            if (string.IsNullOrEmpty(configuration)) return Empty();
            var db = new SellenorDBDatabaseXML(configuration);
            TC.Root.RegisterSchema(db.SchemaSet);
            db.Open();
            return db.CreateContext();
        }
    }
}

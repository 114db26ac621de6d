// Stand-in for the mail server's listing of a quarantine location (GetLocationContent), as the admin console's CleanGmtlFiles
// reads it from the server's DbHelper address: the location's items of the data folder (<data folder>/<LocationKey>/<ItemKey>,
// as Items.cs reads them) as LocItem rows whose MailFile is the stored mail's file name. An unknown location answers no rows.
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.xml;
using MelvoRa.Mail.Msx.Remoting.Internal;

namespace MailServer
{
    public partial class MailServerService
    {
        public GetLocationContentResponse1 GetLocationContent(GetLocationContentRequest r)
        {
            var ctx = Empty();
            foreach (var file in Location(r.GetLocationContent.LocationKey))
            {
                var item = ctx.CreateInstance<TC.LocItem>();
                item.LocationKey = r.GetLocationContent.LocationKey;
                item.ItemKey = file.Key;
                item.MailFile = file.Key;
                item.Size = file.Value.Length;
                ctx.UpdateEntity(item);
            }
            return Reply<GetLocationContentResponse1>(SellenorDBSerializerXML.SerializeToString(ctx, new SellenorDBSerializerXML.Options()));
        }
    }
}

// Stand-in for the mail server's view of a quarantined item: the stored mail (<data folder>/<LocationKey>/<ItemKey>) is read
// as an RFC 822 / MIME message with MimeKit.
// ViewItem answers a LocItem with its LocItemDetails (sender, subject, size, attachment names, recipients, header, body
// excerpt) as the document the web client's quarantine details read; GetAttachmentListEx answers the attachments as lines
// "id;name" after a header line (a mail without attachments as an empty text); GetAttachmentMtom answers the content of the
// attachment of that id, an empty result (no content) for an unknown item or attachment. An unknown item's view and attachment
// list answer nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.xml;
using MelvoRa.Mail.Msx.Remoting.Internal;
using MimeKit;

namespace MailServer
{
    public partial class MailServerService
    {
        public ViewItemResponse1 ViewItem(ViewItemRequest r)
        {
            var data = Item(r.ViewItem.LocationKey, r.ViewItem.ItemKey);
            if (data == null) return Reply<ViewItemResponse1>();
            var mail = Parse(data);
            var ctx = Empty();
            var item = ctx.CreateInstance<TC.LocItem>();
            item.LocationKey = r.ViewItem.LocationKey;
            item.ItemKey = r.ViewItem.ItemKey;
            item.MailFrom = mail.From.ToString();
            item.Subject = mail.Subject ?? "";
            item.Size = data.Length;
            item.Attachments = mail.Attachments.Count();
            item.AttachmentInfo = new SellenorWStringArray(mail.Attachments.Select(Name));
            if (mail.Headers.Contains(HeaderId.Date)) item.InsertDate = new SellenorDateTime(mail.Date.UtcDateTime);
            ctx.UpdateEntity(item);
            var details = ctx.CreateInstance<TC.LocItemDetails>();
            details.MailHeader = mail.Headers.ToString().TrimEnd();
            details.MailRecipients = string.Join(";", mail.To.Mailboxes.Concat(mail.Cc.Mailboxes).Select(m => m.Address));
            details.BodyExcerpt = StringTools.LimitTo(mail.TextBody ?? mail.HtmlBody ?? "", 1024);
            details.Item = item;
            ctx.UpdateEntity(details);
            return Reply<ViewItemResponse1>(SellenorDBSerializerXML.SerializeToString(ctx, new SellenorDBSerializerXML.Options()));
        }

        public GetAttachmentListExResponse1 GetAttachmentListEx(GetAttachmentListExRequest r)
        {
            var data = Item(r.GetAttachmentListEx.LocationKey, r.GetAttachmentListEx.ItemKey);
            if (data == null) return Reply<GetAttachmentListExResponse1>();
            var attachments = Parse(data).Attachments.Select((a, i) => (i + 1) + ";" + Name(a)).ToList();
            // no attachment: no text at all, since the client (035 DecodeCsv) keeps a header line that no record follows
            var lines = attachments.Count == 0 ? attachments : new[] { "Id;Name" }.Concat(attachments);
            return Reply<GetAttachmentListExResponse1>(string.Join("\r\n", lines.Select(l => StringTools.EncodeCsv(new[] { l }))));
        }

        public GetAttachmentMtomResponse1 GetAttachmentMtom(GetAttachmentMtomRequest r)
        {
            var data = Item(r.GetAttachmentMtom.LocationKey, r.GetAttachmentMtom.ItemKey);
            var attachments = data == null ? new List<MimeEntity>() : Parse(data).Attachments.ToList();
            int.TryParse(r.GetAttachmentMtom.AttachmentId, out int id);
            return Reply<GetAttachmentMtomResponse1>(id >= 1 && id <= attachments.Count ? Content(attachments[id - 1]) : new base64Binary());
        }

        static MimeMessage Parse(byte[] data) => MimeMessage.Load(new MemoryStream(data));

        static string Name(MimeEntity attachment) => attachment.ContentDisposition?.FileName ?? attachment.ContentType.Name ?? "attachment";

        static byte[] Content(MimeEntity attachment)
        {
            var stream = new MemoryStream();
            if (attachment is MimePart part) part.Content.DecodeTo(stream);
            else ((MessagePart)attachment).Message.WriteTo(stream);
            return stream.ToArray();
        }
    }
}

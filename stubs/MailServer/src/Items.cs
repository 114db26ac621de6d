// Stand-in for the mail server's view of a quarantined item: the stored mail (<data folder>/<LocationKey>/<ItemKey>) is read
// as an RFC 822 / MIME message (header values with System.Net.Mime and System.Net.Mail, the parts split here).
// ViewItem answers a LocItem with its LocItemDetails (sender, subject, size, attachment names, recipients, header, body
// excerpt) as the document the web client's quarantine details read; GetAttachmentListEx answers the attachments as lines
// "id;name" after a header line; GetAttachmentMtom answers the content of the attachment of that id. An unknown item
// answers nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Net.Mime;
using System.Text;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.xml;
using MelvoRa.Mail.Msx.Remoting.Internal;

namespace MailServer
{
    public partial class MailServerService
    {
        public ViewItemResponse1 ViewItem(ViewItemRequest r)
        {
            var data = Item(r.ViewItem.LocationKey, r.ViewItem.ItemKey);
            if (data == null) return Reply<ViewItemResponse1>();
            var mail = new Mail(data);
            var ctx = Empty();
            var item = ctx.CreateInstance<TC.LocItem>();
            item.LocationKey = r.ViewItem.LocationKey;
            item.ItemKey = r.ViewItem.ItemKey;
            item.MailFrom = mail.Header("From");
            item.Subject = mail.Header("Subject");
            item.Size = data.Length;
            item.Attachments = mail.Attachments.Count;
            item.AttachmentInfo = new SellenorWStringArray(mail.Attachments.Select(a => a.Name));
            if (DateTime.TryParse(mail.Header("Date").Split('(')[0], out var date)) item.InsertDate = new SellenorDateTime(date);
            ctx.UpdateEntity(item);
            var details = ctx.CreateInstance<TC.LocItemDetails>();
            details.MailHeader = mail.HeaderText;
            details.MailRecipients = string.Join(";", Addresses(mail.Header("To")).Concat(Addresses(mail.Header("Cc"))));
            details.BodyExcerpt = StringTools.LimitTo(mail.Body, 1024);
            details.Item = item;
            ctx.UpdateEntity(details);
            return Reply<ViewItemResponse1>(SellenorDBSerializerXML.SerializeToString(ctx, new SellenorDBSerializerXML.Options()));
        }

        public GetAttachmentListExResponse1 GetAttachmentListEx(GetAttachmentListExRequest r)
        {
            var data = Item(r.GetAttachmentListEx.LocationKey, r.GetAttachmentListEx.ItemKey);
            if (data == null) return Reply<GetAttachmentListExResponse1>();
            var lines = new[] { "Id;Name" }.Concat(new Mail(data).Attachments.Select((a, i) => (i + 1) + ";" + a.Name));
            return Reply<GetAttachmentListExResponse1>(string.Join("\r\n", lines.Select(l => StringTools.EncodeCsv(new[] { l }))));
        }

        public GetAttachmentMtomResponse1 GetAttachmentMtom(GetAttachmentMtomRequest r)
        {
            var data = Item(r.GetAttachmentMtom.LocationKey, r.GetAttachmentMtom.ItemKey);
            var attachments = data == null ? new List<Mail>() : new Mail(data).Attachments;
            int.TryParse(r.GetAttachmentMtom.AttachmentId, out int id);
            return Reply<GetAttachmentMtomResponse1>(id >= 1 && id <= attachments.Count ? attachments[id - 1].Content : null);
        }

        static IEnumerable<string> Addresses(string list)
        {
            var addresses = new MailAddressCollection();
            if (list.Trim().Length > 0) addresses.Add(list);
            return addresses.Select(a => a.Address);
        }

        /// <summary>A MIME entity: its header fields, its decoded content, its parts (multipart) and the attachments below it.</summary>
        sealed class Mail
        {
            static readonly Encoding Raw = Encoding.GetEncoding("ISO-8859-1");
            readonly List<KeyValuePair<string, string>> _fields = new List<KeyValuePair<string, string>>();
            public readonly string HeaderText;
            public readonly ContentType Type;
            public readonly byte[] Content;
            public readonly List<Mail> Parts = new List<Mail>();

            public Mail(byte[] data) : this(Raw.GetString(data)) { }

            Mail(string text)
            {
                int end = text.IndexOf("\r\n\r\n", StringComparison.Ordinal), skip = 4;
                if (end < 0) { end = text.IndexOf("\n\n", StringComparison.Ordinal); skip = 2; }
                if (end < 0) { end = text.Length; skip = 0; }
                HeaderText = text.Substring(0, end);
                foreach (var line in HeaderText.Replace("\r\n", "\n").Split('\n'))
                {
                    if ((line.StartsWith(" ") || line.StartsWith("\t")) && _fields.Count > 0)
                        _fields[_fields.Count - 1] = new KeyValuePair<string, string>(_fields[_fields.Count - 1].Key, _fields[_fields.Count - 1].Value + " " + line.Trim());
                    else if (line.IndexOf(':') > 0)
                        _fields.Add(new KeyValuePair<string, string>(line.Substring(0, line.IndexOf(':')).Trim(), line.Substring(line.IndexOf(':') + 1).Trim()));
                }
                string body = text.Substring(Math.Min(text.Length, end + skip));
                Type = new ContentType(Header("Content-Type") == "" ? "text/plain" : Header("Content-Type"));
                if (Type.MediaType.StartsWith("multipart/") && Type.Boundary != null)
                {
                    var delimiter = "--" + Type.Boundary;
                    var parts = body.Replace("\r\n", "\n").Split('\n').Aggregate(new List<List<string>>(), (list, line) =>
                    {
                        if (line.TrimEnd() == delimiter) list.Add(new List<string>());
                        else if (line.TrimEnd() == delimiter + "--") list.Add(null);
                        else if (list.Count > 0 && list[list.Count - 1] != null) list[list.Count - 1].Add(line);
                        return list;
                    });
                    Parts.AddRange(parts.Where(p => p != null).Select(p => new Mail(string.Join("\r\n", p))));
                }
                else Content = Decode(body, Header("Content-Transfer-Encoding").ToLowerInvariant());
            }

            public string Header(string name) => _fields.Where(f => f.Key.Equals(name, StringComparison.OrdinalIgnoreCase)).Select(f => f.Value).FirstOrDefault() ?? "";

            /// <summary>The file name of an attachment: the disposition's file name, else the type's name; null for an inline text.</summary>
            public string Name
            {
                get
                {
                    string disposition = Header("Content-Disposition");
                    var parsed = disposition == "" ? null : new ContentDisposition(disposition);
                    if (!string.IsNullOrEmpty(parsed?.FileName)) return parsed.FileName;
                    if (!string.IsNullOrEmpty(Type.Name)) return Type.Name;
                    return parsed != null && !parsed.Inline || Type.MediaType == "message/rfc822" ? "attachment" : null;
                }
            }

            IEnumerable<Mail> Leaves => Parts.Count == 0 ? new[] { this } : Parts.SelectMany(p => p.Leaves);

            public List<Mail> Attachments => Leaves.Where(l => l.Name != null).ToList();

            /// <summary>The first plain text of the message, else its first HTML text.</summary>
            public string Body
            {
                get
                {
                    var texts = Leaves.Where(l => l.Name == null && l.Content != null).ToList();
                    var text = texts.FirstOrDefault(l => l.Type.MediaType == "text/plain") ?? texts.FirstOrDefault(l => l.Type.MediaType == "text/html");
                    return text == null ? "" : Encoding.GetEncoding(text.Type.CharSet ?? "us-ascii").GetString(text.Content);
                }
            }

            static byte[] Decode(string body, string transferEncoding)
            {
                if (transferEncoding == "base64") return Convert.FromBase64String(new string(body.Where(c => !char.IsWhiteSpace(c)).ToArray()));
                if (transferEncoding != "quoted-printable") return Raw.GetBytes(body);
                var bytes = new List<byte>();
                var text = body.Replace("=\r\n", "").Replace("=\n", "");
                for (int i = 0; i < text.Length; i++)
                {
                    if (text[i] == '=' && i + 2 < text.Length && Uri.IsHexDigit(text[i + 1]) && Uri.IsHexDigit(text[i + 2]))
                    {
                        bytes.Add(Convert.ToByte(text.Substring(i + 1, 2), 16));
                        i += 2;
                    }
                    else bytes.Add((byte)text[i]);
                }
                return bytes.ToArray();
            }
        }
    }
}

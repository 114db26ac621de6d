// Stand-in for the mail server's trailer preview: the sent mail passes the active trailer jobs of the configuration the
// stand-in holds (PutConfiguration); each job adds its active trailer documents (Footers) to the text and HTML bodies, at
// the top for TextPosition Top, else at the bottom. The answer is the TrailerPreview_Response document the web client reads.
using System;
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.xml;
using MelvoRa.Mail.Msx.Remoting.Internal;

namespace MailServer
{
    public partial class MailServerService
    {
        public TrailerPreviewResponse1 TrailerPreview(TrailerPreviewRequest r)
        {
            var mail = r.TrailerPreview;
            var db = SellenorDBDatabaseMemory.Create();
            TC.Root.RegisterSchema(db.SchemaSet);
            var ctx = db.CreateContext();
            var response = ctx.CreateInstance<TC.TrailerPreview_Response>();
            var email = ctx.CreateInstance<TC.TrailerPreview_Email>();
            email.Sender = mail.Sender;
            email.Recipients = new SellenorWStringArray(mail.Recipients ?? "", ";");
            email.Subject = mail.Subject;
            email.TextBody = mail.TextBody;
            email.HtmlBody = mail.HtmlBody;
            var jobs = new List<string>();
            var report = new List<string>();
            foreach (var job in TrailerJobs())
            {
                foreach (var doc in job.Footers.Where(d => d.Active))
                {
                    bool top = job.TextPosition == (long)TC.Root.TrailerPosition.Top;
                    if (!string.IsNullOrEmpty(email.TextBody)) email.TextBody = top ? doc.BodyText + email.TextBody : email.TextBody + doc.BodyText;
                    if (!string.IsNullOrEmpty(email.HtmlBody)) email.HtmlBody = AddHtml(email.HtmlBody, doc.BodyHtml, top);
                    report.Add($"Job '{job.DisplayName}' added trailer '{doc.DisplayName}'");
                }
                jobs.Add(job.DisplayName);
            }
            email.JobNames = new SellenorWStringArray(jobs);
            email.Report = string.Join("\n", report);
            response.Successful = true;
            response.Report = jobs.Count == 0 ? "No trailer job is active" : email.Report;
            ctx.UpdateEntity(response);
            email.Response = response;
            ctx.UpdateEntity(email);
            return Reply<TrailerPreviewResponse1>(SellenorDBSerializerXML.SerializeToString(ctx, new SellenorDBSerializerXML.Options()));
        }

        // The active trailer jobs of the configuration held; none without one.
        IEnumerable<TC.JobTrailer> TrailerJobs()
        {
            Held().LoadEntities(out SellenorDBCollection<TC.JobTrailer> jobs);
            return jobs.Where(j => j.Active);
        }

        // The trailer inside the HTML body's <body> element, where there is one.
        static string AddHtml(string html, string trailer, bool top)
        {
            if (top)
            {
                int open = html.IndexOf("<body", StringComparison.OrdinalIgnoreCase);
                int at = open < 0 ? 0 : html.IndexOf('>', open) + 1;
                return html.Insert(at, trailer ?? "");
            }
            int close = html.LastIndexOf("</body>", StringComparison.OrdinalIgnoreCase);
            return html.Insert(close < 0 ? html.Length : close, trailer ?? "");
        }
    }
}

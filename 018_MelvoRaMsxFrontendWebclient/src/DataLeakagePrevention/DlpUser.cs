using System;
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention
{
    /// <summary>
    /// A sender found in the DLP statistics. TopN adds the sender's value of one metric.
    /// </summary>
    public class DlpUser
    {
        public string Identifier { get; set; }
        public string DisplayName { get; set; }

        public class TopN : DlpUser
        {
            public long Value { get; set; }
        }
    }

    /// <summary>
    /// Takes the rows of an IterateDistinct over the Sender column: one user per row.
    /// </summary>
    public class UserCollector : SellenorDBIteratorSimple
    {
        public List<DlpUser> Users { get; } = new List<DlpUser>();

        public override long RowCount => Users.Count;

        public override bool ProcessRow(IEnumerable<object> row)
        {
            string sender = Convert.ToString(row.First());
            Users.Add(new DlpUser { Identifier = sender, DisplayName = sender });
            return true;
        }
    }
}

namespace MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention
{
    /// <summary>
    /// A metric name as built by CreateMetricName: "attachment flag-class name-element name",
    /// for example "0-DLPLive-CurMailCount".
    /// </summary>
    public class Metric
    {
        private readonly string _className;
        private readonly string _elementName;

        public Metric(string metricname)
        {
            string[] parts = (metricname ?? string.Empty).Split(new[] { '-' }, 3);
            if (parts.Length == 3)
            {
                _className = parts[1];
                _elementName = parts[2];
            }
        }

        /// <summary>
        /// The element the name stands for, once IsOfAnySchema found it.
        /// </summary>
        public SellenorRFLSchemaElement SE { get; private set; }

        public bool IsOfAnySchema(params SellenorRFLSchema[] schemas)
        {
            SellenorRFLSchema schema = schemas.FirstOrDefault(s => string.Equals(s.ClassName, _className, StringComparison.OrdinalIgnoreCase));
            SE = schema == null || _elementName == null ? null : schema.SE(_elementName);
            return SE != null;
        }
    }
}

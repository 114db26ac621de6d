/*
 * Carries CSV text together with a date-time grouping scale and spreadsheet options as a data
 * contract. Each member's serialized name is set by nameof, so it stays equal to the field name.
 */
using System.Diagnostics;
using System.Runtime.Serialization;

namespace MelvoRa.Msx.Frontend.Serializing
{
    [DataContract]
    [DebuggerDisplay("{GetType().Name,nq}")]
    public class CSV2XLSRequest
    {
        [DataMember(Name = nameof(CSVContent))]
        public string CSVContent;

        [DataMember(Name = nameof(Scale))]
        public EDateTimeScale Scale;

        [DataMember(Name = nameof(XLSOptions))]
        public XLSOptions XLSOptions;

        public CSV2XLSRequest(string csvContent, EDateTimeScale scale, XLSOptions xlsOptions)
        {
            CSVContent = csvContent;
            Scale = scale;
            XLSOptions = xlsOptions;
        }
    }
}

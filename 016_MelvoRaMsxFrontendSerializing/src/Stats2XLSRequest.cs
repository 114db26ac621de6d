/*
 * Wraps a statistics request with spreadsheet options for serialization as a data contract. The
 * abstract base owns the options and reads dates, scale and server from whatever StatsRequest a
 * subclass returns. Stats2XLSRequest stores a plain StatsRequest, while AdvStats2XLSRequest stores
 * an AdvStatsRequest and also exposes its filter. Under [DataContract] only the [DataMember]
 * fields are serialized, so the forwarding properties never appear on the wire.
 */
using System.Diagnostics;
using System.Runtime.Serialization;

namespace MelvoRa.Msx.Frontend.Serializing
{
    [DataContract]
    [DebuggerDisplay("{GetType().Name,nq}")]
    public abstract class Stats2XLSRequestBase 
    {
        /// <summary>
        /// Serialized as "XLSOptions" even though the field is private.
        /// </summary>
        [DataMember(Name = nameof(XLSOptions))]
        XLSOptions _XLSOptions;

        public abstract StatsRequest StatsRequest { get; }
        public Stats2XLSRequestBase(XLSOptions xlsOptions)
        {
            _XLSOptions = xlsOptions;
        }


        /// <summary>
        /// These getters dereference StatsRequest, so they throw if a subclass holds a null
        /// request.
        /// </summary>
        public string StartDateStr
        {
            get { return StatsRequest.StartDateStr; }
        }

        public string EndDateStr
        {
            get { return StatsRequest.EndDateStr; }
        }
        public string RPQScaleStr
        {
            get { return StatsRequest.RPQScaleStr; }
        }

        public string Server
        {
            get { return StatsRequest.Server; }

        }


        public XLSOptions XLSOptions
        {
            get { return _XLSOptions; }
        }

    }

    [DataContract]
    [DebuggerDisplay("{GetType().Name,nq}")]
    public class Stats2XLSRequest : Stats2XLSRequestBase
    {
        [DataMember(Name = nameof(StatsRequest))]
        StatsRequest _StatsRequest;

        public Stats2XLSRequest(StatsRequest statsReq, XLSOptions xlsOptions):base(xlsOptions)
        {
            _StatsRequest = statsReq;
        }

        public override StatsRequest StatsRequest
        {
            get { return _StatsRequest; }
        }
    }

    [DataContract]
    [DebuggerDisplay("{GetType().Name,nq}")]
    public class AdvStats2XLSRequest : Stats2XLSRequestBase
    {
        [DataMember(Name = nameof(AdvStatsRequest))]
        AdvStatsRequest _AdvStatsRequest;

        public AdvStats2XLSRequest(AdvStatsRequest statsReq, XLSOptions xlsOptions)
            : base(xlsOptions)
        {
            _AdvStatsRequest = statsReq;
        }

        /// <summary>
        /// Returns the stored AdvStatsRequest as a StatsRequest, so the base forwarding properties
        /// work for both request kinds.
        /// </summary>
        public override StatsRequest StatsRequest
        {
            get { return _AdvStatsRequest; }
        }

        public StatsRequestFilterBase.Filter Filter
        {
            get { return _AdvStatsRequest.Filter; }
        }
    }
}

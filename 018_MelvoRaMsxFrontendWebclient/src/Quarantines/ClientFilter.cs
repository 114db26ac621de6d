/*
 * Exposes quarantine query settings as one read-only set of strings, flags and a direction,
 * however the caller supplied them. The two static Create overloads choose the backing. One keeps
 * a RequestQuarByFilter and reads its FilterOptions again on every property access. The other
 * stores six plain values given at construction. Properties that only a custom filter supplies
 * default to null in the base class, so the string-backed form leaves them null and consumers
 * should check IsCustom before relying on them.
 */
using MelvoRa.Msx.Frontend.Serializing;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines
{
    /// <summary>
    ///     Filter settings used to fetch quarantine entries.
    /// </summary>
    public abstract class ClientFilter
    {
        /// <summary>
        ///     check if the custom filter is set
        /// </summary>
        public abstract bool IsCustom { get; }
        
        /// <summary>
        /// Null unless a subclass overrides it; the same default applies to each virtual string
        /// property below.
        /// </summary>
        public virtual string TimeFrameFrom => null;
        
        public virtual string TimeFrameTo => null;
        public abstract string Offset { get; }
        public abstract string MaxCount { get; }
        public abstract string Period { get; }
        public abstract string LocationId { get; }
        public abstract string HostId { get; }

        public virtual string Subject => null;
        public virtual string Label => null;
        public virtual string Sender => null;
        public virtual string Recipient => null;
        public virtual string AttachmentName => null;
        /// <summary>
        ///     Specifies if the quarantine, delivered or pending log should be fetched.
        /// </summary>
        public abstract DirectionOption Direction { get; }

        /// <summary>
        ///     Sort ascending flag
        /// </summary>
        public abstract bool SortAscending { get; }

        /// <summary>
        ///     sort column
        /// </summary>
        public abstract string SortColumn { get; }

        public virtual string JobType => null;
        public virtual string JobName => null;
        public virtual string GlobalFilter => null;

        /// <summary>
        /// Keeps the request itself rather than a snapshot, so property values follow its
        /// FilterOptions at the time they are read.
        /// </summary>
        public static ClientFilter Create(RequestQuarByFilter param)
        {
            return new ClientFilterRequestParam(param);
        }

        /// <summary>
        /// Builds a non-custom filter, so its time frame, text and job fields stay null.
        /// </summary>
        public static ClientFilter Create(string period, string locationId, string hostId, string maxCount,  string offset, DirectionOption direction)
        {
            return new ClientFilterStrings(period, locationId, hostId, maxCount,  offset, direction);
        }
        
        private sealed class ClientFilterRequestParam: ClientFilter
        {
            private readonly RequestQuarByFilter _param;
            public ClientFilterRequestParam(RequestQuarByFilter param)
            {
                _param = param;
            }
            
            /// <summary>
            /// Covers both a null request and a request without options; every getter below checks
            /// this first, directly or through IsCustom, before reaching into FilterOptions.
            /// </summary>
            private bool HasOptions => _param?.FilterOptions != null;
            
            /// <summary>
            /// Because HasOptions is evaluated first, the custom-only getters below can dereference
            /// CustomFilter without further null checks.
            /// </summary>
            public override bool IsCustom => this.HasOptions && (_param.FilterOptions.CustomFilter != null);
            public override string Offset => HasOptions ? _param.FilterOptions.Offset : null;
            public override string MaxCount => HasOptions ? _param.FilterOptions.MaxCount : null;
            public override string Period => HasOptions ? _param.FilterOptions.Period : null;
            /// <summary>
            /// Falls back to the enum's default value when there are no options.
            /// </summary>
            public override DirectionOption Direction => HasOptions ? _param.FilterOptions.Direction : default;
            /// <summary>
            /// An unset nullable flag and missing options both read as false.
            /// </summary>
            public override bool SortAscending => HasOptions ? _param.FilterOptions.SortAscending ?? false : false;
            public override string SortColumn => HasOptions ? _param.FilterOptions.SortColumn : null;

            /// <summary>
            /// A non-empty custom LocationId wins over the top-level one; for example, a custom
            /// null with a top-level 7 yields 7, while a custom 3 yields 3 whatever the top-level
            /// value is.
            /// </summary>
            public override string LocationId => IsCustom && !string.IsNullOrEmpty(_param.FilterOptions.CustomFilter.LocationId)
                    ? _param.FilterOptions.CustomFilter.LocationId
                    : HasOptions
                        ? _param.FilterOptions.LocationId
                        : null;

            /// <summary>
            /// Unlike LocationId, HostId has no top-level fallback and is null for any non-custom
            /// request.
            /// </summary>
            public override string HostId => IsCustom ? _param.FilterOptions.CustomFilter.HostId : null;
            
            public override string TimeFrameFrom => IsCustom ? _param.FilterOptions.CustomFilter.TimeFrameFrom : null;
            
            public override string TimeFrameTo => IsCustom ? _param.FilterOptions.CustomFilter.TimeFrameTo : null;
            
            public override string Subject => IsCustom ? _param.FilterOptions.CustomFilter.Subject : null;
            public override string Label => IsCustom ? _param.FilterOptions.CustomFilter.Label : null;
            public override string Sender => IsCustom ? _param.FilterOptions.CustomFilter.Sender : null;
            public override string Recipient => IsCustom ? _param.FilterOptions.CustomFilter.Recipient : null;
            public override string AttachmentName => IsCustom ? _param.FilterOptions.CustomFilter.AttachmentName : null;

            public override string JobType => IsCustom ? _param.FilterOptions.CustomFilter.JobType : null;
            public override string JobName => IsCustom ? _param.FilterOptions.CustomFilter.JobName : null;
            public override string GlobalFilter => IsCustom ? _param.FilterOptions.CustomFilter.GlobalFilter : null;

        }
        
        /// <summary>
        /// Backing for the string overload of Create, with IsCustom fixed to false.
        /// </summary>
        private sealed class ClientFilterStrings : ClientFilter
        {
            public ClientFilterStrings(string period, string locationId, string hostId, string maxCount,  string offset, DirectionOption direction)
            {
                Offset = offset;
                Period = period;
                LocationId = locationId;
                HostId = hostId;
                MaxCount = maxCount;
                Direction = direction;
            }
            
            public override bool IsCustom => false;
            public override string Offset { get; }
            public override string MaxCount { get; }
            public override string Period { get; }
            public override string LocationId { get; }
            public override string HostId { get;  }
            public override DirectionOption Direction { get;  }
            public override bool SortAscending { get;  }
            public override string SortColumn { get;  }
        }
    }
}

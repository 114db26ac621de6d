/*
 * Request types for a password manager. RequestPwdMgmtByFilter turns its deserialized filter
 * options into a SellenorDBSelector: a creation-date sort, a row limit capped by the default,
 * wildcard LIKE matches on sender, recipient and subject, an exact e-mail identifier match, an OR
 * group of date windows, and exclusion of obsolete entries. RequestPwdMgmtDelByIds builds an OR
 * selector over numeric entity IDs and reads a Purge flag from text. The RequestPwdMgmtSet classes
 * stack SMS recipient and sender on top of the manager ID, recipient and password.
 */
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace MelvoRa.Msx.Frontend.Serializing
{
    // -------------------- password filter query --------------------

    [DataContract]
    [DebuggerDisplay("{GetType().Name,nq} parameter")]
    public class RequestPwdMgmtByFilter : RequestBaseAuthKey
    {
        /// <summary>
        /// Starts every field as null. Values arrive through the PwdMgrId, MaxCount and Filter data
        /// members or through the public setters.
        /// </summary>
        public RequestPwdMgmtByFilter()
        {
            PasswordManagerIdentifier_ = null;
            MaxCount_ = null;
            Filter_ = null;
        }

        [DataMember(Name="PwdMgrId")]   [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string? PasswordManagerIdentifier_;
        /// <summary>
        /// MaxCount travels as text. GetSelector parses it and ignores any value that is not a
        /// positive whole number.
        /// </summary>
        [DataMember(Name="MaxCount")]   [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string? MaxCount_;
        [DataMember(Name="Filter")]     [DebuggerBrowsable(DebuggerBrowsableState.Never)] private FilterOptions? Filter_;

        /// <summary>
        /// Holds both bounds as strings. addNodeFromTimeFrame parses them back with
        /// SellenorDateTime.TryParse, so a bound that fails to parse is dropped rather than
        /// rejected.
        /// </summary>
        [DataContract]
        [DebuggerDisplay("{GetType().Name,nq}")]
        public class TimeFrame
        {
            [DataMember(Name="From")]   [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly string? From_;
            [DataMember(Name="To")]     [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly string? To_;

            public TimeFrame()
            {
                From_ = null;
                To_ = null;
            }

            /// <summary>
            /// Converts each DateTime through SellenorDateTime and stores its AsString(true, true)
            /// text. The parameterless constructor leaves both bounds null instead.
            /// </summary>
            public TimeFrame(DateTime From, DateTime To)
            {
                From_ = new SellenorDateTime(From, false).AsString(true, true);
                To_ = new SellenorDateTime(To, false).AsString(true, true);
            }

            public string? From { get => From_; }

            public string? To { get => To_; }
        }

        /// <summary>
        /// Each member left null adds no condition in GetSelector. ShowObsolete defaults to false,
        /// which makes GetSelector exclude obsolete entries.
        /// </summary>
        [DataContract]
        [DebuggerDisplay("{GetType().Name,nq}")]
        public class FilterOptions
        {
            public FilterOptions()
            {
                Sender_ = null;
                Recipient_ = null;
                Subject_ = null;
                EMailIdentifier_ = null;
                LastUsedDate_ = null;
                LastRequestedDate_ = null;
                CreationDate_ = null;
                ShowObsolete_ = false;
            }

            [DataMember(Name="Sender")]             [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string? Sender_;
            [DataMember(Name="Recipient")]          [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string? Recipient_;
            [DataMember(Name="Subject")]            [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string? Subject_;
            [DataMember(Name="EMailIdentifier")]    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string? EMailIdentifier_;
            [DataMember(Name="LastUsedDate")]       [DebuggerBrowsable(DebuggerBrowsableState.Never)] private TimeFrame? LastUsedDate_;
            [DataMember(Name="LastRequestedDate")]  [DebuggerBrowsable(DebuggerBrowsableState.Never)] private TimeFrame? LastRequestedDate_;
            [DataMember(Name="CreationDate")]       [DebuggerBrowsable(DebuggerBrowsableState.Never)] private TimeFrame? CreationDate_;
            [DataMember(Name="ShowObsolete")]       [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool ShowObsolete_;
            public string? Sender { get => Sender_; set => Sender_ = value; }
            public string? Recipient { get => Recipient_; set => Recipient_ = value; }
            public string? Subject { get => Subject_; set => Subject_ = value; }
            public string? EMailIdentifier { get => EMailIdentifier_; set => EMailIdentifier_ = value; }
            public TimeFrame? LastUsedDate { get => LastUsedDate_; set => LastUsedDate_ = value; }
            public TimeFrame? LastRequestedDate { get => LastRequestedDate_; set => LastRequestedDate_ = value; }
            public TimeFrame? CreationDate { get => CreationDate_; set => CreationDate_ = value; }
            public bool ShowObsolete { get => ShowObsolete_; set => ShowObsolete_ = value; }
        }

        /// <summary>
        /// Adds a date condition on se to bracket b. A bound counts only if it is present and
        /// parses. With both bounds, the two comparisons go into a new AND bracket nested in b.
        /// With one bound, its single comparison goes straight into b. With none, nothing is added.
        /// Example: From set and To unparsable adds just se GE From to b.
        /// </summary>
        private void addNodeFromTimeFrame(SellenorDBFilter.Bracket b, TimeFrame tf, SellenorRFLSchemaElement se)
        {
            bool has_from = false;
            SellenorDateTime from = SellenorDateTime.InvalidDateTime;
            if (tf.From != null)
            {
                has_from = SellenorDateTime.TryParse(tf.From, out from, true);
            }

            bool has_to = false;
            SellenorDateTime to = SellenorDateTime.InvalidDateTime;
            if (tf.To != null)
            {
                has_to = SellenorDateTime.TryParse(tf.To, out to, true);
            }

            // Nesting is needed because b is the OR date group. Without the AND bracket, the two
            // comparisons would sit directly in the OR and match rows that meet either bound
            // alone.
            if (has_from && has_to)
            {
                SellenorDBFilter.Bracket internal_node = new(SellenorDBFilter.Binding.AND);
                b.AddNode(internal_node);
                b = internal_node;
            }

            if (has_from)
            {
                b.AddNode(SellenorDBFilter.F(se, from, SellenorDBFilter.Compare.GE));
            }

            if (has_to)
            {
                b.AddNode(SellenorDBFilter.F(se, to, SellenorDBFilter.Compare.LE));
            }
        }

        /// <summary>
        /// Wraps the value in * wildcards unless one is already there. "abc" becomes "*abc*", "ab*"
        /// becomes "*ab*", and an empty string becomes "*".
        /// </summary>
        private static SellenorDBFilter.SellenorDBFilterNode CreateLikeFilterNode(SellenorRFLSchemaElement se, string value)
        {
            if (!value.StartsWith("*"))
            {
                value = "*" + value;
            }
            if (!value.EndsWith("*"))
            {
                value += "*";
            }
            return SellenorDBFilter.F(se, value, SellenorDBFilter.Compare.LIKE, false);
        }

        /// <summary>
        /// Builds an AND selector, so every condition added here must hold. The sort and limit are
        /// always set. With no Filter, only they apply, and obsolete entries are not excluded.
        /// </summary>
        public SellenorDBSelector GetSelector()
        {
            SellenorDBSelector selector = new SellenorDBSelector(SellenorDBFilter.Binding.AND);

            selector.AddNode(SellenorDBSort.S(TC.PasswordEntry.MemberSchema.CreationDate, false));

            // gemini limit
            selector.Limit = SellenorDBSelector.DefaultLimit;

            long client_limit;
            // MaxCount "50" lowers the limit to 50 when the default is larger. "0", "-3" or "abc"
            // fail the checks and keep the default. Math.Min stops a larger client value from
            // raising it.
            if (MaxCount != null && long.TryParse(MaxCount, out client_limit) && 0 < client_limit)
            {
                selector.Limit = Math.Min(client_limit, selector.Limit);
            }

            // filter
            if (Filter != null)
            {
                if (Filter.Sender != null)
                {
                    selector.AddNode(CreateLikeFilterNode(TC.PasswordEntry.MemberSchema.Sender, Filter.Sender));
                }

                if (Filter.Recipient != null)
                {
                    selector.AddNode(CreateLikeFilterNode(TC.PasswordEntry.MemberSchema.Recipients, Filter.Recipient));
                }

                if (Filter.Subject != null)
                {
                    selector.AddNode(CreateLikeFilterNode(TC.PasswordEntry.MemberSchema.Subject, Filter.Subject));
                }

                if (Filter.EMailIdentifier != null)
                {
                    // Compared with EQ and not wrapped in wildcards, so the whole identifier must
                    // match.
                    selector.AddNode(SellenorDBFilter.F(TC.PasswordEntry.MemberSchema.EMailIdentifier, Filter.EMailIdentifier, SellenorDBFilter.Compare.EQ, false));
                }

                if (Filter.LastUsedDate != null || Filter.LastRequestedDate != null || Filter.CreationDate != null)
                {
                    // Date windows are joined by OR: an entry matches if any supplied window
                    // holds. Each addNodeFromTimeFrame call adds one node: a single comparison, an
                    // AND bracket of two, or nothing when no bound parsed.
                    SellenorDBFilter.Bracket date_filter = new SellenorDBFilter.Bracket(SellenorDBFilter.Binding.OR);

                    if (Filter.LastRequestedDate != null)
                    {
                        this.addNodeFromTimeFrame(date_filter, Filter.LastRequestedDate, TC.PasswordEntry.MemberSchema.LastRequested);
                    }

                    if (Filter.LastUsedDate != null)
                    {
                        this.addNodeFromTimeFrame(date_filter, Filter.LastUsedDate, TC.PasswordEntry.MemberSchema.LastUsed);
                    }

                    if (Filter.CreationDate != null)
                    {
                        this.addNodeFromTimeFrame(date_filter, Filter.CreationDate, TC.PasswordEntry.MemberSchema.CreationDate);
                    }

                    // normalize
                    if (1 < date_filter.Nodes.Count)
                    {
                        // Two or more windows are added as the nested OR bracket. When none
                        // parsed, date_filter stays empty and no branch adds it.
                        selector.AddNode(date_filter);
                    }
                    else if (1 == date_filter.Nodes.Count
                        && selector.Filter.MyBinding == date_filter.Nodes[0].EnuBind)
                    {
                        // take fields if only one subgroup (with same binding) exists
                        selector.AddNodes(((SellenorDBFilter.Bracket)date_filter.Nodes[0]).Nodes);
                    }
                    else if (1 == date_filter.Nodes.Count)
                    {
                        // Any other single node, such as one comparison, is added still inside its
                        // OR bracket.
                        selector.AddNode(date_filter);
                    }
                }

                if (!Filter.ShowObsolete)
                {
                    // Unless ShowObsolete is true, only entries whose Obsolete member is false are
                    // kept.
                    selector.AddNode(SellenorDBFilter.F(TC.PasswordEntry.MemberSchema.Obsolete, false));
                }
            }

            return selector;
        }

        public string? PasswordManagerIdentifier { get => PasswordManagerIdentifier_; set => PasswordManagerIdentifier_ = value; }
        public string? MaxCount { get => MaxCount_; set => MaxCount_ = value; }
        public FilterOptions? Filter { get => Filter_; set => Filter_ = value; }
    }

    // -------------------- password delete query --------------------

    [DataContract]
    [DebuggerDisplay("{GetType().Name,nq} parameter")]
    public class RequestPwdMgmtDelByIds : RequestBaseAuthKey
    {
        /// <summary>
        /// The identifiers and the purge flag travel as strings. Each ID is parsed only when
        /// GetSelector runs.
        /// </summary>
        [DataMember(Name="PwdMgrId")]   [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly string?   PasswordManagerIdentifier_;
        [DataMember(Name="Identifiers")][DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly string[]? ItemIds_;
        [DataMember(Name="Purge")]      [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly string? Purge_;

        public RequestPwdMgmtDelByIds()
        {
            PasswordManagerIdentifier_ = null;
            ItemIds_ = null;
            Purge_ = null;
        }

        /// <summary>
        /// Stores Purge as text through Convert.ToString, giving "True" or "False". The Purge
        /// property reads it back with StringTools.EvalBool.
        /// </summary>
        public RequestPwdMgmtDelByIds(string pwdMgrId, string[] itemIds, bool Purge)
        {
            PasswordManagerIdentifier_ = pwdMgrId;
            ItemIds_ = itemIds;
            Purge_ = Convert.ToString(Purge);
        }

        /// <summary>
        /// Single-ID form that wraps itemId in a one-element array.
        /// </summary>
        public RequestPwdMgmtDelByIds(string pwdMgrId, string itemId, bool Purge)
        {
            PasswordManagerIdentifier_ = pwdMgrId;
            ItemIds_ = new[] { itemId };
            Purge_ = Convert.ToString(Purge);
        }

        public string? PasswordManagerIdentifier { get { return PasswordManagerIdentifier_; } }

        /// <summary>
        /// Returns null when no identifiers were given. Otherwise each ID becomes a condition on
        /// the entity ID, and the conditions are joined by OR. Example: "12" and "34" give a
        /// selector matching entity 12 or entity 34. One empty, blank or non-numeric entry such as
        /// "x" throws GeminiException, so no selector is returned. An empty array gives an OR
        /// selector with no conditions.
        /// </summary>
        public SellenorDBSelector? GetSelector()
        {
            if (null == ItemIds_)
            {
                return null;
            }

            SellenorDBSelector ret = new SellenorDBSelector(SellenorDBFilter.Binding.OR);

            string[] item_ids = ItemIds_;
            foreach (string s in item_ids)
            {
                long ul;
                if (string.IsNullOrWhiteSpace(s) || !long.TryParse(s, out ul))
                {
                    throw new GeminiException("Invalid Gemini ID in \"Identifiers\"");
                }

                ret.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, ul));
            }

            return ret;
        }

        /// <summary>
        /// A missing Purge value counts as false; otherwise StringTools.EvalBool evaluates the
        /// text.
        /// </summary>
        public bool Purge 
        { 
            get
            {
                if (null == Purge_)
                {
                    return false;
                }
                return StringTools.EvalBool(Purge_); 
            }
        }
    }

    // -------------------- password set query --------------------

    [DataContract]
    public class RequestPwdMgmtSetDomain : RequestBaseAuthKey
    {
        /// <summary>
        /// Base of the set-password chain. Its fields are protected so that the sender-recipient
        /// constructor can fill them, while public access is read-only.
        /// </summary>
        public RequestPwdMgmtSetDomain()
        {
            PwdMgrId_ = null;
            Recipient_ = null;
            Password_ = null;
        }

        [DataMember(Name="PwdMgrId")]   [DebuggerBrowsable(DebuggerBrowsableState.Never)] protected string? PwdMgrId_;
        [DataMember(Name="Recipient")]  [DebuggerBrowsable(DebuggerBrowsableState.Never)] protected string? Recipient_;
        [DataMember(Name="Password")]   [DebuggerBrowsable(DebuggerBrowsableState.Never)] protected string? Password_;

        public string? PwdMgrId { get { return PwdMgrId_; } }
        public string? Recipient { get { return Recipient_; } }
        public string? Password { get { return Password_; } }
    }

    [DataContract]
    public class RequestPwdMgmtSetRecipient : RequestPwdMgmtSetDomain
    {
        /// <summary>
        /// Adds the SMSRecipient member on top of the manager ID, recipient and password.
        /// </summary>
        public RequestPwdMgmtSetRecipient()
        {
            SMSRecipient_ = null;
        }

        [DataMember(Name="SMSRecipient")]  [DebuggerBrowsable(DebuggerBrowsableState.Never)] protected string? SMSRecipient_;

        public string? SMSRecipient { get { return SMSRecipient_; } }
    }

    [DataContract]
    public class RequestPwdMgmtSetSenderRecipient : RequestPwdMgmtSetRecipient
    {
        public RequestPwdMgmtSetSenderRecipient()
        {
            Sender_ = null;
        }

        /// <summary>
        /// The base constructors run first and set every field to null, then this body assigns all
        /// five values. It is the only constructor in the chain that fills the fields without
        /// deserialization.
        /// </summary>
        public RequestPwdMgmtSetSenderRecipient(string sender, string smsRecipient, string pwdMgrId, string recipient, string password)
        {
            Sender_ = sender;
            SMSRecipient_ = smsRecipient;
            PwdMgrId_ = pwdMgrId;
            Recipient_ = recipient;
            Password_ = password;
        }

        /// <summary>
        /// Readonly, so outside deserialization only the five-argument constructor sets Sender.
        /// </summary>
        [DataMember(Name="Sender")]  [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly string? Sender_;
        public string? Sender { get { return Sender_; } }
    }
}

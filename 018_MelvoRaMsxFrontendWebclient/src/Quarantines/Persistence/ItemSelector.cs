/*
 * Turns a ClientFilter, along with the caller's user and location identifiers, into a database
 * selector for quarantine items. The private constructor adds the sort order, global text search,
 * date ranges, location, host and paging as AND-ed nodes. For custom filters it also adds
 * per-field conditions. One of the two public factories then appends a direction condition; when
 * users are given, that condition is tied to matches on the Recipients or Sender column.
 * CreateForQuarantineView runs ReplaceSearchPatterns over the whole filter on both of its paths,
 * while CreateForQuarantineItem runs it only when users are given.
 */
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Commons;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Persistence
{
	/// <summary>
	/// Represents a selector for QuarantineItems.
	/// </summary>
	[DebuggerDisplay("{!Empty?\"Some\":\"All\",nq} items {HasLimit?\" (Limit: \"+Limit+\")\":\"\",nq}")]
	internal class ItemSelector : SellenorDBSelector
	{
		/// <summary>
		/// Direction value matched by the uncategorized filter; the Inbox and All options include
		/// it, Outbox does not.
		/// </summary>
		private const long UncategorizedDirection = 0;

		/// <summary>
		/// The direction nodes are built once per selector and reused by CreateDirectionFilter. The
		/// inbound-and-outbound node goes into every option's bracket, so such items show up under
		/// Inbox, Outbox and All.
		/// </summary>
		private readonly SellenorDBFilter.SellenorDBFilterNode _inboundAndOutboundDirectionFilter =
			SellenorDBFilter.F(TC.QuarantineItem.MemberSchema.Direction, 3);

		private readonly SellenorDBFilter.SellenorDBFilterNode _inboundDirectrionFilter =
			SellenorDBFilter.F(TC.QuarantineItem.MemberSchema.Direction, TC.Root.QuarantineViewDirection.InboundFlag);

		private readonly SellenorDBFilter.SellenorDBFilterNode _outboundDirectionFilter =
			SellenorDBFilter.F(TC.QuarantineItem.MemberSchema.Direction, TC.Root.QuarantineViewDirection.OutboundFlag);

		private readonly SellenorDBFilter.SellenorDBFilterNode _uncategorizedDirectionFilter =
			SellenorDBFilter.F(TC.QuarantineItem.MemberSchema.Direction, UncategorizedDirection);

		/// <summary>
		/// Columns searched by the global filter, each with the same like pattern inside one OR
		/// bracket. AttachmentNames and JobDisplayName are absent, so only the custom-filter fields
		/// reach them.
		/// </summary>
		private static readonly List<SellenorRFLSchemaElement> GlobalFilterMembers = new List<SellenorRFLSchemaElement>
		                                                                        {
			                                                                        TC.QuarantineItem.MemberSchema.InsertDate,
			                                                                        TC.QuarantineItem.MemberSchema.Recipients,
			                                                                        TC.QuarantineItem.MemberSchema.Sender,
			                                                                        TC.QuarantineItem.MemberSchema.Subject,
			                                                                        TC.QuarantineItem.MemberSchema.ServerName,
			                                                                        TC.QuarantineItem.MemberSchema.Label,
			                                                                        TC.QuarantineItem.MemberSchema.ReviewStatus,
			                                                                        TC.QuarantineItem.MemberSchema.Direction,
			                                                                        TC.QuarantineItem.MemberSchema.LastRequestDate,
			                                                                        TC.QuarantineItem.MemberSchema.LocationName
		                                                                        };

		/// <summary>
		/// Private so that selectors come only from the factories, which add the direction part
		/// after this runs. The base binding is AND, so every node added here narrows the result.
		/// </summary>
		private ItemSelector(IReadOnlyCollection<string> locationIds, ClientFilter filter) : base(SellenorDBFilter.Binding.AND)
		{
			// An empty or unknown sort column falls back to InsertDate, so a sort node is always
			// added first.
			var sortSchemaElement = GetSchemaForSortColumn(filter);

			AddNode(SellenorDBSort.S(sortSchemaElement, filter.SortAscending));

			var globalFilter = CreateGlobalFilter(filter);
			if (globalFilter != null)
				AddNode(globalFilter);

			// A named period gives a half-open range, with the start included and the end
			// excluded, unlike the custom TimeFrameTo below, which is inclusive. When both are
			// set, the AND binding keeps only items inside both ranges.
			var period = TimeFrame.CreateFilterFromPeriod(filter.Period);
			if (period != null)
			{
				AddNode(SellenorDBFilter.F(TC.QuarantineItem.MemberSchema.InsertDate, period.Start, SellenorDBFilter.Compare.GE));
				AddNode(SellenorDBFilter.F(TC.QuarantineItem.MemberSchema.InsertDate, period.End, SellenorDBFilter.Compare.LT));
			}

			// A value of "*" or blank text means no single-location restriction. This condition
			// and the locationIds one below are AND-ed, so a LocationId outside locationIds yields
			// no items.
			if (!String.IsNullOrWhiteSpace(filter.LocationId) && filter.LocationId != "*")
				AddNode(SellenorDBFilter.F(TC.QuarantineItem.MemberSchema.LocationKey, filter.LocationId, SellenorDBFilter.Compare.EQ,
				                      false));

			// Null or empty locationIds adds no restriction. One id becomes a single equality;
			// several become an OR bracket of equalities, e.g. {"a","b"} gives LocationKey = a OR
			// LocationKey = b.
			if (locationIds != null && locationIds.Count > 0)
			{
				if (locationIds.Count > 1)
				{
					var bracket = SellenorDBFilter.OR;
					foreach (var locationId in locationIds)
					{
						bracket.AddNode(SellenorDBFilter.F(TC.QuarantineItem.MemberSchema.LocationKey, locationId, SellenorDBFilter.Compare.EQ,
						                              false));
					}
					AddNode(bracket);
				}
				else
				{
					AddNode(SellenorDBFilter.F(TC.QuarantineItem.MemberSchema.LocationKey, locationIds.First(), SellenorDBFilter.Compare.EQ,
					                      false));
				}
			}

			if (!String.IsNullOrWhiteSpace(filter.HostId))
				AddNode(SellenorDBFilter.F(TC.QuarantineItem.MemberSchema.ServerName, filter.HostId, SellenorDBFilter.Compare.EQ, false));

			// Offset keeps the base default when blank; non-numeric text throws before any limit
			// is set.
			if (!String.IsNullOrWhiteSpace(filter.Offset))
			{
				long offset;
				if (!Int64.TryParse(filter.Offset, out offset))
					throw new FormatException("'" + filter.Offset + "' is not a valid number!");

				Offset = offset;
			}

			// always default the current limit
			Limit = DefaultLimit;

			// Limit was just reset to DefaultLimit, so MaxCount can only lower it.
			if (!String.IsNullOrWhiteSpace(filter.MaxCount))
			{
				long count;
				if (!Int64.TryParse(filter.MaxCount, out count))
					throw new FormatException("'" + filter.MaxCount + "' is not a valid number!");

				// Clamping turns "-5" into 0 and cuts any count above DefaultLimit down to
				// DefaultLimit.
				count = Math.Max(count, 0);
				Limit = Math.Min(count, DefaultLimit);
			}

			// Everything below applies only to custom filters; otherwise these fields are ignored
			// even when filled.
			if (!filter.IsCustom)
				return;

			// A date that SellenorDateTime.TryParse rejects throws IllegalTimeFrameException
			// carrying the raw text.
			if (!String.IsNullOrWhiteSpace(filter.TimeFrameFrom))
			{
				SellenorDateTime dateTimeTimeFrom;
				if (!SellenorDateTime.TryParse(filter.TimeFrameFrom, out dateTimeTimeFrom, false))
					throw new IllegalTimeFrameException(filter.TimeFrameFrom);

				AddNode(SellenorDBFilter.F(TC.QuarantineItem.MemberSchema.InsertDate, dateTimeTimeFrom, SellenorDBFilter.Compare.GE));
			}

			// The LE comparison includes items stamped exactly at TimeFrameTo.
			if (!String.IsNullOrWhiteSpace(filter.TimeFrameTo))
			{
				SellenorDateTime dateTimeTimeTo;
				if (!SellenorDateTime.TryParse(filter.TimeFrameTo, out dateTimeTimeTo, false))
					throw new IllegalTimeFrameException(filter.TimeFrameTo);

				AddNode(SellenorDBFilter.F(TC.QuarantineItem.MemberSchema.InsertDate, dateTimeTimeTo, SellenorDBFilter.Compare.LE));
			}

			// Each text field becomes its own LIKE node, AND-ed with the rest, so every field that
			// is given must match.
			if (!String.IsNullOrWhiteSpace(filter.Subject))
				AddNode(CreateLikeFilterNode(TC.QuarantineItem.MemberSchema.Subject, filter.Subject));

			if (!String.IsNullOrWhiteSpace(filter.Label))
				AddNode(CreateLikeFilterNode(TC.QuarantineItem.MemberSchema.Label, filter.Label));

			if (!String.IsNullOrWhiteSpace(filter.Sender))
				AddNode(CreateLikeFilterNode(TC.QuarantineItem.MemberSchema.Sender, filter.Sender));

			if (!String.IsNullOrWhiteSpace(filter.Recipient))
				AddNode(CreateLikeFilterNode(TC.QuarantineItem.MemberSchema.Recipients, filter.Recipient));

			if (!String.IsNullOrWhiteSpace(filter.AttachmentName))
				AddNode(CreateLikeFilterNode(TC.QuarantineItem.MemberSchema.AttachmentNames, filter.AttachmentName));

			// JobType must both parse as a long and pass TC.Root.ValidateJobTypes; either failure
			// throws IllegalJobTypeException.
			if (!String.IsNullOrWhiteSpace(filter.JobType))
			{
				long jobType;
				if (!Int64.TryParse(filter.JobType, out jobType) || !TC.Root.ValidateJobTypes(jobType))
					throw new IllegalJobTypeException(filter.JobType);

				AddNode(SellenorDBFilter.F(TC.QuarantineItem.MemberSchema.JobType, jobType, SellenorDBFilter.Compare.EQ, false));
			}

			if (!String.IsNullOrWhiteSpace(filter.JobName))
				AddNode(CreateLikeFilterNode(TC.QuarantineItem.MemberSchema.JobDisplayName, filter.JobName));
		}

		/// <summary>
		/// Matches SortColumn case-insensitively against eleven column names, e.g. "sender" selects
		/// Sender; anything else yields InsertDate.
		/// </summary>
		private static SellenorRFLSchemaElement GetSchemaForSortColumn(ClientFilter filter)
		{
			if (String.IsNullOrWhiteSpace(filter.SortColumn))
				return TC.QuarantineItem.MemberSchema.InsertDate;

			if (filter.SortColumn.Equals("InsertDate", StringComparison.OrdinalIgnoreCase))
				return TC.QuarantineItem.MemberSchema.InsertDate;
			if (filter.SortColumn.Equals("Recipients", StringComparison.OrdinalIgnoreCase))
				return TC.QuarantineItem.MemberSchema.Recipients;
			if (filter.SortColumn.Equals("Sender", StringComparison.OrdinalIgnoreCase))
				return TC.QuarantineItem.MemberSchema.Sender;
			if (filter.SortColumn.Equals("Subject", StringComparison.OrdinalIgnoreCase))
				return TC.QuarantineItem.MemberSchema.Subject;
			if (filter.SortColumn.Equals("ServerName", StringComparison.OrdinalIgnoreCase))
				return TC.QuarantineItem.MemberSchema.ServerName;
			if (filter.SortColumn.Equals("Label", StringComparison.OrdinalIgnoreCase))
				return TC.QuarantineItem.MemberSchema.Label;
			if (filter.SortColumn.Equals("ReviewStatus", StringComparison.OrdinalIgnoreCase))
				return TC.QuarantineItem.MemberSchema.ReviewStatus;
			if (filter.SortColumn.Equals("Direction", StringComparison.OrdinalIgnoreCase))
				return TC.QuarantineItem.MemberSchema.Direction;
			if (filter.SortColumn.Equals("LastRequestDate", StringComparison.OrdinalIgnoreCase))
				return TC.QuarantineItem.MemberSchema.LastRequestDate;
			if (filter.SortColumn.Equals("LocationName", StringComparison.OrdinalIgnoreCase))
				return TC.QuarantineItem.MemberSchema.LocationName;
			if (filter.SortColumn.Equals("JobDisplayName", StringComparison.OrdinalIgnoreCase))
				return TC.QuarantineItem.MemberSchema.JobDisplayName;
			return TC.QuarantineItem.MemberSchema.InsertDate;
		}

		/// <summary>
		/// Returns null for blank text, so the constructor adds nothing. Otherwise it returns an OR
		/// bracket holding one LIKE node per GlobalFilterMembers column, so a hit in any column
		/// matches.
		/// </summary>
		private static SellenorDBFilter.Bracket CreateGlobalFilter(ClientFilter filter)
		{
			if (String.IsNullOrWhiteSpace(filter.GlobalFilter))
				return null;

			var preparedGlobalFilter = PrepareForLike(filter.GlobalFilter);

			var bracket = new SellenorDBFilter.Bracket(SellenorDBFilter.Binding.OR);
			// PrepareForLike already added both asterisks, so CreateLikeFilterNode keeps "*foo*"
			// as is for the text "foo".
			var nodes = GlobalFilterMembers.Select(x => CreateLikeFilterNode(x, preparedGlobalFilter));
			bracket.AddNodes(nodes);

			return bracket;
		}

		/// <summary>
		/// Wraps unconditionally, unlike CreateLikeFilterNode, so text already starting with "*"
		/// gets a second one.
		/// </summary>
		private static string PrepareForLike(string value)
		{
			return "*" + value + "*";
		}

		#region Creating

		/// <summary>
		/// With no user ids, the result gets the direction bracket only. Otherwise users are
		/// matched per direction: Inbox through Recipients, Outbox through Sender, All through
		/// either. A null userIds throws ArgumentNullException from Any, and a direction outside
		/// the three options throws ArgumentOutOfRangeException.
		/// </summary>
		public static ItemSelector CreateForQuarantineItem(IReadOnlyCollection<string> userIds, IReadOnlyCollection<string> locationIds,
		                                                   ClientFilter filter)
		{
			var selector = new ItemSelector(locationIds, filter);
			if (!userIds.Any())
			{
				var directionFilter = selector.CreateDirectionFilter(filter.Direction);
				selector.AddNode(directionFilter);
				return selector;
			}

			switch (filter.Direction)
			{
				case DirectionOption.Inbox:
					selector.AddUserIdFilterForDirectionInbox(userIds);
					break;
				case DirectionOption.Outbox:
					selector.AddUserIdFilterForDirectionOutbox(userIds);
					break;
				case DirectionOption.All:
					selector.AddUserIdFilterForDirectionAll(userIds);
					break;
				default:
					throw new ArgumentOutOfRangeException("Direction", filter.Direction, null);
			}

			// Here the pattern replacement covers the whole filter; the empty-user path above
			// returns without this call.
			SellenorDBDatabaseDBServices.ReplaceSearchPatterns(selector.Filter);
			return selector;
		}

		/// <summary>
		/// Builds the same selector as CreateForQuarantineItem, but runs ReplaceSearchPatterns on
		/// both paths.
		/// </summary>
		public static ItemSelector CreateForQuarantineView(IReadOnlyCollection<string> userIds, IReadOnlyCollection<string> locationIds,
		                                                   ClientFilter filter)
		{
			var selector = new ItemSelector(locationIds, filter);
			if (!userIds.Any())
			{
				var directionFilter = selector.CreateDirectionFilter(filter.Direction);
				selector.AddNode(directionFilter);

				SellenorDBDatabaseDBServices.ReplaceSearchPatterns(selector.Filter);
				return selector;
			}

			switch (filter.Direction)
			{
				case DirectionOption.Inbox:
					selector.AddUserIdFilterForDirectionInbox(userIds);
					break;
				case DirectionOption.Outbox:
					selector.AddUserIdFilterForDirectionOutbox(userIds);
					break;
				case DirectionOption.All:
					selector.AddUserIdFilterForDirectionAll(userIds);
					break;
				default:
					throw new ArgumentOutOfRangeException("Direction", filter.Direction, null);
			}

			SellenorDBDatabaseDBServices.ReplaceSearchPatterns(selector.Filter);

			return selector;
		}

		#endregion

		#region Filtering user identifiers

		/// <summary>
		/// Builds (Inbox directions AND any user in Recipients) OR (Outbox directions AND Sender
		/// equal to any user). Uncategorized items sit only in the Inbox bracket, so they can match
		/// only through their recipients.
		/// </summary>
		private void AddUserIdFilterForDirectionAll(IReadOnlyCollection<string> userIds)
		{
			var fRecipientsUncategorized = CreateDirectionFilter(DirectionOption.Inbox);
			var fRecipientsUncategorizedAND = SellenorDBFilter.AND;
			var fRecipientsUncategorizedOR = SellenorDBFilter.OR;

			fRecipientsUncategorizedAND.AddNode(fRecipientsUncategorized);
			fRecipientsUncategorizedAND.AddNode(fRecipientsUncategorizedOR);
			// The OR bracket gets one array-field search per user id, so a match on any single id
			// suffices.
			foreach (var userId in userIds)
				SellenorDBFilter.AddSearchInArrayField(fRecipientsUncategorizedOR, TC.QuarantineItem.MemberSchema.Recipients, userId,
				                                  TC.QuarantineItem.MemberSchema.Recipients.SplitChar);
			var fSenderUncategorized = CreateDirectionFilter(DirectionOption.Outbox);
			var fSenderUncategorizedAND = SellenorDBFilter.AND;
			var fSenderUncategorizedOR = SellenorDBFilter.OR;
			foreach (var userId in userIds)
				fSenderUncategorizedOR.AddNode(SellenorDBFilter.F(TC.QuarantineItem.MemberSchema.Sender, userId, SellenorDBFilter.Compare.EQ,
				                                             false));
			fSenderUncategorizedAND.AddNode(fSenderUncategorized);
			fSenderUncategorizedAND.AddNode(fSenderUncategorizedOR);

			// The outer OR lets an item qualify through either side; the result is then AND-ed
			// with the constructor's nodes.
			var first = SellenorDBFilter.OR;
			first.AddNode(fRecipientsUncategorizedAND);
			first.AddNode(fSenderUncategorizedAND);
			AddNode(first);
		}

		/// <summary>
		/// Outbox matching looks only at Sender, using one equality per user id, OR-ed together.
		/// </summary>
		private void AddUserIdFilterForDirectionOutbox(IReadOnlyCollection<string> userIds)
		{
			var fSenderOut = CreateDirectionFilter(DirectionOption.Outbox);
			var fSenderOutAND = SellenorDBFilter.AND;
			var fSenderOutOR = SellenorDBFilter.OR;
			foreach (var userId in userIds)
				fSenderOutOR.AddNode(SellenorDBFilter.F(TC.QuarantineItem.MemberSchema.Sender, userId, SellenorDBFilter.Compare.EQ, false));

			fSenderOutAND.AddNode(fSenderOut);
			fSenderOutAND.AddNode(fSenderOutOR);
			AddNode(fSenderOutAND);
		}

		/// <summary>
		/// Unlike the All case, every user id goes into a single ISIN condition whose value is the
		/// ids joined with Recipients.SplitChar, e.g. ids a and b become "a", then SplitChar, then
		/// "b".
		/// </summary>
		private void AddUserIdFilterForDirectionInbox(IReadOnlyCollection<string> userIds)
		{
			// add filter for recipients
			//(&(in(o|u,r)) resp. (&(r%|r1,|r2,|...,)))

			var fRecipientsIn = SellenorDBFilter.AND;
			var fRecipientsInCat = CreateDirectionFilter(DirectionOption.Inbox);
			var fRecipientsInUID = SellenorDBFilter.F(TC.QuarantineItem.MemberSchema.Recipients, string.Join(TC.QuarantineItem.MemberSchema.Recipients.SplitChar, userIds),
			                                     SellenorDBFilter.Compare.ISIN, false);
			fRecipientsIn.AddNode(fRecipientsInCat);
			fRecipientsIn.AddNode(fRecipientsInUID);

			AddNode(fRecipientsIn);
		}

		/// <summary>
		/// Returns an OR bracket of direction nodes. Inbox takes uncategorized, inbound, and
		/// inbound-and-outbound; Outbox takes outbound and inbound-and-outbound; All takes all
		/// four. Any other value throws ArgumentOutOfRangeException.
		/// </summary>
		private SellenorDBFilter.Bracket CreateDirectionFilter(DirectionOption direction)
		{
			var bracketForDirectionFilter = SellenorDBFilter.OR;

			switch (direction)
			{
				case DirectionOption.Inbox:
					bracketForDirectionFilter.AddNode(_uncategorizedDirectionFilter);
					bracketForDirectionFilter.AddNode(_inboundDirectrionFilter);
					bracketForDirectionFilter.AddNode(_inboundAndOutboundDirectionFilter);
					break;
				case DirectionOption.Outbox:
					bracketForDirectionFilter.AddNode(_outboundDirectionFilter);
					bracketForDirectionFilter.AddNode(_inboundAndOutboundDirectionFilter);
					break;
				case DirectionOption.All:
					bracketForDirectionFilter.AddNode(_uncategorizedDirectionFilter);
					bracketForDirectionFilter.AddNode(_inboundDirectrionFilter);
					bracketForDirectionFilter.AddNode(_outboundDirectionFilter);
					bracketForDirectionFilter.AddNode(_inboundAndOutboundDirectionFilter);
					break;
				default:
					throw new ArgumentOutOfRangeException("direction", direction, null);
			}

			return bracketForDirectionFilter;
		}
		#endregion

		#region helper methods

		/// <summary>
		/// Adds a leading or trailing "*" only where missing, e.g. "foo" and "*foo" both become
		/// "*foo*". It then builds a LIKE node and runs ReplaceSearchPattern on that single node
		/// before returning it. A null value throws at StartsWith; the constructor passes only
		/// non-blank text.
		/// </summary>
		private static SellenorDBFilter.SellenorDBFilterNode CreateLikeFilterNode(SellenorRFLSchemaElement se, string value)
		{
			if (!value.StartsWith("*")) value = "*" + value;
			if (!value.EndsWith("*")) value += "*";
			var result = SellenorDBFilter.F(se,
			                           value,
			                           SellenorDBFilter.Compare.LIKE, false);
			SellenorDBDatabaseDBServices.ReplaceSearchPattern(result);
			return result;
		}

		#endregion

		#region Exceptions

		/// <summary>
		/// Both exceptions derive from FormatException, so a caller catching FormatException
		/// handles bad offsets, counts, dates and job types alike.
		/// </summary>
		private sealed class IllegalTimeFrameException : FormatException
		{
			public IllegalTimeFrameException(string datetime) : base("Unknown date string \"" + datetime + "\"!")
			{
			}
		}

		private sealed class IllegalJobTypeException : FormatException
		{
			public IllegalJobTypeException(string jobType) : base("Unknown job type \"" + jobType + "\"!")
			{
			}
		}


		#endregion
	}
}

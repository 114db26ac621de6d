/*
 * Turns an authenticated quarantine user request into an action on a mail item, and replies with a
 * JSON result. The constructor reads the server, item key, location key and action options from
 * fixed positions in the parameter array. Execute resolves the location, and the tenant when
 * multi-tenant mode is on, to learn whether the location is a reviewer quarantine. ExecuteRequest
 * then checks permissions and sends the item to the reviewer, admin or user quarantine service.
 * Each method times itself in a finally block and logs the elapsed milliseconds against its own
 * MethodInfo.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Mime;
using System.Reflection;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.AccessRights;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Quarantines;
using MelvoRa.Msx.Frontend.Webclient.Quarantines.ActionProcessors;
using MelvoRa.Msx.Frontend.Webclient.Quarantines.Tasks;
using MelvoRa.Msx.Frontend.Webclient.Tasks;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using Microsoft.Extensions.Options;
using ObjAccess;
using TC;
using TNT;
using Access = ObjAccess.Root.Access;
using TokenType = ObjAccess.Root.TokenType;
using UserRequestAction = TC.Root.UserRequestAction;

namespace MelvoRa.Msx.Frontend.Webclient.UserRequests {
	/// <summary>
	/// Holds one quarantine request. Action, Ver and Id come from the DecryptedData base, which
	/// also receives the raw parameter array.
	/// </summary>
	internal sealed class QuarantineCommand : DecryptedData {
		/// <summary>
		/// The three quarantine services are Lazy, so a request only creates the services that its
		/// permission checks and branches actually reach.
		/// </summary>
		private readonly Lazy<IAdminQuarantineService> _adminQuarantineService;
		private readonly Lazy<IReviewQuarantineService> _reviewQuarantineService;
		private readonly Lazy<IUserQuarantineService> _userQuarantineService;

		private readonly IAccessService _accessService;
		private readonly IChangeLogService _changeLogService;
		private readonly ICurrentUserService _currentUserService;
		private readonly ITasksService _tasksService;
		private readonly ITenantService _tenantService;
		private readonly ITransactionFactory _transactionFactory;
		private readonly WebClientConfiguration _webClientConfiguration;

		/// <summary>
		/// Passed unchanged to the release tasks when ReleaseFromQuarantineAsync is on.
		/// </summary>
		private readonly string _baseUri;
		/// <summary>
		/// Set only for the 9-parameter actions, from parameter 7.
		/// </summary>
		private readonly string _email;
		/// <summary>
		/// Stays null for SendRecentlyAdded, and GetItemId then yields 0.
		/// </summary>
		private readonly string _itemKey;
		/// <summary>
		/// May carry a tenant prefix in multi-tenant mode; Execute splits it off before parsing the
		/// location id.
		/// </summary>
		private readonly string _locationKey;
		private readonly string _server;
		/// <summary>
		/// Numeric injection target taken from parameter 4 for the release and request actions; it
		/// stays 0 for the others.
		/// </summary>
		private readonly long _injectTo;
		private readonly bool _extendSubject;
		/// <summary>
		/// Parsed with bool.Parse, so only "True" or "False" in any casing is accepted; anything
		/// else throws FormatException.
		/// </summary>
		private readonly bool _forceInbox;

		/// <summary>
		/// Which parameter positions are read depends on Action. An unknown action, or too few
		/// entries for it, throws ExceptionBadRequest before any service is touched.
		/// </summary>
		public QuarantineCommand(
			string baseUri,
			string[] parameters,
			Lazy<IReviewQuarantineService> reviewQuarantineService,
			Lazy<IUserQuarantineService> userQuarantineService,
			Lazy<IAdminQuarantineService> adminQuarantineService,
			ICurrentUserService currentUserService,
			ITransactionFactory transactionFactory,
			ITenantService tenantService,
			IChangeLogService changeLogService,
			IOptionsMonitor<WebClientConfiguration> webClientConfiguration,
			IAccessService accessService,
			ITasksService tasksService)
			: base(parameters) {
			_baseUri = baseUri;
			_reviewQuarantineService = reviewQuarantineService;
			_userQuarantineService = userQuarantineService;
			_adminQuarantineService = adminQuarantineService;
			_currentUserService = currentUserService;
			_transactionFactory = transactionFactory;
			_tenantService = tenantService;
			_changeLogService = changeLogService;
			// CurrentValue is read once here, so a configuration change takes effect only for
			// commands built after it.
			_webClientConfiguration = webClientConfiguration.CurrentValue;
			_accessService = accessService;
			_tasksService = tasksService;

			switch (Action) {
				case UserRequestAction.ReleaseMail:
				case UserRequestAction.ReleaseMailExtendSubject:
					// Example: ReleaseMail with ["a","b","c","srv1","42","1001","7"] sets
					// _server="srv1", _injectTo=42, _itemKey="1001", _locationKey="7". A
					// non-numeric parameter 4 makes long.Parse throw from the constructor.
					if (parameters.Length < 7) {
						throw new ExceptionBadRequest("Need 7 parameters for " + Action + " request");
					}

					_server = parameters[3];
					_injectTo = long.Parse(parameters[4]);
					_itemKey = parameters[5];
					_locationKey = parameters[6];
					// The two release actions share one branch, and this flag is the only
					// difference between them.
					_extendSubject = Action == UserRequestAction.ReleaseMailExtendSubject;
					break;
				case UserRequestAction.RequestMail:
				case UserRequestAction.RemoveMail:
				case UserRequestAction.BlockMail:
				case UserRequestAction.RequestMailExtendSubject:
					// Unlike the release branch, this one also needs parameter 7 (the e-mail), so
					// at least 9 entries are required.
					if (parameters.Length < 9) {
						throw new ExceptionBadRequest("Need 9 parameters for " + Action + " request");
					}

					_server = parameters[3];
					_injectTo = long.Parse(parameters[4]);
					_itemKey = parameters[5];
					_locationKey = parameters[6];
					_email = parameters[7];
					_extendSubject = Action == UserRequestAction.RequestMailExtendSubject;
					break;
				// Needs 7 entries, but only positions 3 and 4 are read. Position 4 is the location
				// key here, not the injection target.
				case UserRequestAction.SendRecentlyAdded:
					if (parameters.Length < 7) {
						throw new ExceptionBadRequest("Need 7 parameters for " + Action + " request");
					}

					_server = parameters[3];
					_locationKey = parameters[4];
					break;
				// Position 4 is a boolean in this action, so the layout differs from the release
				// actions even though both need 7 entries.
				case UserRequestAction.ReleaseMailToMailbox:
					if (parameters.Length < 7) {
						throw new ExceptionBadRequest("Need 7 parameters for " + Action + " request");
					}

					_server = parameters[3];
					_forceInbox = bool.Parse(parameters[4]);
					_itemKey = parameters[5];
					_locationKey = parameters[6];
					break;
				// Any other action cannot be executed by this command.
				default:
					throw new ExceptionBadRequest("Invalid action '" + Action + "' for quarantine request");
			}
		}

		/// <summary>
		/// Quarantine requests are always tied to a logged-in user; Execute relies on
		/// GetCurrentUser.
		/// </summary>
		public override bool NeedsAuthentication() {
			return true;
		}

		/// <summary>
		/// Works out the numeric location and item ids and the reviewer-quarantine flag, then hands
		/// off to ExecuteRequest. The finally block logs the duration even when validation throws.
		/// </summary>
		public override HttpResponseMessage Execute() {
			var stopwatchStart = Stopwatch.GetTimestamp();
			try {
				var currentUser = _currentUserService.GetCurrentUser();
				Tenant tenant = null;
				bool reviewQuarantineRead;
				long locationId;
				long itemId;
				// In multi-tenant mode, the token type decides which location key is valid;
				// otherwise the location is loaded from the default read-only context.
				if (_webClientConfiguration.MultiTenant) {
					// If the key cannot be split, the whole key is treated as the location id and
					// the tenant stays null.
					if (_tenantService.TrySeparateTenantId(_locationKey, out var tenantId, out var locationIdS)) {
						// A master tenant id leaves tenant null, so only the Master token branch
						// below accepts it.
						if (!_tenantService.IsMasterTenantId(tenantId)) {
							tenant = _tenantService.GetTenant(tenantId, true, true);
							ValidateTenant(tenant, tenantId);
						}
					}
					else {
						locationIdS = _locationKey;
					}

					// Parsed after tenant validation, so a bad tenant reports NotFound before any
					// FormatException from a bad location number.
					locationId = long.Parse(locationIdS);
					itemId = GetItemId();
					// Tenant tokens must match the tenant taken from the key. Master tokens must
					// have no tenant and location -1, and master requests never count as reviewer
					// quarantine.
					switch (currentUser.TokenType) {
						case TokenType.Tenant:
							// Example: a tenant token for tenant "T1" with key for "T2" fails
							// here, as does a key without a tenant prefix.
							if (tenant == null || currentUser.TenantId != tenant.Identifier) {
								throw new ExceptionBadRequest("Request not for this tenant");
							}

							var webLocation = LoadLocation(locationId, tenant);
							ValidateLocation(webLocation);
							reviewQuarantineRead = webLocation.IsReviewQuarantine();
							break;
						case TokenType.Master:
							if (tenant != null) {
								throw new ExceptionBadRequest("Request not for MASTER");
							}

							// For master requests, -1 is the only location accepted, and the
							// location is not loaded from storage.
							if (locationId != -1) {
								throw new ExceptionNotFound(Action.ToString(), "Requested location was not found.");
							}

							reviewQuarantineRead = false;
							break;
						default:
							throw new ExceptionBadTokenType(currentUser.TokenType, TokenType.Tenant | TokenType.Master);
					}
				}
				else {
					// Single-tenant mode has no tenant prefix, so the whole key must be numeric.
					locationId = long.Parse(_locationKey);
					itemId = GetItemId();
					var mailLocation = LoadLocation(locationId);
					ValidateLocation(mailLocation);
					reviewQuarantineRead = mailLocation.IsReviewQuarantine();
				}

				// currentUser is passed along so the request response can report the user's e-mail
				// as SentTo.
				return ExecuteRequest(reviewQuarantineRead, locationId, itemId, currentUser);
			} finally {
				var stopwatchEnd = Stopwatch.GetTimestamp();
				var stopwatchDelta = stopwatchEnd - stopwatchStart;
				// Stopwatch ticks are scaled by TimestampToTicks into TimeSpan ticks, so the
				// logged value is wall time in milliseconds regardless of the Stopwatch frequency.
				var delta = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * stopwatchDelta));
				// The empty type array selects the parameterless public Execute overload for the
				// log entry.
				MethodTimeLogger.Log(typeof(QuarantineCommand).GetMethod("Execute", new Type[] { }), (long)delta.TotalMilliseconds);
			}
		}

		/// <summary>
		/// A null key (SendRecentlyAdded) maps to 0; any other non-numeric key throws
		/// FormatException.
		/// </summary>
		private long GetItemId() {
			return _itemKey == null ? 0 : long.Parse(_itemKey);
		}

		/// <summary>
		/// A missing tenant, or one whose State is anything other than 1, is reported as not found,
		/// with the requested identifier in the message.
		/// </summary>
		private void ValidateTenant(Tenant tnt, string tenantId) {
			if (tnt == null || tnt.State != 1) {
				throw new ExceptionNotFound(Action.ToString(), "Tenant with identifier '" + tenantId + "' was not found");
			}
		}

		/// <summary>
		/// Null means the id did not resolve in the chosen context; it becomes a NotFound for the
		/// current action.
		/// </summary>
		private void ValidateLocation(LocationBase location) {
			if (location == null) {
				throw new ExceptionNotFound(Action.ToString(), "Requested location was not found.");
			}
		}

		/// <summary>
		/// Loads through a read-only context with no tenant argument; the entity is returned
		/// through the out parameter and may be null.
		/// </summary>
		private LocationBase LoadLocation(long locationId) {
			var stopwatchStart = Stopwatch.GetTimestamp();
			try {
				_transactionFactory.CreateReadonlyContextTC(null).LoadEntityByID<LocationBase>(out var mailLocation, locationId);

				return mailLocation;
			} finally {
				var stopwatchEnd = Stopwatch.GetTimestamp();
				var stopwatchDelta = stopwatchEnd - stopwatchStart;
				var delta = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * stopwatchDelta));
				// The parameter type list must match this overload exactly, or GetMethod cannot
				// tell the two LoadLocation overloads apart.
				MethodTimeLogger.Log(typeof(QuarantineCommand).GetMethod("LoadLocation", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] {typeof(long)}, null),
				                     (long)delta.TotalMilliseconds);
			}
		}

		/// <summary>
		/// Same lookup as the single-argument overload, but through the tenant's own read-only
		/// context, so ids are resolved within that tenant.
		/// </summary>
		private LocationBase LoadLocation(long locationId, Tenant tnt) {
			var stopwatchStart = Stopwatch.GetTimestamp();
			try {
				_transactionFactory.CreateReadonlyContextTCForTenant(tnt).LoadEntityByID<LocationBase>(out var mailLocation, locationId);

				return mailLocation;
			} finally {
				var stopwatchEnd = Stopwatch.GetTimestamp();
				var stopwatchDelta = stopwatchEnd - stopwatchStart;
				var delta = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * stopwatchDelta));
				MethodTimeLogger.Log(
					typeof(QuarantineCommand).GetMethod("LoadLocation", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(long), typeof(Tenant) }, null),
					(long)delta.TotalMilliseconds);
			}
		}

		/// <summary>
		/// Dispatches on Action. Where several quarantines can apply, it tries them in a fixed
		/// order, and the first one that is permitted and holds the item produces the response. A
		/// missing item on the release, remove and mailbox paths is answered with the item's change
		/// log as a 404 body when one exists.
		/// </summary>
		private HttpResponseMessage ExecuteRequest(bool isReviewerQuarantine, long locationId, long itemId, User user) {
			var stopwatchStart = Stopwatch.GetTimestamp();
			try {
				ResponseQuarantineRequest response = null;
				// Reads the current user again instead of using the user parameter; permission
				// checks use this value, and SentTo uses the parameter.
				var currentUser = _currentUserService.GetCurrentUser();
				switch (Action) {
					// Order is reviewer (only when the location is a reviewer quarantine), then
					// admin, then user. Lacking reviewer view on a reviewer location throws at
					// once, with no fallback.
					case UserRequestAction.SendRecentlyAdded:
						if (isReviewerQuarantine) {
							if (!HasViewPermission(currentUser, Perm_ReviewQuarantine.ClassSchema)) {
								throw new ExceptionForbidden(Action.ToString(), "Not allowed to see reviewer quarantine");
							}

							// Forwards the request to the service together with the inherited Ver
							// and Id; the response only names the target and the location id.
							_reviewQuarantineService.Value.ForwardSendRecentlyAddedRequest(Ver, _server, Id);
							response = new ResponseQuarantineRequest("rev", Action, locationId.ToString());
						}

						// Reached on non-reviewer locations, or after the reviewer branch has set
						// a response, in which case it is skipped.
						if (response == null) {
							if (HasViewPermission(currentUser, Perm_AdminQuarantine.ClassSchema)) {
								_adminQuarantineService.Value.ForwardSendRecentlyAddedRequest(Ver, _server, Id);
								response = new ResponseQuarantineRequest(
									"adm",
									Action,
									locationId.ToString()
								);
							}
						}

						if (response == null) {
							if (HasViewPermission(currentUser, Perm_UserQuarantine.ClassSchema)) {
								_userQuarantineService.Value.ForwardSendRecentlyAddedRequest(Ver, _server, Id);
								response = new ResponseQuarantineRequest(
									"user",
									Action,
									locationId.ToString()
								);
							}
						}

						// Neither admin nor user view permission was present.
						if (response == null) {
							throw new ExceptionForbidden(Action.ToString(), "Not allowed to see user quarantine");
						}

						break;
					// Reviewer locations are handled by the reviewer service alone. Other
					// locations try the user outbox first and then admin quarantine, each only if
					// release is permitted.
					case UserRequestAction.ReleaseMail:
					case UserRequestAction.ReleaseMailExtendSubject:
						// Remembers which quarantine was tried last; it picks the redirect target
						// and the change-log source used when the item is not found.
						QuarantineType userRedirect = null;
						if (isReviewerQuarantine) {
							userRedirect = QuarantineType.ReviewQuarantine;
							if (!HasReleasePermission(currentUser, Perm_ReviewQuarantine.ClassSchema)) {
								throw new ExceptionForbidden(Action.ToString(), "No permission to release from reviewer quarantine");
							}

							var releasedItem = _reviewQuarantineService.Value.GetQuarantineItem(_server, locationId.ToString(), itemId.ToString());
							if (releasedItem == null) {
								throw new ExceptionNotFound(
									Action.ToString(),
									"Requested item was not found in reviewer quarantine. Maybe it has been deleted already."
								);
							}

							// With async release, a ReleaseQuarantineTask does the work. The
							// task's Location header is put into the response so the caller can
							// follow the task; otherwise the release runs inline.
							if (_webClientConfiguration.ReleaseFromQuarantineAsync) {
								var task = new ReleaseQuarantineTask(
									_baseUri,
									false,
									_tasksService,
									_currentUserService.GetCurrentUser(),
									userRedirect,
									_server,
									locationId,
									itemId,
									false,
									_injectTo
								);
								// In the reviewer path the extend-subject flag passed to the task
								// is fixed to false.
								var encodedResponse = task.RunAsync(TaskAsyncHandling.ForceAsync);
								response = new ResponseQuarantineRequest(userRedirect.RedirectTarget, Action, releasedItem, encodedResponse.Headers.Location);
							}
							else {
								_reviewQuarantineService.Value.Release(releasedItem, _injectTo);
								response = new ResponseQuarantineRequest(userRedirect.RedirectTarget, Action, releasedItem, (Uri)null);
							}
						}
						else {
							// Tri-state result of the lookups: null means no quarantine was
							// permitted, true means the last permitted lookup found nothing, false
							// means an item was found and handled.
							bool? responseIsNull = null;
							// User quarantine lookups here search only the Outbox direction.
							if (HasReleasePermission(currentUser, Perm_UserQuarantine.ClassSchema)) {
								userRedirect = QuarantineType.UserQuanrantine;
								var quarItem = _userQuarantineService.Value.GetQuarantineItem(
									_server,
									locationId.ToString(),
									itemId.ToString(),
									DirectionOption.Outbox
								);
								responseIsNull = quarItem == null;
								if (!responseIsNull.Value) {
									if (_webClientConfiguration.ReleaseFromQuarantineAsync) {
										var task = new ReleaseQuarantineTask(
											_baseUri,
											false,
											_tasksService,
											_currentUserService.GetCurrentUser(),
											userRedirect,
											_server,
											locationId,
											itemId,
											_extendSubject,
											_injectTo
										);
										var encodedResponse = task.RunAsync(TaskAsyncHandling.ForceAsync);
										response = new ResponseQuarantineRequest(userRedirect.RedirectTarget, Action, quarItem, encodedResponse.Headers.Location);
									}
									else {
										_userQuarantineService.Value.ReleaseItem(quarItem, _injectTo, _extendSubject);
										response = new ResponseQuarantineRequest(userRedirect.RedirectTarget, Action, quarItem, (Uri)null);
									}
								}
							}

							// ReSharper disable once PossibleInvalidOperationException
							if ((!responseIsNull.HasValue || responseIsNull.Value) && HasReleasePermission(currentUser, Perm_AdminQuarantine.ClassSchema)) {
								// Reached when user release was not permitted (null) or the outbox
								// held no item (true). Example: user permission with no outbox
								// item, plus admin permission, tries admin. If admin also misses,
								// the value stays true.
								userRedirect = QuarantineType.AdminQuarantine;
								var quarItem = _adminQuarantineService.Value.GetQuarantineItem(_server, locationId.ToString(), itemId.ToString());
								responseIsNull = quarItem == null;
								if (!responseIsNull.Value) {
									if (_webClientConfiguration.ReleaseFromQuarantineAsync) {
										var task = new ReleaseQuarantineTask(
											_baseUri,
											false,
											_tasksService,
											_currentUserService.GetCurrentUser(),
											userRedirect,
											_server,
											locationId,
											itemId,
											_extendSubject,
											_injectTo
										);
										var encodedResponse = task.RunAsync(TaskAsyncHandling.ForceAsync);
										response = new ResponseQuarantineRequest(userRedirect.RedirectTarget, Action, quarItem, encodedResponse.Headers.Location);
									}
									else {
										// The synchronous admin release passes the subject flag
										// but no injection target.
										_adminQuarantineService.Value.ReleaseItem(quarItem, _extendSubject);
										response = new ResponseQuarantineRequest(userRedirect.RedirectTarget, Action, quarItem, (Uri)null);
									}
								}
							}

							// true here means every permitted quarantine missed the item;
							// userRedirect then names the last one searched.
							if (responseIsNull.HasValue && responseIsNull.Value) {
								// The change-log lookup is awaited synchronously through
								// GetAwaiter().GetResult(), which blocks this request thread.
								var awaiter = _changeLogService.GetChangeLogForQuarantineByItemKeyAsync(itemId, userRedirect).GetAwaiter();
								var converter = ChangeLogConverterFactory.CreateConverter();
								var changeLogs = ObjAccess.Poco.ChangeLog.Import(awaiter.GetResult(), converter);
								// Any change-log entries are returned as a 404 JSON body and skip
								// the OK response below. An empty log becomes a plain NotFound
								// exception.
								if (changeLogs.Count > 0) {
									response = new ResponseQuarantineRequest(userRedirect.RedirectTarget, Action, changeLogs, locationId.ToString());
									return ResponseHelper.RespondJsonObject(HttpStatusCode.NotFound, response);
								}

								throw new ExceptionNotFound(Action.ToString(), "Requested item was not found. Maybe it has been deleted already.");
							}

							// Only possible when responseIsNull is still null, that is, neither
							// user nor admin release permission applied.
							if (response == null) {
								throw new ExceptionForbidden(Action.ToString(), "Not allowed to release mail");
							}
						}

						break;
					// Blocking is only accepted for reviewer-quarantine locations and needs the
					// reviewer Block permission.
					case UserRequestAction.BlockMail:
						if (!isReviewerQuarantine) {
							throw new ExceptionBadRequest(Action.ToString(), "Mails can be blocked in REVIEWER quarantine only");
						}

						if (!HasBlockPermission(currentUser)) {
							throw new ExceptionForbidden(Action.ToString(), "Not allowed to block mail");
						}

						// Looked up before blocking, so a missing item gives NotFound instead of a
						// call to Block.
						var blockedItem = _reviewQuarantineService.Value.GetQuarantineItem(_server, locationId.ToString(), itemId.ToString());
						if (blockedItem == null) {
							throw new ExceptionNotFound(Action.ToString(), "Requested item was not found. Maybe it has been deleted already.");
						}

						_reviewQuarantineService.Value.Block(blockedItem);
						response = new ResponseQuarantineRequest("rev", Action, blockedItem, (Uri)null);
						break;
					// Reviewer locations need the reviewer Request permission. Otherwise admin is
					// chosen whenever its permission is present, and a miss there is NotFound with
					// no fallback to the user quarantine.
					case UserRequestAction.RequestMail:
					case UserRequestAction.RequestMailExtendSubject:
						// Lacking the permission on a reviewer location throws Forbidden and does
						// not fall through to admin or user.
						if (isReviewerQuarantine) {
							if (!HasRequestPermission(currentUser, Perm_ReviewQuarantine.ClassSchema)) {
								throw new ExceptionForbidden(Action.ToString(), "Not allowed to request mail");
							}

							var requestedItem = _reviewQuarantineService.Value.GetQuarantineItem(_server, locationId.ToString(), itemId.ToString());
							if (requestedItem == null) {
								throw new ExceptionNotFound(Action.ToString(), "Requested item was not found. Maybe it has been deleted already.");
							}

							_reviewQuarantineService.Value.ResendToLoggedInUser(requestedItem, _injectTo);
							response = new ResponseQuarantineRequest(
								"rev",
								Action,
								requestedItem,
								null
							) { SentTo = user.Email };
						}
						else if (HasRequestPermission(currentUser, Perm_AdminQuarantine.ClassSchema)) {
							// The admin branch is chosen on permission alone, before any item is
							// looked up.
							var requestedItem = _adminQuarantineService.Value.GetQuarantineItem(_server, locationId.ToString(), itemId.ToString());
							if (requestedItem == null) {
								throw new ExceptionNotFound(Action.ToString(), "Requested item was not found. Maybe it has been deleted already.");
							}

							_adminQuarantineService.Value.ResendToLoggedInUser(requestedItem, _injectTo);
							response = new ResponseQuarantineRequest(
								"adm",
								Action,
								requestedItem,
								null
							) { SentTo = user.Email };
						}
						else {
							// Last choice: the user quarantine, which needs its own Request
							// permission.
							if (!HasRequestPermission(currentUser, Perm_UserQuarantine.ClassSchema)) {
								throw new ExceptionForbidden(Action.ToString(), "Not allowed to request mail");
							}

							// Unlike release and remove, the request path searches all directions
							// of the user quarantine.
							var requestedItem = _userQuarantineService.Value.GetQuarantineItem(
								_server,
								locationId.ToString(),
								itemId.ToString(),
								DirectionOption.All
							);
							if (requestedItem == null) {
								throw new ExceptionNotFound(Action.ToString(), "Requested item was not found. Maybe it has been deleted already.");
							}

							// Resends to the logged-in user. The response records that user's
							// e-mail as SentTo.
							_userQuarantineService.Value.ResendToLoggedInUser(requestedItem, _injectTo, _extendSubject);
							response = new ResponseQuarantineRequest(
								"user",
								Action,
								requestedItem,
								null
							) { SentTo = user.Email };
						}

						break;
					// Never allowed on reviewer locations. Otherwise it tries the user outbox
					// (needs DeleteOutbox) and then admin (needs Delete), with the same tri-state
					// fallback as release.
					case UserRequestAction.RemoveMail:
						QuarantineType userDeleteRedirect = null;
						if (isReviewerQuarantine) {
							throw new ExceptionForbidden(Action.ToString(), "Not allowed to delete mail from reviewer quarantine.");
						}

						// null means no delete permission applied, true means the last permitted
						// lookup missed, false means the item was deleted.
						bool? deleteResponseIsNull = null;
						if (HasDeleteOutboxPermission(currentUser)) {
							userDeleteRedirect = QuarantineType.UserQuanrantine;
							var quarItem = _userQuarantineService.Value.GetQuarantineItem(
								_server,
								locationId.ToString(),
								itemId.ToString(),
								DirectionOption.Outbox
							);
							deleteResponseIsNull = quarItem == null;
							if (!deleteResponseIsNull.Value) {
								// Deletes by id string. RemotingConfiguration.UserRequestSync
								// selects synchronous or asynchronous processing of the delete.
								_userQuarantineService.Value.DeleteItems(
									new RequestQuarByIds { Ids = new[] { quarItem.ID.ToString() } },
									_webClientConfiguration.RemotingConfiguration.UserRequestSync
										? ProcessingBehaviour.ProcessSync
										: ProcessingBehaviour.ProcessAsync,
									DirectionOption.Outbox
								);
								// ItemKey is cleared on the response after deletion.
								response = new ResponseQuarantineRequest(userDeleteRedirect.RedirectTarget, Action, quarItem, null) { ItemKey = null };
							}
						}

						// ReSharper disable once PossibleInvalidOperationException
						if ((!deleteResponseIsNull.HasValue || deleteResponseIsNull.Value) && HasDeletePermission(currentUser, Perm_AdminQuarantine.ClassSchema)) {
							userDeleteRedirect = QuarantineType.AdminQuarantine;
							var quarItem = _adminQuarantineService.Value.GetQuarantineItem(_server, locationId.ToString(), itemId.ToString());
							deleteResponseIsNull = quarItem == null;
							if (!deleteResponseIsNull.Value) {
								_adminQuarantineService.Value.Delete(quarItem);
								response = new ResponseQuarantineRequest(userDeleteRedirect.RedirectTarget, Action, quarItem, null) { ItemKey = null };
							}
						}

						// Same not-found handling as the release path, with the change log taken
						// from the last quarantine searched.
						if (deleteResponseIsNull.HasValue && deleteResponseIsNull.Value) {
							var awaiter = _changeLogService.GetChangeLogForQuarantineByItemKeyAsync(itemId, userDeleteRedirect).GetAwaiter();
							var converter = ChangeLogConverterFactory.CreateConverter();
							var changeLogs = ObjAccess.Poco.ChangeLog.Import(awaiter.GetResult(), converter);
							if (changeLogs.Count > 0) {
								response = new ResponseQuarantineRequest(userDeleteRedirect.RedirectTarget, Action, changeLogs, locationId.ToString());
								return ResponseHelper.RespondJsonObject(HttpStatusCode.NotFound, response);
							}

							throw new ExceptionNotFound(Action.ToString(), "Requested item was not found. Maybe it has been deleted already.");
						}

						if (response == null) {
							throw new ExceptionForbidden(Action.ToString(), "Not allowed to delete mail");
						}

						break;
					// Follows the ReleaseMail structure, but releases to the mailbox and passes
					// _forceInbox in place of the injection target and subject flag.
					case UserRequestAction.ReleaseMailToMailbox:
						QuarantineType userReleaseRedirect = null;
						// Reviewer locations use only the reviewer service, and lacking reviewer
						// release permission is Forbidden.
						if (isReviewerQuarantine) {
							userReleaseRedirect = QuarantineType.ReviewQuarantine;

							if (!HasReleasePermission(currentUser, Perm_ReviewQuarantine.ClassSchema)) {
								throw new ExceptionForbidden(Action.ToString(), "No permission to release from reviewer quarantine");
							}

							var releasedItem = _reviewQuarantineService.Value.GetQuarantineItem(_server, locationId.ToString(), itemId.ToString());
							if (releasedItem == null) {
								throw new ExceptionNotFound(
									Action.ToString(),
									"Requested item was not found in reviewer quarantine. Maybe it has been deleted already."
								);
							}

							// Async mode queues a ReleaseToMailboxTask and returns its Location
							// header. Sync mode calls the reviewer service directly.
							if (_webClientConfiguration.ReleaseFromQuarantineAsync) {
								var task = new ReleaseToMailboxTask(
									_baseUri,
									false,
									_tasksService,
									_currentUserService.GetCurrentUser(),
									userReleaseRedirect,
									_server,
									locationId,
									itemId,
									_forceInbox
								);
								var encodedResponse = task.RunAsync(TaskAsyncHandling.ForceAsync);
								response = new ResponseQuarantineRequest(userReleaseRedirect.RedirectTarget, Action, releasedItem, encodedResponse.Headers.Location);
							}
							else {
								// The synchronous reviewer call takes no _forceInbox argument,
								// unlike the user and admin calls below.
								_reviewQuarantineService.Value.ReleaseToMailbox(releasedItem);
								response = new ResponseQuarantineRequest(userReleaseRedirect.RedirectTarget, Action, releasedItem, (Uri)null);
							}
						}
						else {
							// Same tri-state fallback as ReleaseMail: user outbox first, then
							// admin when user release was not permitted or missed.
							bool? responseIsNull = null;
							if (HasReleasePermission(currentUser, Perm_UserQuarantine.ClassSchema)) {
								userReleaseRedirect = QuarantineType.UserQuanrantine;
								var quarItem = _userQuarantineService.Value.GetQuarantineItem(
									_server,
									locationId.ToString(),
									itemId.ToString(),
									DirectionOption.Outbox
								);
								responseIsNull = quarItem == null;
								if (!responseIsNull.Value) {
									if (_webClientConfiguration.ReleaseFromQuarantineAsync) {
										var task = new ReleaseToMailboxTask(
											_baseUri,
											false,
											_tasksService,
											_currentUserService.GetCurrentUser(),
											userReleaseRedirect,
											_server,
											locationId,
											itemId,
											_forceInbox
										);
										var encodedResponse = task.RunAsync(TaskAsyncHandling.ForceAsync);
										response = new ResponseQuarantineRequest(userReleaseRedirect.RedirectTarget, Action, quarItem, encodedResponse.Headers.Location);
									}
									else {
										// Synchronous user release passes _forceInbox straight to
										// the service.
										_userQuarantineService.Value.ReleaseToMailbox(quarItem, _forceInbox);
										response = new ResponseQuarantineRequest(userReleaseRedirect.RedirectTarget, Action, quarItem, (Uri)null);
									}
								}
							}

							// ReSharper disable once PossibleInvalidOperationException
							if ((!responseIsNull.HasValue || responseIsNull.Value) && HasReleasePermission(currentUser, Perm_AdminQuarantine.ClassSchema)) {
								// Reached when user release was not permitted or the user outbox
								// lookup returned null.
								userReleaseRedirect = QuarantineType.AdminQuarantine;
								var quarItem = _adminQuarantineService.Value.GetQuarantineItem(_server, locationId.ToString(), itemId.ToString());
								responseIsNull = quarItem == null;
								if (!responseIsNull.Value) {
									if (_webClientConfiguration.ReleaseFromQuarantineAsync) {
										var task = new ReleaseToMailboxTask(
											_baseUri,
											false,
											_tasksService,
											_currentUserService.GetCurrentUser(),
											userReleaseRedirect,
											_server,
											locationId,
											itemId,
											_forceInbox
										);
										var encodedResponse = task.RunAsync(TaskAsyncHandling.ForceAsync);
										response = new ResponseQuarantineRequest(userReleaseRedirect.RedirectTarget, Action, quarItem, encodedResponse.Headers.Location);
									}
									else {
										_adminQuarantineService.Value.ReleaseItemToMailbox(quarItem, _forceInbox);
										response = new ResponseQuarantineRequest(userReleaseRedirect.RedirectTarget, Action, quarItem, (Uri)null);
									}
								}
							}

							// A miss in every permitted quarantine returns the change log as a 404
							// body when it has entries, and NotFound otherwise.
							if (responseIsNull.HasValue && responseIsNull.Value) {
								var awaiter = _changeLogService.GetChangeLogForQuarantineByItemKeyAsync(itemId, userReleaseRedirect).GetAwaiter();
								var converter = ChangeLogConverterFactory.CreateConverter();
								var changeLogs = ObjAccess.Poco.ChangeLog.Import(awaiter.GetResult(), converter);
								if (changeLogs.Count > 0) {
									response = new ResponseQuarantineRequest(userReleaseRedirect.RedirectTarget, Action, changeLogs, locationId.ToString());
									return ResponseHelper.RespondJsonObject(HttpStatusCode.NotFound, response);
								}

								throw new ExceptionNotFound(Action.ToString(), "Requested item was not found. Maybe it has been deleted already.");
							}

							// Neither user nor admin release permission was present.
							if (response == null) {
								throw new ExceptionForbidden(Action.ToString(), "Not allowed to release mail");
							}
						}

						break;
					default:
						// Not reachable for actions the constructor accepts, since it rejects all
						// others.
						throw new ExceptionBadRequest(Action.ToString(), string.Format("Invalid action '{0}' for quarantine request (2nd)", Action));
				}

				// Each branch that reaches this point has either set response or thrown.
				return ResponseHelper.RespondJsonObject(HttpStatusCode.OK, response);
			} finally {
				// Logs the time for ExecuteRequest, including runs that end by throwing or by an
				// early 404 return.
				var stopwatchEnd = Stopwatch.GetTimestamp();
				var stopwatchDelta = stopwatchEnd - stopwatchStart;
				var delta = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * stopwatchDelta));
				MethodTimeLogger.Log(
					typeof(QuarantineCommand).GetMethod("ExecuteRequest", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(bool), typeof(long), typeof(long), typeof(User) }, null),
					(long)delta.TotalMilliseconds);
			}
		}

		/// <summary>
		/// Every permission check grants only on Access.Allowed; any other access value counts as
		/// denied.
		/// </summary>
		private bool HasReleasePermission(User currentUser, SellenorRFLSchema quarantinePermission) {
			var stopwatchStart = Stopwatch.GetTimestamp();
			try {
				return GetAccess(currentUser, quarantinePermission, PermissionQuarantine.MemberSchema.Release) == Access.Allowed;
			} finally {
				var stopwatchEnd = Stopwatch.GetTimestamp();
				var stopwatchDelta = stopwatchEnd - stopwatchStart;
				var delta = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * stopwatchDelta));
				MethodTimeLogger.Log(
					typeof(QuarantineCommand).GetMethod("HasReleasePermission", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(User), typeof(SellenorRFLSchema) }, null),
					(long)delta.TotalMilliseconds);
			}
		}

		/// <summary>
		/// Grants only when the View member of the given quarantine schema resolves to
		/// Access.Allowed.
		/// </summary>
		private bool HasViewPermission(User currentUser, SellenorRFLSchema quarantinePermission) {
			var stopwatchStart = Stopwatch.GetTimestamp();
			try {
				return GetAccess(currentUser, quarantinePermission, PermissionViewable.MemberSchema.View) == Access.Allowed;
			} finally {
				var stopwatchEnd = Stopwatch.GetTimestamp();
				var stopwatchDelta = stopwatchEnd - stopwatchStart;
				var delta = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * stopwatchDelta));
				MethodTimeLogger.Log(typeof(QuarantineCommand).GetMethod("HasViewPermission", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(User), typeof(SellenorRFLSchema) }, null),
				                     (long)delta.TotalMilliseconds);
			}
		}

		/// <summary>
		/// Always checks the Block member of the reviewer quarantine schema; the caller does not
		/// choose the schema.
		/// </summary>
		private bool HasBlockPermission(User currentUser) {
			var stopwatchStart = Stopwatch.GetTimestamp();
			try {
				return GetAccess(currentUser, Perm_ReviewQuarantine.ClassSchema, Perm_ReviewQuarantine.MemberSchema.Block) == Access.Allowed;
			} finally {
				var stopwatchEnd = Stopwatch.GetTimestamp();
				var stopwatchDelta = stopwatchEnd - stopwatchStart;
				var delta = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * stopwatchDelta));
				MethodTimeLogger.Log(typeof(QuarantineCommand).GetMethod("HasBlockPermission", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(User) }, null),
				                     (long)delta.TotalMilliseconds);
			}
		}

		/// <summary>
		/// Checks the Request member of whichever quarantine schema the caller passes.
		/// </summary>
		private bool HasRequestPermission(User currentUser, SellenorRFLSchema quarantinePermission) {
			var stopwatchStart = Stopwatch.GetTimestamp();
			try {
				return GetAccess(currentUser, quarantinePermission, PermissionQuarantine.MemberSchema.Request) == Access.Allowed;
			} finally {
				var stopwatchEnd = Stopwatch.GetTimestamp();
				var stopwatchDelta = stopwatchEnd - stopwatchStart;
				var delta = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * stopwatchDelta));
				MethodTimeLogger.Log(
					typeof(QuarantineCommand).GetMethod("HasRequestPermission", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(User), typeof(SellenorRFLSchema) }, null),
					(long)delta.TotalMilliseconds);
			}
		}

		/// <summary>
		/// Only called with the admin quarantine schema; the user side uses
		/// HasDeleteOutboxPermission instead.
		/// </summary>
		private bool HasDeletePermission(User currentUser, SellenorRFLSchema quarantinePermission) {
			var stopwatchStart = Stopwatch.GetTimestamp();
			try {
				return GetAccess(currentUser, quarantinePermission, PermissionQuarantine.MemberSchema.Delete) == Access.Allowed;
			} finally {
				var stopwatchEnd = Stopwatch.GetTimestamp();
				var stopwatchDelta = stopwatchEnd - stopwatchStart;
				var delta = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * stopwatchDelta));
				MethodTimeLogger.Log(
					typeof(QuarantineCommand).GetMethod("HasDeletePermission", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(User), typeof(SellenorRFLSchema) }, null),
					(long)delta.TotalMilliseconds);
			}
		}

		/// <summary>
		/// Checks the DeleteOutbox member of the user quarantine schema, which guards
		/// user-quarantine deletion in RemoveMail.
		/// </summary>
		private bool HasDeleteOutboxPermission(User currentUser) {
			var stopwatchStart = Stopwatch.GetTimestamp();
			try {
				return GetAccess(currentUser, Perm_UserQuarantine.ClassSchema, Perm_UserQuarantine.MemberSchema.DeleteOutbox) == Access.Allowed;
			} finally {
				var stopwatchEnd = Stopwatch.GetTimestamp();
				var stopwatchDelta = stopwatchEnd - stopwatchStart;
				var delta = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * stopwatchDelta));
				MethodTimeLogger.Log(
					typeof(QuarantineCommand).GetMethod("HasDeleteOutboxPermission", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(User) }, null),
					(long)delta.TotalMilliseconds);
			}
		}

		/// <summary>
		/// Shared by all permission checks: asks the access service for the user's access to one
		/// member of a permission schema.
		/// </summary>
		private Access GetAccess(
			User currentUser,
			SellenorRFLSchema quarantinePermission,
			SellenorRFLSchemaElement permission
		) {
			// The resolved path comes back as an out value but is not used; only the Access result
			// is returned.
			return _accessService.GetAccessByPermissionSchema(currentUser, quarantinePermission, permission, out var rflPath);
		}
	}
}

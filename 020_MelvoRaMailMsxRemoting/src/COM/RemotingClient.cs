/*
 * Exposes a remoting client to COM callers by wrapping one inner Client object, which Init creates
 * and stores in _client. Init must run before anything else: it calls Services.InitTLS, then sets
 * the endpoint URL, user agent, timeout and credentials on a new ClientImpl. Every property and
 * service method reads that shared instance, first checking that it exists, then passing its
 * arguments unchanged to the inner method of the same name and returning the result. Only
 * GetDebugLogLevel and SetLabels reshape a result, converting it to int. Communication failures
 * are translated into this library's own exception types, so a caller can tell an unreachable
 * endpoint and an "unauthorized" fault apart from other errors.
 */
using System;
using System.Runtime.InteropServices;
using System.Net;

namespace MelvoRa.Mail.Msx.Remoting.COM
{
    /// <summary>
    /// ComVisible makes the class creatable from COM, and the fixed Guid is the CLSID it is
    /// registered under. Changing the Guid means existing registrations and COM clients that create
    /// the object by that CLSID no longer find it.
    /// </summary>
    [ComVisible(true)]
    [Guid("902ED40C-2A7C-4C65-8ABA-06ED30D07261")]
    public class RemotingClient : IRemotingClient
    {
        /// <summary>
        /// Stays null until Init runs. CheckInitialized treats null as "not initialized", so before
        /// Init every property and service call throws NotInitializedException. Each call to Init
        /// replaces the object in this field; it does not reconfigure the existing one.
        /// </summary>
        private Client _client = null;

        public Boolean Init(String server, Int32 port, Boolean usessl, String user, String password)
        {
            // Runs before the client is constructed and is repeated on every Init call, always
            // with false as its only argument.
            Services.InitTLS(false);
            _client = new ClientImpl();
            // Every Init resets the timeout to 30 seconds, because the new instance is configured
            // from scratch; the Timeout property can change it afterwards.
            _client.TimeoutSeconds = 30;
            // The user agent embeds the user name passed to Init. SetUserPassword later replaces
            // only the credentials, so the agent keeps showing this first name.
            _client.UserAgent = user + "@ RemotingClientCOM";
            // The URL ends at the trailing slash and has no further path. usessl chooses only the
            // scheme and never the port, so the caller must supply the port explicitly for both
            // http and https.
            _client.Url = string.Format("http{0}://{1}:{2}/", usessl ? "s" : "", server, port);
            // The credential is built from the user and password exactly as given, with no domain;
            // null or empty strings go straight into NetworkCredential.
            _client.Credentials = new System.Net.NetworkCredential(user, password);
            return true;
        }

        /// <summary>
        /// Swaps only the Credentials on the existing inner client; Url, UserAgent, TenantId and
        /// Timeout stay as they were. Before Init it throws NotInitializedException; otherwise it
        /// returns true, and no call is made to the server to check the new login.
        /// </summary>
        public bool SetUserPassword(string user, string password)
        {
            this.CheckInitialized();
            _client.Credentials = new System.Net.NetworkCredential(user, password);
            return true;
        }

        #region RemotingClient Implementation
        /// <summary>
        /// Reads and writes TenantId directly on the inner client, so the value is held there and
        /// not in this class. It is lost when a later Init replaces the instance. Both accessors
        /// throw NotInitializedException before Init, and the value is not checked or trimmed.
        /// </summary>
        public string TenantId
        {
            get
            {
                this.CheckInitialized();
                return _client.TenantId;
            }
            set
            {
                this.CheckInitialized();
                _client.TenantId = value;
            }
        }

        /// <summary>
        /// Maps to the inner client's TimeoutSeconds, so the unit is seconds, and Init sets it to
        /// 30. The setter passes any int on without validation, including zero or negative values;
        /// what those do is decided by the inner client.
        /// </summary>
        public int Timeout
        {
            get
            {
                this.CheckInitialized();
                return _client.TimeoutSeconds;
            }
            set
            {
                this.CheckInitialized();
                _client.TimeoutSeconds = value;
            }
        }

		#endregion

		/// <summary>
		/// Guard shared by both properties and every service method: a null _client means Init has
		/// not run. Each method calls it before entering its try block, so NotInitializedException
		/// is never caught by the fault translation.
		/// </summary>
		private void CheckInitialized()
        {
			if (_client == null)
			{
                throw new NotInitializedException("Uninitialized");

			}
        }

        #region IRemotingClientMethods Implementation
        /// <summary>
        /// Passes LocationKey, ItemKeys and Comment in that order and returns the inner client's
        /// bool unchanged. The catch clauses below are the same translation every service method
        /// here uses: an unreachable endpoint becomes NoEndPointFoundException, an "unauthorized"
        /// fault becomes UnauthorizedException, and any other fault propagates as it was thrown.
        /// </summary>
        public bool BlockMultipleItems(string LocationKey, string ItemKeys, string Comment)
        {
          this.CheckInitialized();
          try
          {
            return _client.BlockMultipleItems(LocationKey, ItemKeys, Comment);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            // Only the message is carried over. The original exception is not attached as an inner
            // exception, so its type and stack trace are lost to the caller.
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            // The test is an exact match that ignores only case. "Unauthorized" and "UNAUTHORIZED"
            // become UnauthorizedException, but "unauthorized user" or a message with extra spaces
            // does not. Typed FaultException<T> faults derive from FaultException, so they are
            // tested here too.
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              // A bare throw re-raises the original fault with its stack trace intact. Exceptions
              // that are neither FaultException nor EndpointNotFoundException, such as timeouts,
              // are not caught and pass straight through.
              throw;
            }
          }
        }
        /// <summary>
        /// The single-item counterpart of BlockMultipleItems: it takes one ItemKey instead of an
        /// ItemKeys string, passes LocationKey, ItemKey and Comment in order, and returns the inner
        /// bool as received.
        /// </summary>
        public bool BlockItemSync(string LocationKey, string ItemKey, string Comment)
        {
          this.CheckInitialized();
          try
          {
            return _client.BlockItemSync(LocationKey, ItemKey, Comment);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Takes no arguments and returns the inner client's string as received. A null or empty
        /// result reaches the COM caller unchanged, because nothing here inspects it or substitutes
        /// a default.
        /// </summary>
        public string CheckConfig()
        {
          this.CheckInitialized();
          try
          {
            return _client.CheckConfig();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Passes LocationKey and ItemKeys unchanged and returns the inner bool. ItemKeys is one
        /// string, and any separators or list format inside it are not interpreted by this method.
        /// </summary>
        public bool ClassifyMultipleItems(string LocationKey, string ItemKeys)
        {
          this.CheckInitialized();
          try
          {
            return _client.ClassifyMultipleItems(LocationKey, ItemKeys);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Passes the steal flag as given and returns the inner client's bool. This wrapper keeps
        /// no lock state of its own, and ConfigLockedBy and ConfigUnlock also only forward, so all
        /// lock bookkeeping happens beyond the inner client call.
        /// </summary>
        public bool ConfigLock(bool steal)
        {
          this.CheckInitialized();
          try
          {
            return _client.ConfigLock(steal);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Returns the inner client's string unmodified. No default is substituted, so a null
        /// result passes through to the caller.
        /// </summary>
        public string ConfigLockedBy()
        {
          this.CheckInitialized();
          try
          {
            return _client.ConfigLockedBy();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Takes no arguments and returns the inner bool. Nothing here checks that ConfigLock was
        /// called first, so this wrapper enforces no lock/unlock order.
        /// </summary>
        public bool ConfigUnlock()
        {
          this.CheckInitialized();
          try
          {
            return _client.ConfigUnlock();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }

        /// <summary>
        /// Although marked Obsolete, the method still works: schemaName, selector,
        /// ReferencedSchemataToAdd and ReferenceDepth are passed unchanged. ReferenceDepth has no
        /// range check, so zero or negative values reach the inner client as given.
        /// </summary>
        [Obsolete("18.0;use ConfigEntities_GetBulk instead")]
        public string ConfigEntitiesGetBySchema(string schemaName, string selector, string ReferencedSchemataToAdd, int ReferenceDepth)
        {
          this.CheckInitialized();
          try
          {
            return _client.ConfigEntitiesGetBySchema(schemaName, selector, ReferencedSchemataToAdd, ReferenceDepth);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Sends the BulkLoader string in one call and returns the inner client's string. Neither
        /// the argument nor the result is parsed or checked for size here.
        /// </summary>
        public string ConfigEntitiesGetBulk(string BulkLoader)
        {
          this.CheckInitialized();
          try
          {
            return _client.ConfigEntitiesGetBulk(BulkLoader);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Passes Data and ForceConfigWrite and returns a string rather than a bool. Success and
        /// failure are therefore distinguished only by whatever text the inner client reports, or
        /// by an exception.
        /// </summary>
        public string ConfigEntitiesUpdate(string Data, bool ForceConfigWrite)
        {
          this.CheckInitialized();
          try
          {
            return _client.ConfigEntitiesUpdate(Data, ForceConfigWrite);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Passes all six arguments in declared order: FromQuarantine, ToQuarantine, LocItems,
        /// Move, Categorize, NewCategory. Four are strings, so swapping two of them would still
        /// compile. NewCategory is passed on even when Categorize is false.
        /// </summary>
        public bool CopyLocationItems(string FromQuarantine, string ToQuarantine, string LocItems, bool Move, bool Categorize, string NewCategory)
        {
          this.CheckInitialized();
          try
          {
            return _client.CopyLocationItems(FromQuarantine, ToQuarantine, LocItems, Move, Categorize, NewCategory);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Whatever the inner call returns goes through Convert.ToInt32 to fit the int signature. A
        /// value that cannot be represented as Int32 makes Convert throw, and because the catch
        /// clauses handle only endpoint and fault exceptions, that error reaches the caller
        /// untranslated.
        /// </summary>
        public int GetDebugLogLevel(int Domain)
        {
          this.CheckInitialized();
          try
          {
            return Convert.ToInt32(_client.GetDebugLogLevel(Domain));
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Returns the inner client's bool on every call. SetDebugLogState also only forwards, and
        /// this class caches no debug state, so each read reflects the inner client at call time.
        /// </summary>
        public bool GetDebugLogState()
        {
          this.CheckInitialized();
          try
          {
            return _client.GetDebugLogState();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Passes LocationKey and ItemKeys and returns the inner bool. An empty or null ItemKeys
        /// string is not rejected here; it reaches the inner client unchanged.
        /// </summary>
        public bool DeleteMultipleItems(string LocationKey, string ItemKeys)
        {
          this.CheckInitialized();
          try
          {
            return _client.DeleteMultipleItems(LocationKey, ItemKeys);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// The single-key variant of DeleteMultipleItems: it passes ItemKey with LocationKey and
        /// returns the inner bool as received, with no check that the item exists.
        /// </summary>
        public bool DeleteItemSync(string LocationKey, string ItemKey)
        {
          this.CheckInitialized();
          try
          {
            return _client.DeleteItemSync(LocationKey, ItemKey);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Marked Obsolete but still forwarded: ConfigurationKeyW, LocationKeyW and MailKeys go to
        /// the inner method of the same name. No conversion to the DeleteMultipleItems argument
        /// shape happens here.
        /// </summary>
        [Obsolete("Use DeleteMultipleItems instead (01/2009)")]
        public bool DeleteMultipleMails(string ConfigurationKeyW, string LocationKeyW, string MailKeys)
        {
          this.CheckInitialized();
          try
          {
            return _client.DeleteMultipleMails(ConfigurationKeyW, LocationKeyW, MailKeys);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Takes no input and returns the inner bool. DisableGrabber, EnableGrabber and
        /// IsGrabberEnabled share no state in this class, so IsGrabberEnabled asks the inner client
        /// on every call and never relies on an earlier result.
        /// </summary>
        public bool DisableGrabber()
        {
          this.CheckInitialized();
          try
          {
            return _client.DisableGrabber();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Mirror of DisableGrabber: no arguments, and the inner client's bool is returned directly
        /// without inspection.
        /// </summary>
        public bool EnableGrabber()
        {
          this.CheckInitialized();
          try
          {
            return _client.EnableGrabber();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// An obsolete form of the rescan call, still forwarded with its seven arguments in order.
        /// FromDate and ToDate are passed as DateTime values with no Kind or time-zone conversion
        /// here, and SincePast and MaxRuntime are strings, not numbers.
        /// </summary>
        [Obsolete("superseded by Ews_ForceRescan3")]
        public bool EwsForceRescan(int ScanMode, int ScanType, DateTime FromDate, DateTime ToDate, string SincePast, string MaxRuntime, string UserMailboxes)
        {
          this.CheckInitialized();
          try
          {
            return _client.EwsForceRescan(ScanMode, ScanType, FromDate, ToDate, SincePast, MaxRuntime, UserMailboxes);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Obsolete: it takes EwsForceRescan's seven arguments plus MbxScanExcludes,
        /// MbxArchiveScanExcludes and ItemScanExcludes. All ten are passed in declared order, and
        /// the three exclusion ints are not validated.
        /// </summary>
        [Obsolete("superseded by Ews_ForceRescan3")]
        public bool EwsForceRescan2(int ScanMode, int ScanType, DateTime FromDate, DateTime ToDate, string SincePast, string MaxRuntime, string UserMailboxes, int MbxScanExcludes, int MbxArchiveScanExcludes, int ItemScanExcludes)
        {
          this.CheckInitialized();
          try
          {
            return _client.EwsForceRescan2(ScanMode, ScanType, FromDate, ToDate, SincePast, MaxRuntime, UserMailboxes, MbxScanExcludes, MbxArchiveScanExcludes, ItemScanExcludes);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Takes twelve arguments: EwsForceRescan2's ten followed by ScanCfgId and OverrideValues.
        /// Six are ints, three are strings and two are DateTimes, so a swapped argument within one
        /// type would compile silently; the forwarding call must keep exactly the declared order.
        /// </summary>
        public bool EwsForceRescan3(int ScanMode, int ScanType, DateTime FromDate, DateTime ToDate, string SincePast, string MaxRuntime, string UserMailboxes, int MbxScanExcludes, int MbxArchiveScanExcludes, int ItemScanExcludes, int ScanCfgId, bool OverrideValues)
        {
          this.CheckInitialized();
          try
          {
            return _client.EwsForceRescan3(ScanMode, ScanType, FromDate, ToDate, SincePast, MaxRuntime, UserMailboxes, MbxScanExcludes, MbxArchiveScanExcludes, ItemScanExcludes, ScanCfgId, OverrideValues);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Takes no arguments and returns the mailbox data as one string exactly as the inner
        /// client supplies it, without splitting or filtering.
        /// </summary>
        public string EwsGetMailboxes()
        {
          this.CheckInitialized();
          try
          {
            return _client.EwsGetMailboxes();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Returns the inner client's bool. The answer is not cached, so a caller checking support
        /// before a rescan gets a fresh inner call each time.
        /// </summary>
        public bool EwsScanSupported()
        {
          this.CheckInitialized();
          try
          {
            return _client.EwsScanSupported();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Passes Version, RequestString, AdditionalString, Source and AlternativeUser unchanged.
        /// Version is not range-checked, and AlternativeUser is passed on even when null or empty;
        /// the string reply comes back as received.
        /// </summary>
        public string ForwardUserRequest(int Version, string RequestString, string AdditionalString, string Source, string AlternativeUser)
        {
          this.CheckInitialized();
          try
          {
            return _client.ForwardUserRequest(Version, RequestString, AdditionalString, Source, AlternativeUser);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Marked Obsolete but still active: LocationKey and ItemKey go to the inner
        /// GetAttachmentList. GetAttachmentListEx takes the same two arguments, and no conversion
        /// between the two calls' results happens in this class.
        /// </summary>
        [Obsolete("Use GetAttachmentListEx instead (Bug#8093; 01/2012);\r\nBeware of different response format!\r\nIs still in use in VB frontend!")]
        public string GetAttachmentList(string LocationKey, string ItemKey)
        {
          this.CheckInitialized();
          try
          {
            return _client.GetAttachmentList(LocationKey, ItemKey);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Same arguments as GetAttachmentList, sent to the Ex call on the inner client. The
        /// returned string is passed through without parsing.
        /// </summary>
        public string GetAttachmentListEx(string LocationKey, string ItemKey)
        {
          this.CheckInitialized();
          try
          {
            return _client.GetAttachmentListEx(LocationKey, ItemKey);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Returns the attachment content as the byte array produced by the inner call, with no
        /// null or length check here. LocationKey, ItemKey and AttachmentId keep their declared
        /// order.
        /// </summary>
        public byte[] GetAttachmentDime(string LocationKey, string ItemKey, string AttachmentId)
        {
          this.CheckInitialized();
          try
          {
            return _client.GetAttachmentDime(LocationKey, ItemKey, AttachmentId);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Same three string arguments and byte-array result as GetAttachmentDime, but sent to the
        /// Mtom call instead. Any difference in transfer handling lies in the inner client, not in
        /// this method.
        /// </summary>
        public byte[] GetAttachmentMtom(string LocationKey, string ItemKey, string AttachmentId)
        {
          this.CheckInitialized();
          try
          {
            return _client.GetAttachmentMtom(LocationKey, ItemKey, AttachmentId);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Returns the status string as received. Nothing is cached, so two calls may return
        /// different text if the state changes between them.
        /// </summary>
        public string GetConfigStatus()
        {
          this.CheckInitialized();
          try
          {
            return _client.GetConfigStatus();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Takes no arguments. The configuration comes back as a single string with no parsing or
        /// size limit applied here; PutConfiguration forwards in the other direction.
        /// </summary>
        public string GetConfiguration()
        {
          this.CheckInitialized();
          try
          {
            return _client.GetConfiguration();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Returns the inner client's string. GetLastEwsScanStatusData is a separate inner call;
        /// this method neither feeds it nor derives anything from it.
        /// </summary>
        public string GetLastEwsScanStatus()
        {
          this.CheckInitialized();
          try
          {
            return _client.GetLastEwsScanStatus();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// A separate inner call from GetLastEwsScanStatus. The two results are not combined or
        /// compared here, and this one is returned unchanged.
        /// </summary>
        public string GetLastEwsScanStatusData()
        {
          this.CheckInitialized();
          try
          {
            return _client.GetLastEwsScanStatusData();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Returns the license string from the inner client unchanged. GetLicense and
        /// GetLicenseStatus each make their own call, and neither result is cached, so consecutive
        /// calls reflect the state at each moment.
        /// </summary>
        public string GetLicense()
        {
          this.CheckInitialized();
          try
          {
            return _client.GetLicense();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// The status counterpart of GetLicense: no arguments, and the string is returned without
        /// interpretation.
        /// </summary>
        public string GetLicenseStatus()
        {
          this.CheckInitialized();
          try
          {
            return _client.GetLicenseStatus();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Passes one LocationKey and returns the whole result as one string. No paging or
        /// truncation happens here; GetLocationContentEx adds a Selector.
        /// </summary>
        public string GetLocationContent(string LocationKey)
        {
          this.CheckInitialized();
          try
          {
            return _client.GetLocationContent(LocationKey);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Adds Selector to the location request. The selector string is passed on as given, and an
        /// empty one is not replaced with a default.
        /// </summary>
        public string GetLocationContentEx(string LocationKey, string Selector)
        {
          this.CheckInitialized();
          try
          {
            return _client.GetLocationContentEx(LocationKey, Selector);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Takes no arguments and returns the list as one string. Nothing is filtered by user here;
        /// GetLocationListForUser is the per-user call.
        /// </summary>
        public string GetLocationList()
        {
          this.CheckInitialized();
          try
          {
            return _client.GetLocationList();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Passes UserEmail through without format, case or null checks and returns the inner
        /// string unchanged.
        /// </summary>
        public string GetLocationListForUser(string UserEmail)
        {
          this.CheckInitialized();
          try
          {
            return _client.GetLocationListForUser(UserEmail);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Passes LocationKey, SummaryKey and RecipientEmail in that order. All three are strings,
        /// so position alone ties each value to its parameter.
        /// </summary>
        public string GetLocationSumData(string LocationKey, string SummaryKey, string RecipientEmail)
        {
          this.CheckInitialized();
          try
          {
            return _client.GetLocationSumData(LocationKey, SummaryKey, RecipientEmail);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Marked Obsolete but still forwarded with LocationKey and SummaryKey.
        /// GetQuarItemsDataCommit has the same two-string signature, so moving to it needs no
        /// argument changes.
        /// </summary>
        [Obsolete("2022-04 still active in code;can be replaced by GetQuarItemsDataCommit")]
        public string GetLocationSumDataCommit(string LocationKey, string SummaryKey)
        {
          this.CheckInitialized();
          try
          {
            return _client.GetLocationSumDataCommit(LocationKey, SummaryKey);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Takes no arguments and returns the inner client's string. GetProcessedBiggest and
        /// GetProcessedSlowest have the same no-argument, string-result shape, and each is its own
        /// inner call.
        /// </summary>
        public string GetProcessedLatest()
        {
          this.CheckInitialized();
          try
          {
            return _client.GetProcessedLatest();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Returns the inner string unchanged. No sorting, counting or limiting of the entries
        /// happens in this wrapper.
        /// </summary>
        public string GetProcessedBiggest()
        {
          this.CheckInitialized();
          try
          {
            return _client.GetProcessedBiggest();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Same shape as GetProcessedBiggest: a single inner call whose string is returned without
        /// inspection.
        /// </summary>
        public string GetProcessedSlowest()
        {
          this.CheckInitialized();
          try
          {
            return _client.GetProcessedSlowest();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Marked Obsolete but still working: referenceId is passed to the inner call as given, and
        /// the string result is returned.
        /// </summary>
        [Obsolete("unused;GetProcessed* methods already collect details")]
        public string GetProcessedDetails(string referenceId)
        {
          this.CheckInitialized();
          try
          {
            return _client.GetProcessedDetails(referenceId);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Passes the Hold flag and returns the inner bool. This class has no separate release
        /// method; both flag values go through this one call, and IsProcessedEmailsOnHold reads the
        /// state back.
        /// </summary>
        public bool HoldProcessedEmails(bool Hold)
        {
          this.CheckInitialized();
          try
          {
            return _client.HoldProcessedEmails(Hold);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Asks the inner client for the hold state on every call. This class caches nothing, so
        /// the answer reflects the state at the moment of the call, not the last
        /// HoldProcessedEmails argument.
        /// </summary>
        public bool IsProcessedEmailsOnHold()
        {
          this.CheckInitialized();
          try
          {
            return _client.IsProcessedEmailsOnHold();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// MaxSize is passed without checking, so zero or negative values reach the inner client as
        /// given. The returned string is not trimmed to MaxSize here.
        /// </summary>
        public string GetRecentDebugOutput(int MaxSize)
        {
          this.CheckInitialized();
          try
          {
            return _client.GetRecentDebugOutput(MaxSize);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Passes ReportName with the Starting and Ending times. The DateTimes are not checked for
        /// order or Kind here, so an Ending earlier than Starting is passed on unchanged.
        /// </summary>
        public string GetReportContent(string ReportName, DateTime Starting, DateTime Ending)
        {
          this.CheckInitialized();
          try
          {
            return _client.GetReportContent(ReportName, Starting, Ending);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Takes no arguments and returns the status string as received. GetServerStatusData is a
        /// separate inner call, and the two results are not combined here.
        /// </summary>
        public string GetServerStatus()
        {
          this.CheckInitialized();
          try
          {
            return _client.GetServerStatus();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// A separate inner call from GetServerStatus. Its string is returned as the inner client
        /// provides it, with no parsing.
        /// </summary>
        public string GetServerStatusData()
        {
          this.CheckInitialized();
          try
          {
            return _client.GetServerStatusData();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Returns the inner client's time-zone string unchanged. No DateTime parameter in this
        /// class is adjusted with it; any conversion is left to the caller.
        /// </summary>
        public string GetServerTimezone()
        {
          this.CheckInitialized();
          try
          {
            return _client.GetServerTimezone();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Marked Obsolete but still active: ConfigurationKey and LocationKey both go to the inner
        /// call of the same name, and no mapping onto the newer location calls happens here.
        /// </summary>
        [Obsolete("Use GetLocationContentEx instead (01/2014)")]
        public string GetQuarantineContent(string ConfigurationKey, string LocationKey)
        {
          this.CheckInitialized();
          try
          {
            return _client.GetQuarantineContent(ConfigurationKey, LocationKey);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Marked Obsolete; it takes no arguments and still forwards to the inner
        /// GetQuarantineList, returning the string as received.
        /// </summary>
        [Obsolete("Use GetLocationList instead (01/2014)")]
        public string GetQuarantineList()
        {
          this.CheckInitialized();
          try
          {
            return _client.GetQuarantineList();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Marked Obsolete but still forwarded. The Rebuild flag is passed as given, and the single
        /// string result is returned whole.
        /// </summary>
        [Obsolete("Collector uses GetQuarItemsData+GetQuarItemsDataCommit instead (01/2018)")]
        public string GetUserQuarantineData(bool Rebuild)
        {
          this.CheckInitialized();
          try
          {
            return _client.GetUserQuarantineData(Rebuild);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }

        /// <summary>
        /// Passes LocationKey, SummaryKey, Rebuild and MaxCount in that order. MaxCount is not
        /// range-checked, and whatever string comes back is returned whole.
        /// </summary>
        public string GetQuarItemsData(string LocationKey, string SummaryKey, bool Rebuild, int MaxCount)
        {
          this.CheckInitialized();
          try
          {
            return _client.GetQuarItemsData(LocationKey, SummaryKey, Rebuild, MaxCount);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }

        /// <summary>
        /// Takes the same LocationKey and SummaryKey as GetQuarItemsData but none of its flags.
        /// This class does not check that GetQuarItemsData was called first or that the keys match
        /// an earlier call; any such pairing is up to the caller.
        /// </summary>
        public string GetQuarItemsDataCommit(string LocationKey, string SummaryKey)
        {
          this.CheckInitialized();
          try
          {
            return _client.GetQuarItemsDataCommit(LocationKey, SummaryKey);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }

        /// <summary>
        /// Takes no arguments and returns the version string exactly as the inner client reports
        /// it, with no parsing into numbers.
        /// </summary>
        public string GetVersion()
        {
          this.CheckInitialized();
          try
          {
            return _client.GetVersion();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// IncValue is passed as any int, including zero or negative, and the inner bool result is
        /// returned as received.
        /// </summary>
        public bool IncrementAvapiScannerVersion(int IncValue)
        {
          this.CheckInitialized();
          try
          {
            return _client.IncrementAvapiScannerVersion(IncValue);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// FeatureName is passed as given, with no case folding or trimming here. The answer comes
        /// from the inner client on every call and is not cached.
        /// </summary>
        public bool IsFeatureLicensed(string FeatureName)
        {
          this.CheckInitialized();
          try
          {
            return _client.IsFeatureLicensed(FeatureName);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// A fresh inner call each time. The result does not depend on whether EnableGrabber or
        /// DisableGrabber was called through this instance.
        /// </summary>
        public bool IsGrabberEnabled()
        {
          this.CheckInitialized();
          try
          {
            return _client.IsGrabberEnabled();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Passes ConfigStatus unchanged and returns the inner bool. No status is stored or
        /// compared in this class.
        /// </summary>
        public bool NewConfigAvailable(string ConfigStatus)
        {
          this.CheckInitialized();
          try
          {
            return _client.NewConfigAvailable(ConfigStatus);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Passes one LocationKey and returns the inner bool. No confirmation step or key check
        /// happens before the call.
        /// </summary>
        public bool PurgeLocation(string LocationKey)
        {
          this.CheckInitialized();
          try
          {
            return _client.PurgeLocation(LocationKey);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Sends the whole Configuration string with the ForceSynchronization flag. The string is
        /// not validated or parsed before it goes to the inner client.
        /// </summary>
        public bool PutConfiguration(string Configuration, bool ForceSynchronization)
        {
          this.CheckInitialized();
          try
          {
            return _client.PutConfiguration(Configuration, ForceSynchronization);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Marked Obsolete but still active: the License and SpecialLicense arrays are passed as
        /// given, so null arrays are not replaced with empty ones here.
        /// </summary>
        [Obsolete("unknown;use PutLicense2 or PutLicenseThrows")]
        public bool PutLicense(byte[] License, byte[] SpecialLicense, bool ForceSynchronization)
        {
          this.CheckInitialized();
          try
          {
            return _client.PutLicense(License, SpecialLicense, ForceSynchronization);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Adds AdditionalLicense to PutLicense's arguments. All three arrays and
        /// ForceSynchronization are passed in order, and the bool result is returned as received.
        /// </summary>
        public bool PutLicense2(byte[] License, byte[] SpecialLicense, byte[] AdditionalLicense, bool ForceSynchronization)
        {
          this.CheckInitialized();
          try
          {
            return _client.PutLicense2(License, SpecialLicense, AdditionalLicense, ForceSynchronization);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Same four arguments as PutLicense2, but calls the inner PutLicenseThrows. Any
        /// FaultException it raises goes through the same translation: only an "unauthorized"
        /// message becomes UnauthorizedException, and other faults reach the caller as thrown.
        /// </summary>
        public bool PutLicenseThrows(byte[] License, byte[] SpecialLicense, byte[] AdditionalLicense, bool ForceSynchronization)
        {
          this.CheckInitialized();
          try
          {
            return _client.PutLicenseThrows(License, SpecialLicense, AdditionalLicense, ForceSynchronization);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Passes the DirectoryInfo string, the LDIFContent bytes and ForceSynchronization. The
        /// content is not decoded, checked for size or tested for null here.
        /// </summary>
        public bool PutLDIF(string DirectoryInfo, byte[] LDIFContent, bool ForceSynchronization)
        {
          this.CheckInitialized();
          try
          {
            return _client.PutLDIF(DirectoryInfo, LDIFContent, ForceSynchronization);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Marked Obsolete but still forwarded: pwdMgrIdentifier, domain and password go to the
        /// inner call unchanged, with no split into the create and update calls happening here.
        /// </summary>
        [Obsolete("18.0; Use PwdMgmt_CreateEntryByDom and PwdMgmt_UpdateEntryByDom  03/2019")]
        public bool PwdMgmtAddEntryByDom(string pwdMgrIdentifier, string domain, string password)
        {
          this.CheckInitialized();
          try
          {
            return _client.PwdMgmtAddEntryByDom(pwdMgrIdentifier, domain, password);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Passes pwdMgrIdentifier, domain and password in order and returns the inner bool. The
        /// password travels as an ordinary string argument, and this method does not transform it.
        /// </summary>
        public bool PwdMgmtCreateEntryByDom(string pwdMgrIdentifier, string domain, string password)
        {
          this.CheckInitialized();
          try
          {
            return _client.PwdMgmtCreateEntryByDom(pwdMgrIdentifier, domain, password);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Unlike PwdMgmtCreateEntryByDom, this starts with pwdIdentifier, followed by
        /// pwdMgrIdentifier, domain and password. The first two are both identifier strings, so
        /// their order must match the declaration.
        /// </summary>
        public bool PwdMgmtUpdateEntryByDom(string pwdIdentifier, string pwdMgrIdentifier, string domain, string password)
        {
          this.CheckInitialized();
          try
          {
            return _client.PwdMgmtUpdateEntryByDom(pwdIdentifier, pwdMgrIdentifier, domain, password);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Marked Obsolete but still active: pwdMgrIdentifier, recipient and password are passed as
        /// given, and the bool result is returned.
        /// </summary>
        [Obsolete("17.0; Use PwdMgmt_AddEntryByRecSMS instead (01/2018)")]
        public bool PwdMgmtAddEntryByRec(string pwdMgrIdentifier, string recipient, string password)
        {
          this.CheckInitialized();
          try
          {
            return _client.PwdMgmtAddEntryByRec(pwdMgrIdentifier, recipient, password);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Marked Obsolete; it still forwards pwdMgrIdentifier, recipient, password and
        /// smsRecipient to the inner method of the same name.
        /// </summary>
        [Obsolete("18.0; Use PwdMgmt_UpdateEntryByRecSMS and PwdMgmt_UpdateEntryByRecSMS instead (03/2019)")]
        public bool PwdMgmtAddEntryByRecSMS(string pwdMgrIdentifier, string recipient, string password, string smsRecipient)
        {
          this.CheckInitialized();
          try
          {
            return _client.PwdMgmtAddEntryByRecSMS(pwdMgrIdentifier, recipient, password, smsRecipient);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Passes pwdMgrIdentifier, recipient, password and smsRecipient. All four are strings, so
        /// position alone decides which value is which.
        /// </summary>
        public bool PwdMgmtCreateEntryByRecSMS(string pwdMgrIdentifier, string recipient, string password, string smsRecipient)
        {
          this.CheckInitialized();
          try
          {
            return _client.PwdMgmtCreateEntryByRecSMS(pwdMgrIdentifier, recipient, password, smsRecipient);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// The update form of PwdMgmtCreateEntryByRecSMS, with pwdIdentifier added in front. All
        /// five strings are passed in declared order and none is checked here.
        /// </summary>
        public bool PwdMgmtUpdateEntryByRecSMS(string pwdIdentifier, string pwdMgrIdentifier, string recipient, string password, string smsRecipient)
        {
          this.CheckInitialized();
          try
          {
            return _client.PwdMgmtUpdateEntryByRecSMS(pwdIdentifier, pwdMgrIdentifier, recipient, password, smsRecipient);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Marked Obsolete but still forwarded: pwdMgrIdentifier, sender, recipient and password go
        /// to the inner call in that order.
        /// </summary>
        [Obsolete("17.0; Use PwdMgmt_AddEntryBySndRecSMS instead (01/2018)")]
        public bool PwdMgmtAddEntryBySndAndRec(string pwdMgrIdentifier, string sender, string recipient, string password)
        {
          this.CheckInitialized();
          try
          {
            return _client.PwdMgmtAddEntryBySndAndRec(pwdMgrIdentifier, sender, recipient, password);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Marked Obsolete; it still passes pwdMgrIdentifier, sender, recipient, password and
        /// smsRecipient to the inner method of the same name.
        /// </summary>
        [Obsolete("18.0; Use PwdMgmt_CreateEntryBySndRecSMS and PwdMgmt_UpdateEntryBySndRecSMS instead (03/2019)")]
        public bool PwdMgmtAddEntryBySndRecSMS(string pwdMgrIdentifier, string sender, string recipient, string password, string smsRecipient)
        {
          this.CheckInitialized();
          try
          {
            return _client.PwdMgmtAddEntryBySndRecSMS(pwdMgrIdentifier, sender, recipient, password, smsRecipient);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Five string arguments with sender before recipient, passed in order. Because sender and
        /// recipient share a type, swapping them would compile without complaint.
        /// </summary>
        public bool PwdMgmtCreateEntryBySndRecSMS(string pwdMgrIdentifier, string sender, string recipient, string password, string smsRecipient)
        {
          this.CheckInitialized();
          try
          {
            return _client.PwdMgmtCreateEntryBySndRecSMS(pwdMgrIdentifier, sender, recipient, password, smsRecipient);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// The update counterpart of PwdMgmtCreateEntryBySndRecSMS, led by pwdIdentifier. Six
        /// strings are passed in declared order, and the bool result is returned unchanged.
        /// </summary>
        public bool PwdMgmtUpdateEntryBySndRecSMS(string pwdIdentifier, string pwdMgrIdentifier, string sender, string recipient, string password, string smsRecipient)
        {
          this.CheckInitialized();
          try
          {
            return _client.PwdMgmtUpdateEntryBySndRecSMS(pwdIdentifier, pwdMgrIdentifier, sender, recipient, password, smsRecipient);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Passes pwdMgrIdentifier, selector and purge. The selector string is not interpreted
        /// here, and purge goes on as given.
        /// </summary>
        public bool PwdMgmtDeleteEntries(string pwdMgrIdentifier, string selector, bool purge)
        {
          this.CheckInitialized();
          try
          {
            return _client.PwdMgmtDeleteEntries(pwdMgrIdentifier, selector, purge);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Like PwdMgmtDeleteEntries, but takes entryIds in place of a selector; that string is
        /// passed as one value, and its separators are not interpreted here.
        /// </summary>
        public bool PwdMgmtDeleteEntriesByIds(string pwdMgrIdentifier, string entryIds, bool purge)
        {
          this.CheckInitialized();
          try
          {
            return _client.PwdMgmtDeleteEntriesByIds(pwdMgrIdentifier, entryIds, purge);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Passes the selector and returns the entries as one string. Nothing in this class filters
        /// the result by manager; PwdMgmtGetEntriesByMgr adds that argument.
        /// </summary>
        public string PwdMgmtGetEntries(string selector)
        {
          this.CheckInitialized();
          try
          {
            return _client.PwdMgmtGetEntries(selector);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Adds pwdMgrIdentifier in front of selector. Both strings are passed in order, and the
        /// result is returned unparsed.
        /// </summary>
        public string PwdMgmtGetEntriesByMgr(string pwdMgrIdentifier, string selector)
        {
          this.CheckInitialized();
          try
          {
            return _client.PwdMgmtGetEntriesByMgr(pwdMgrIdentifier, selector);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Returns the inner client's string for the given manager and entry identifiers. The value
        /// is handed to the caller as received and is not stored in this class.
        /// </summary>
        public string PwdMgmtGetPasswordByIdentifier(string pwdMgrIdentifier, string pwdIdentifier)
        {
          this.CheckInitialized();
          try
          {
            return _client.PwdMgmtGetPasswordByIdentifier(pwdMgrIdentifier, pwdIdentifier);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Passes pwdMgrIdentifier, pwdIdentifier and recipient and returns the inner bool. Whether
        /// anything is sent is reported only by that bool or by an exception.
        /// </summary>
        public bool PwdMgmtSendPasswordByIdentifier(string pwdMgrIdentifier, string pwdIdentifier, string recipient)
        {
          this.CheckInitialized();
          try
          {
            return _client.PwdMgmtSendPasswordByIdentifier(pwdMgrIdentifier, pwdIdentifier, recipient);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Takes no arguments and returns the manager list as one string, without parsing.
        /// </summary>
        public string PwdMgmtGetManagers()
        {
          this.CheckInitialized();
          try
          {
            return _client.PwdMgmtGetManagers();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Returns the item as the byte array from the inner call, with no null or length check.
        /// The two string keys are passed in declared order.
        /// </summary>
        public byte[] ReadItem(string LocationKey, string ItemKey)
        {
          this.CheckInitialized();
          try
          {
            return _client.ReadItem(LocationKey, ItemKey);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Same two keys and byte-array result as ReadItem, sent to the inner ReadItemMtom; this
        /// class treats the result no differently.
        /// </summary>
        public byte[] ReadItemMtom(string LocationKey, string ItemKey)
        {
          this.CheckInitialized();
          try
          {
            return _client.ReadItemMtom(LocationKey, ItemKey);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Takes no arguments and returns the inner bool. This method does not wait for or report
        /// any later progress beyond that result.
        /// </summary>
        public bool RebuildUserQuarantine()
        {
          this.CheckInitialized();
          try
          {
            return _client.RebuildUserQuarantine();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// The relay form of BlockMultipleItems: ServerName comes first, then LocationKey, ItemKeys
        /// and Comment. ServerName is passed as given, with no lookup or check here.
        /// </summary>
        public bool RelayBlockMultipleItems(string ServerName, string LocationKey, string ItemKeys, string Comment)
        {
          this.CheckInitialized();
          try
          {
            return _client.RelayBlockMultipleItems(ServerName, LocationKey, ItemKeys, Comment);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Passes ServerName, LocationKey and ItemKeys in order; apart from the leading ServerName,
        /// it has the same shape as DeleteMultipleItems.
        /// </summary>
        public bool RelayDeleteMultipleItems(string ServerName, string LocationKey, string ItemKeys)
        {
          this.CheckInitialized();
          try
          {
            return _client.RelayDeleteMultipleItems(ServerName, LocationKey, ItemKeys);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// ServerName followed by GetAttachmentListEx's two keys. The string result is returned
        /// without parsing.
        /// </summary>
        public string RelayGetAttachmentListEx(string ServerName, string LocationKey, string ItemKey)
        {
          this.CheckInitialized();
          try
          {
            return _client.RelayGetAttachmentListEx(ServerName, LocationKey, ItemKey);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// ServerName plus the three GetAttachmentDime arguments. The byte array from the inner
        /// call is returned directly, with no null check.
        /// </summary>
        public byte[] RelayGetAttachmentDime(string ServerName, string LocationKey, string ItemKey, string AttachmentId)
        {
          this.CheckInitialized();
          try
          {
            return _client.RelayGetAttachmentDime(ServerName, LocationKey, ItemKey, AttachmentId);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Mirrors RelayGetAttachmentDime but calls the inner Mtom variant. The four string
        /// arguments keep their declared order.
        /// </summary>
        public byte[] RelayGetAttachmentMtom(string ServerName, string LocationKey, string ItemKey, string AttachmentId)
        {
          this.CheckInitialized();
          try
          {
            return _client.RelayGetAttachmentMtom(ServerName, LocationKey, ItemKey, AttachmentId);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// ServerName followed by ResendMultipleItems' six arguments. InjectTo is an int passed
        /// without range checking, and Move and ExtendSubject go through as given.
        /// </summary>
        public bool RelayResendMultipleItems(string ServerName, string LocationKey, string ItemKeys, int InjectTo, string Recipients, bool Move, bool ExtendSubject)
        {
          this.CheckInitialized();
          try
          {
            return _client.RelayResendMultipleItems(ServerName, LocationKey, ItemKeys, InjectTo, Recipients, Move, ExtendSubject);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Passes ServerName, LocationKey and ItemKey and returns the item view string as received
        /// from the inner client.
        /// </summary>
        public string RelayViewItem(string ServerName, string LocationKey, string ItemKey)
        {
          this.CheckInitialized();
          try
          {
            return _client.RelayViewItem(ServerName, LocationKey, ItemKey);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// ServerName, ListType and UserID are passed in order. ListType is not checked against any
        /// set of values here.
        /// </summary>
        public string RelayUBWGetListForUser(string ServerName, int ListType, string UserID)
        {
          this.CheckInitialized();
          try
          {
            return _client.RelayUBWGetListForUser(ServerName, ListType, UserID);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Relay form of UBWAddToListOfUser with ServerName in front. Addresses is one string, and
        /// any separator inside it is not interpreted here.
        /// </summary>
        public bool RelayUBWAddToListOfUser(string ServerName, int ListType, string UserID, string Addresses)
        {
          this.CheckInitialized();
          try
          {
            return _client.RelayUBWAddToListOfUser(ServerName, ListType, UserID, Addresses);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Mirror of RelayUBWAddToListOfUser: the same four arguments are sent to the inner remove
        /// call, and the bool result is returned.
        /// </summary>
        public bool RelayUBWRemoveFromListOfUser(string ServerName, int ListType, string UserID, string Addresses)
        {
          this.CheckInitialized();
          try
          {
            return _client.RelayUBWRemoveFromListOfUser(ServerName, ListType, UserID, Addresses);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Passes LocationKey, ItemKeys, ForceInbox and Move in order. The two flags are
        /// independent booleans, and this method applies no rule about combining them.
        /// </summary>
        public bool ReleaseToMailbox(string LocationKey, string ItemKeys, bool ForceInbox, bool Move)
        {
          this.CheckInitialized();
          try
          {
            return _client.ReleaseToMailbox(LocationKey, ItemKeys, ForceInbox, Move);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Passes LocationKey, ItemKeys, InjectTo, Recipients, Move and ExtendSubject. InjectTo is
        /// an unchecked int, and an empty Recipients string is passed on, not replaced.
        /// </summary>
        public bool ResendMultipleItems(string LocationKey, string ItemKeys, int InjectTo, string Recipients, bool Move, bool ExtendSubject)
        {
          this.CheckInitialized();
          try
          {
            return _client.ResendMultipleItems(LocationKey, ItemKeys, InjectTo, Recipients, Move, ExtendSubject);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// The single-item counterpart of ResendMultipleItems, taking ItemKey instead of ItemKeys.
        /// The other five arguments are passed unchanged.
        /// </summary>
        public bool ResendItemSync(string LocationKey, string ItemKey, int InjectTo, string Recipients, bool Move, bool ExtendSubject)
        {
          this.CheckInitialized();
          try
          {
            return _client.ResendItemSync(LocationKey, ItemKey, InjectTo, Recipients, Move, ExtendSubject);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Marked Obsolete but still active: ConfigurationKeyW, LocationKeyW, MailKeys, InjectTo,
        /// Recipients and Move go to the inner method of the same name, with no ExtendSubject
        /// argument.
        /// </summary>
        [Obsolete("Use ResendMultipleItems instead (05/2008)")]
        public bool ResendMultipleMails(string ConfigurationKeyW, string LocationKeyW, string MailKeys, int InjectTo, string Recipients, bool Move)
        {
          this.CheckInitialized();
          try
          {
            return _client.ResendMultipleMails(ConfigurationKeyW, LocationKeyW, MailKeys, InjectTo, Recipients, Move);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Takes no arguments and returns the inner bool. This class holds no log-level values, so
        /// nothing local needs resetting alongside the call.
        /// </summary>
        public bool ResetDebugLogLevels()
        {
          this.CheckInitialized();
          try
          {
            return _client.ResetDebugLogLevels();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Marked Obsolete but still forwarded: ConfigurationKey, LocationKey and MailKey go in,
        /// and a byte array comes back unchecked.
        /// </summary>
        [Obsolete("Use ReadItem instead (07/2017)")]
        public byte[] SaveMail(string ConfigurationKey, string LocationKey, string MailKey)
        {
          this.CheckInitialized();
          try
          {
            return _client.SaveMail(ConfigurationKey, LocationKey, MailKey);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Passes NotificationId, NotificationRecipient and NameValuePairsCSV. The CSV string is
        /// not split or validated here.
        /// </summary>
        public bool SendAdminNotification(int NotificationId, string NotificationRecipient, string NameValuePairsCSV)
        {
          this.CheckInitialized();
          try
          {
            return _client.SendAdminNotification(NotificationId, NotificationRecipient, NameValuePairsCSV);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Passes one LocationKey and returns the inner bool. Nothing here reports how many
        /// summaries were sent.
        /// </summary>
        public bool SendLocationSummaries(string LocationKey)
        {
          this.CheckInitialized();
          try
          {
            return _client.SendLocationSummaries(LocationKey);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Passes five arguments, the last being the OptinalMailData byte array. OptionalSender and
        /// OptinalMailData are passed even when null; this method supplies no defaults.
        /// </summary>
        public bool SendNonDeliveryReport(int NotificationId, string NotificationRecipient, string NameValuePairsCSV, string OptionalSender, byte[] OptinalMailData)
        {
          this.CheckInitialized();
          try
          {
            return _client.SendNonDeliveryReport(NotificationId, NotificationRecipient, NameValuePairsCSV, OptionalSender, OptinalMailData);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Domain and Level are both ints passed without range checks. GetDebugLogLevel reads the
        /// value back through the inner client.
        /// </summary>
        public bool SetDebugLogLevel(int Domain, int Level)
        {
          this.CheckInitialized();
          try
          {
            return _client.SetDebugLogLevel(Domain, Level);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Passes State and returns the inner bool. GetDebugLogState reads back through the inner
        /// client rather than from anything kept here.
        /// </summary>
        public bool SetDebugLogState(bool State)
        {
          this.CheckInitialized();
          try
          {
            return _client.SetDebugLogState(State);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Like GetDebugLogLevel, the inner result goes through Convert.ToInt32 before it is
        /// returned. A value that does not fit in Int32 raises an exception that escapes the catch
        /// clauses untranslated. LocationKey, ItemKeys and NewLabel are passed in order.
        /// </summary>
        public int SetLabels(string LocationKey, string ItemKeys, string NewLabel)
        {
          this.CheckInitialized();
          try
          {
            return Convert.ToInt32(_client.SetLabels(LocationKey, ItemKeys, NewLabel));
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Takes no arguments and returns the inner bool. The call does not wait for any collection
        /// result beyond that value.
        /// </summary>
        public bool StartSupportCollector()
        {
          this.CheckInitialized();
          try
          {
            return _client.StartSupportCollector();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Passes one LocationKey and returns the inner bool, with no key validation first.
        /// </summary>
        public bool TeachLocation(string LocationKey)
        {
          this.CheckInitialized();
          try
          {
            return _client.TeachLocation(LocationKey);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Passes the Data string and the UpdateType int. UpdateType is not checked against any
        /// list of values here.
        /// </summary>
        public bool TenantProvisionedUpdate(string Data, int UpdateType)
        {
          this.CheckInitialized();
          try
          {
            return _client.TenantProvisionedUpdate(Data, UpdateType);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Takes no arguments and returns the test outcome as a string from the inner client,
        /// unparsed.
        /// </summary>
        public string TestArchive()
        {
          this.CheckInitialized();
          try
          {
            return _client.TestArchive();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// EngineID is passed as any int. The returned string is not interpreted here;
        /// UpdateEnginesData takes the same kind of argument.
        /// </summary>
        public string TestCurrentEnginesData(int EngineID)
        {
          this.CheckInitialized();
          try
          {
            return _client.TestCurrentEnginesData(EngineID);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Takes no arguments and returns the inner client's string as the whole result.
        /// </summary>
        public string TestCurrentScanners()
        {
          this.CheckInitialized();
          try
          {
            return _client.TestCurrentScanners();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Marked Obsolete; it still forwards to the inner TestDCC and returns its string
        /// unchanged.
        /// </summary>
        [Obsolete("14.0;DCC is no longer supported")]
        public string TestDCC()
        {
          this.CheckInitialized();
          try
          {
            return _client.TestDCC();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Takes no arguments and returns the inner string. Whether the test passed is shown only
        /// in that text or by an exception.
        /// </summary>
        public string TestTnef2Mime()
        {
          this.CheckInitialized();
          try
          {
            return _client.TestTnef2Mime();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Passes Sender, Recipients, Subject, TextBody and HtmlBody in order. All are strings, and
        /// either body may be empty or null; nothing is rendered or checked here.
        /// </summary>
        public string TrailerPreview(String Sender, String Recipients, String Subject, String TextBody, String HtmlBody)
        {
          this.CheckInitialized();
          try
          {
            return _client.TrailerPreview(Sender, Recipients, Subject, TextBody, HtmlBody);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Returns a string rather than a bool, so the reload outcome reaches the caller only as
        /// whatever text the inner client produces.
        /// </summary>
        public string TryReloadLicense()
        {
          this.CheckInitialized();
          try
          {
            return _client.TryReloadLicense();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Passes LocationKey and ItemKey and returns the item view as a string. ReadItem is the
        /// call that returns raw bytes instead.
        /// </summary>
        public string ViewItem(string LocationKey, string ItemKey)
        {
          this.CheckInitialized();
          try
          {
            return _client.ViewItem(LocationKey, ItemKey);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Marked Obsolete but still active: ConfigurationKey, LocationKey and MailKey are passed
        /// to the inner method of the same name.
        /// </summary>
        [Obsolete("Use ViewItem instead (01/2009)")]
        public string ViewMail(string ConfigurationKey, string LocationKey, string MailKey)
        {
          this.CheckInitialized();
          try
          {
            return _client.ViewMail(ConfigurationKey, LocationKey, MailKey);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Takes no arguments and returns the inner string. This call does not wait for or poll any
        /// further result.
        /// </summary>
        public string UpdateEngines()
        {
          this.CheckInitialized();
          try
          {
            return _client.UpdateEngines();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// EngineID is passed unchanged. The string result comes back without parsing.
        /// </summary>
        public string UpdateEnginesData(int EngineID)
        {
          this.CheckInitialized();
          try
          {
            return _client.UpdateEnginesData(EngineID);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Takes no arguments and returns the user list as one string.
        /// </summary>
        public string UBWGetUsersInDatabase()
        {
          this.CheckInitialized();
          try
          {
            return _client.UBWGetUsersInDatabase();
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// ListType and UserID are passed in order. ListType is not range-checked, and the list
        /// comes back as one string.
        /// </summary>
        public string UBWGetListForUser(int ListType, string UserID)
        {
          this.CheckInitialized();
          try
          {
            return _client.UBWGetListForUser(ListType, UserID);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }

        /// <summary>
        /// Same two arguments as UBWGetListForUser but calls the inner Ex variant. Its string is
        /// returned as received.
        /// </summary>
        public string UBWGetListForUserEx(int ListType, string UserID)
        {
          this.CheckInitialized();
          try
          {
            return _client.UBWGetListForUserEx(ListType, UserID);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }

        /// <summary>
        /// Passes ListType, UserID and Addresses. Addresses is one string, and its content is not
        /// split or checked here.
        /// </summary>
        public bool UBWAddToListOfUser(int ListType, string UserID, string Addresses)
        {
          this.CheckInitialized();
          try
          {
            return _client.UBWAddToListOfUser(ListType, UserID, Addresses);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
        /// <summary>
        /// Counterpart of UBWAddToListOfUser with the same three arguments. Removing an address
        /// that is not present is not detected here; only the inner bool reports the outcome.
        /// </summary>
        public bool UBWRemoveFromListOfUser(int ListType, string UserID, string Addresses)
        {
          this.CheckInitialized();
          try
          {
            return _client.UBWRemoveFromListOfUser(ListType, UserID, Addresses);
          }
          catch (System.ServiceModel.EndpointNotFoundException excpt)
          {
            throw new NoEndPointFoundException(excpt.Message);
          }
          catch (System.ServiceModel.FaultException excpt)
          {
            if (excpt.Message.Equals("unauthorized", StringComparison.OrdinalIgnoreCase))
            {
              throw new UnauthorizedException(excpt.Message);
            }
            else
            {
              throw;
            }
          }
        }
		#endregion
	}
}

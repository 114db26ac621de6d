using System;
using System.Diagnostics;

namespace MelvoRa.Cymerel.Logging
{
    public class EventLogger
    {
        /// <summary>
        /// The values are spaced by two and compared numerically, so their order decides filtering.
        /// </summary>
        public enum ELogLevel
        {
            llsAllways = 0,
            llLow = 2,
            llMed = 4,
            llHigh = 6,
            llsNever = 8
        }
        
        //Fields
        private const Int64 EtidInfo = 0x40000000;
        private const Int64 EtidError = 0xC0000000;
        private const Int64 EtidWarning = 0x80000000;
        private const Int64 EtidSuccess = 0x00000000;
        
        /// <summary>
        /// This level is static, so SetLogLevel changes filtering for every EventLogger in the
        /// process.
        /// </summary>
        private static ELogLevel _logLevel = ELogLevel.llHigh;
        private readonly EventLog _eventLog;
        
        // Constructor
        /// <summary>
		///     <para>
		///      Initializes a new, unconfigured instance of 
		///      <seealso cref='MelvoRa.Cymerel.Logging.EventLogger'/>.
		///     </para>
		/// </summary>
        /// <param name="source">
		///    <para>
		///     Source, how the written messages may be identified later.
		///    </para>
		/// </param>
		/// <remarks>
		///    <para>
		///     Pay attention that the used account got privilegs to use the windows
		///     eventlog.
		///    </para>
		/// </remarks>
        public EventLogger(string source)
        {
            // The log name is looked up from the registered source on the local machine; an
            // unregistered source is not created here and leaves the instance unconfigured.
            if (EventLog.SourceExists(source)) {
                var logType = EventLog.LogNameFromSourceName(source, ".");
                _eventLog = new EventLog(logType, ".", source);
            }
		}
        
        // Methods
        /// <summary>
        /// Sets the current logging level of an application
        /// </summary>
        /// <param name="loglevel">requested log level</param>
        /// <param name="defaultLogLevel">
        ///     in case of an invalid <paramref name="loglevel"/> this is the fallback level
        /// </param>
        public static void SetLogLevel(int loglevel, 
                                     ELogLevel defaultLogLevel)
		{
			// Only the five defined values are accepted; any other number, such as 3, falls back
			// to the given default.
			switch (loglevel)
            {
                case (int)ELogLevel.llsAllways:
			    case (int)ELogLevel.llLow:
			    case (int)ELogLevel.llMed:
			    case (int)ELogLevel.llHigh:
			    case (int)ELogLevel.llsNever:
                    _logLevel = (ELogLevel)loglevel;
                    break;
                default:
                    _logLevel = defaultLogLevel;
                    break;
            }			
		}
        /// <summary>
        /// Checks if the message should be passed to system log
        /// </summary>
        /// <param name="loglevel">loglevel to check</param>
        /// <returns>
        ///     <c>True</c> if messahe should be written to log.<br/>
        ///     <c>False</c> if the message has to be discarded.
        /// </returns>
        public bool DoLogMessage(ELogLevel loglevel)
		{
			// A message passes when its level is at or above the shared level, so llsAllways as
			// the setting lets everything through and llsNever as the setting passes only llsNever
			// messages.
			return (_logLevel <= loglevel);		
		}

        /// <summary>
        /// Write message to event log
        /// </summary>
        /// <param name="eventId">event id of the message</param>
        /// <param name="severity">
        ///     <para>
        ///      The message severity.
        ///      <list>
        ///       <listheader>
        ///        <term>EventLogEntryType</term>
        ///        <description>Descriptoion</description>
        ///       </listheader>
        ///       <item>
        ///        <term>Error</term>
        ///        <description>An error event. This indicates a significant problem that the user should know about.</description>
        ///       </item>
        ///       <item>
        ///        <term>FailureAudit</term>
        ///        <description>A failure audit event. An audit failure occurs for a failed security attempt.</description>
        ///       </item>
        ///       <item>
        ///        <term>Information</term>
        ///        <description>An informational event. This indicates a significant, successful operation.</description>
        ///       </item>
        ///       <item>
        ///        <term>SuccessAudit</term>
        ///        <description>A success audit event. This indicates a successful security attempt.</description> 
        ///       </item>
        ///       <item>
        ///        <term>Warning</term>
        ///        <description>A warning event. This indicates a problem that is not immediately significant, but that indicates a possible future problem.</description>
        ///       </item>
        ///      </list>
        ///     </para>
        /// </param>
        /// <param name="categoryId">category id of message</param>
        /// <param name="values">
        ///     values(up to three strings) from the content to be written
        /// </param>
		public void WriteToLog(Int64 eventId,
                               EventLogEntryType severity,
                               int categoryId,
                               params object[] values)
		{
			// When the source was not registered at construction the logger has no event log, and
			// every write is skipped with only a trace message.
			if (_eventLog == null) {
                Trace.Write("!!!Unintialized m_EventLog - skipping");
                return;
            }

            Int64 id;

            switch (severity)
			{
                // The severity prefix is OR-ed onto the caller's id, so bits the caller already
                // sets in the top two positions are kept and can change the shown severity.
                case EventLogEntryType.Error: id = EtidError | eventId; break;
                case EventLogEntryType.Warning: id = EtidWarning | eventId; break;
                case EventLogEntryType.Information: id = EtidInfo | eventId; break;
                case EventLogEntryType.SuccessAudit: id = EtidSuccess | eventId; break;
                // FailureAudit and any other entry type are rejected with an exception rather than
                // written with a guessed prefix.
                default:
                    throw new ArgumentException("Unsupported EventLogEntryType: " + severity);
            }

            // EventInstance takes the combined 64-bit id, so the top two bits carry the severity;
            // for eventId 5 with Error the instance id is 0xC0000005.
            var entry = new EventInstance(id, categoryId, severity);
		    _eventLog.WriteEvent(entry, values);
		}
    }
}

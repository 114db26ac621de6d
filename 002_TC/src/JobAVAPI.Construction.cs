/*
 * Builds JobAVAPI instances and exposes its schema: the copy constructor backs CloneRFL and the
 * typed Clone, CreateRFL is the factory InitSchema hands to the schema, and the static accessors
 * run InitSchema first.
 */
using MelvoRa.Cymerel.Timer;
using MelvoRa.Gemini;
using TC;

namespace TC
{
	partial class JobAVAPI
	{
		public JobAVAPI()
		{
		}

		/// <summary>
		/// Passes other to the base constructor, then copies the five value fields.
		/// </summary>
		public JobAVAPI(JobAVAPI other)
			: base(other)
		{
			m_timRescanStartTimes = other.m_timRescanStartTimes;
			m_blnSMTPInjectEnabled = other.m_blnSMTPInjectEnabled;
			m_lngSMTPPort = other.m_lngSMTPPort;
			m_wstrSMTPServer = other.m_wstrSMTPServer;
			m_blnUseScheduledMode = other.m_blnUseScheduledMode;
		}

		new public static SellenorRFLSchema ClassSchema{
			get { return GetRFLClassSchema(false); }
		}

		new public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		public override SellenorRFLSchema Schema { get { return _schema; } }

		public new JobAVAPI Clone() { return (JobAVAPI)this.CloneRFL(); }

		public override SellenorReflection CloneRFL()
		{
			return new JobAVAPI(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new JobAVAPI();
		}
	} /* partial class */
} /* namespace */

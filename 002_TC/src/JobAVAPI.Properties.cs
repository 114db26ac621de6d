/*
 * Exposes JobAVAPI's deprecated persisted members. Value and reference setters report each change
 * through SetChanged with the matching MemberSchema element before writing the private field, and
 * references are kept as object IDs that are resolved in DBContext on read. The
 * EWSScanConfiguration and StoreConfigurations links have no field here; they are read and
 * maintained through the related objects' AVAPIJob member.
 */
using System;
using MelvoRa.Cymerel.Timer;
using MelvoRa.Gemini;
using TC;

namespace TC
{
	partial class JobAVAPI
	{
		[Obsolete("Version 17.0; use EWSScanConfiguration.RescanStartTimes instead")]
		public SellenorTimer RescanStartTimes {
			get { return m_timRescanStartTimes; }
			set {
				// SetChanged receives the old field value before it is overwritten, and every
				// setter below keeps this order.
				this.SetChanged(MemberSchema.RescanStartTimes, m_timRescanStartTimes, value);
				m_timRescanStartTimes = value;
			}
		}

		[Obsolete("Version 17.0; use ToolServer.UseInjectServer instead")]
		public bool SMTPInjectEnabled {
			get { return m_blnSMTPInjectEnabled; }
			set {
				this.SetChanged(MemberSchema.SMTPInjectEnabled, m_blnSMTPInjectEnabled, value);
				m_blnSMTPInjectEnabled = value;
			}
		}

		[Obsolete("Version 17.0; use ToolServer.InjectPort instead")]
		public long SMTPPort {
			get { return m_lngSMTPPort; }
			set {
				this.SetChanged(MemberSchema.SMTPPort, m_lngSMTPPort, value);
				m_lngSMTPPort = value;
			}
		}

		[Obsolete("Version 17.0; use ToolServer.InjectServer instead")]
		public string SMTPServer {
			get { return m_wstrSMTPServer; }
			set {
				this.SetChanged(MemberSchema.SMTPServer, m_wstrSMTPServer, value);
				m_wstrSMTPServer = value;
			}
		}

		[Obsolete("Version 17.0; use EWSScanConfiguration.UseScheduledMode instead")]
		public bool UseScheduledMode {
			get { return m_blnUseScheduledMode; }
			set {
				this.SetChanged(MemberSchema.UseScheduledMode, m_blnUseScheduledMode, value);
				m_blnUseScheduledMode = value;
			}
		}

		[Obsolete("Version 12.0; replaced with JobWDVirus.ASDenied")]
		public ActionSequence ASAvapiError {
			// Only an object ID is stored; the getter resolves it in DBContext on each read, and
			// the setter stores Contexts.GetObjectID of the value.
			get { return Contexts.GetInstance<ActionSequence>(this.DBContext, m_refASAvapiError); }
			set {
				long lngValueOID = Contexts.GetObjectID(value);
				this.SetChanged(MemberSchema.ASAvapiError, m_refASAvapiError, lngValueOID);
				m_refASAvapiError = lngValueOID;
			}
		}

		[Obsolete("Version 12.0; replaced with JobWDVirus.ASDenied")]
		public long ASAvapiError_RefID {
			get { return m_refASAvapiError; }
			set {
				this.SetChanged(MemberSchema.ASAvapiError, m_refASAvapiError, value);
				m_refASAvapiError = value;
			}
		}

        [Obsolete("Version 17.0; connection to EWSScanConfiguration is done via EWSScanConfiguration.Chain")]
		public EWSScanConfiguration EWSScanConfiguration {
			// The getter searches for the EWSScanConfiguration whose AVAPIJob member equals this
			// ObjectID.
			get { return Contexts.GetInstanceFrom<EWSScanConfiguration>(this.DBContext, TC.EWSScanConfiguration.MemberSchema.AVAPIJob, this.ObjectID); }
			set {
				// The old configuration is detached first so only one points here; assigning null
				// just detaches it, and assigning the same object skips the detach and sets
				// AVAPIJob again.
				EWSScanConfiguration objValue = this.EWSScanConfiguration;
				if (objValue != value && objValue != null)
					objValue.AVAPIJob = null;
				if (value != null)
					value.AVAPIJob = this;
			}
		}

		[Obsolete("Version 17.0; multiple Jobs are now possible with EWS Scanning")]
		public TC.ToolServer Server {
			get { return Contexts.GetInstance<TC.ToolServer>(this.DBContext, m_refServer); }
			set {
				long lngValueOID = Contexts.GetObjectID(value);
				this.SetChanged(MemberSchema.Server, m_refServer, lngValueOID);
				m_refServer = lngValueOID;
			}
		}

		[Obsolete("Version 17.0; multiple Jobs are now possible with EWS Scanning")]
		public long Server_RefID {
			get { return m_refServer; }
			set {
				this.SetChanged(MemberSchema.Server, m_refServer, value);
				m_refServer = value;
			}
		}

        [Obsolete("Version 17.0; use EWSScanConfiguration.StoreToScan instead")]
        public SellenorDBCollection<AVAPIConfiguration> StoreConfigurations {
			// Returns every AVAPIConfiguration whose AVAPIJob member equals this ObjectID.
			get { return Contexts.GetInstances<AVAPIConfiguration>(this.DBContext, AVAPIConfiguration.MemberSchema.AVAPIJob, this.ObjectID); }
			// Set mode makes the stored set match the assigned collection, unlike the Add and
			// Remove helpers below, which change only the given items.
			set { Contexts.MaintainInstances(this.DBContext, value, AVAPIConfiguration.GetRFLClassSchema(true), AVAPIConfiguration.MemberSchema.AVAPIJob, this.ObjectID, Contexts.MaintenanceMode.Set); }
		}

		public void StoreConfigurationsAdd(SellenorDBCollection<AVAPIConfiguration> others)
		{
			// Links each given AVAPIConfiguration to this job through its AVAPIJob member, in Add
			// mode.
			Contexts.MaintainInstances(this.DBContext, others, AVAPIConfiguration.GetRFLClassSchema(true), AVAPIConfiguration.MemberSchema.AVAPIJob, this.ObjectID, Contexts.MaintenanceMode.Add);
		}

		public void StoreConfigurationsRemove(SellenorDBCollection<AVAPIConfiguration> others)
		{
			// Same call in Remove mode, for unlinking the given items.
			Contexts.MaintainInstances(this.DBContext, others, AVAPIConfiguration.GetRFLClassSchema(true), AVAPIConfiguration.MemberSchema.AVAPIJob, this.ObjectID, Contexts.MaintenanceMode.Remove);
		}
	} /* partial class */
} /* namespace */

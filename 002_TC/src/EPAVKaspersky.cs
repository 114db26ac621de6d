/*
 * Describes an antivirus engine entity that extends EPAntivirus with cache, timeout, disk-limit,
 * cloud and anti-phishing settings, plus a single reference to a ProxyServer. InitSchema registers
 * each setting as an element in MemberSchema. Every property setter hands the old and new value to
 * SetChanged against that element before storing the value. The proxy is held only as an object ID
 * and is resolved on each read through Contexts in the entity's DBContext.
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;
using MelvoRa.Gemini;


namespace TC
{
	/// <summary>
	/// The false argument makes any use of this class a compiler warning rather than an error; the
	/// same message is also stored as the schema's "deprecated" tag.
	/// </summary>
	[Obsolete("Version 24.0; Support discontinued", false)]
	public  class EPAVKaspersky: EPAntivirus
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuCloudProxySetting;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngDiskUsageLimit;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_gfsKSNCacheSize;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngKSNTimeout;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnUseAntiPhishing;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnUseCloud;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refCloudProxy;
		
        static private MelvoRa.Gemini.SellenorRFLSchema _schema;
        /// <summary>
        /// Completion must run before any setter is used, because it is what assigns the
        /// MemberSchema elements that SetChanged receives; until then those elements are null.
        /// </summary>
        static private void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
             _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "epavkav", "EPAVKaspersky", "urn:schemas:group-ag:content-classes:epavkaspersky", "EPAVKaspersky", typeof(EPAVKaspersky).Namespace);
            }
            if (!ignoreInitialization && !_schema.Complete)
            {
                // The parent is requested with false, so the EPAntivirus schema is completed
                // before this one links to it.
                _schema.Parent = TC.EPAntivirus.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "epavkav";
                _schema.Tags["deprecated"]="Version 24.0; Support discontinued";
                MemberSchema.CloudProxySetting = _schema.AddSchemaElement(typeof(long), "CloudProxySetting",              0) ;
                MemberSchema.CloudProxySetting.Tags["gemini::enumtypename"]="ProxySettings";
                MemberSchema.DiskUsageLimit = _schema.AddSchemaElement(typeof(long), "DiskUsageLimit",              0) ;
                MemberSchema.KSNCacheSize = _schema.AddSchemaElement(typeof(long), "KSNCacheSize",              0) ;
                MemberSchema.KSNTimeout = _schema.AddSchemaElement(typeof(long), "KSNTimeout",              0) ;
                MemberSchema.UseAntiPhishing = _schema.AddSchemaElement(typeof(bool), "UseAntiPhishing",              0) ;
                MemberSchema.UseCloud = _schema.AddSchemaElement(typeof(bool), "UseCloud",              0) ;
                // The link is stored in the CloudProxy_RefID column, and its reverse side on
                // ProxyServer is named KasperskyEngines. ProxyServer's schema is fetched with
                // true, so completing it is not requested here.
                MemberSchema.CloudProxy = _schema.AddRelationSchemaElement(typeof(ProxyServer),    "CloudProxy_RefID", ProxyServer.GetRFLClassSchema(true), "KasperskyEngines");
                MemberSchema.CloudProxy.Tags["oppositereferencename"]="KasperskyEngines";
                // These tags mark this side as a single reference and the ProxyServer side as
                // multi, so one proxy may be shared by many engines.
                MemberSchema.CloudProxy.Tags["gemini::reftype"]="single";
                MemberSchema.CloudProxy.Tags["gemini::reversereftype"]="multi";
                // Complete is set last, so later calls skip this block only after every element
                // above has been registered.
                _schema.Complete=true;
            };
		}
		
		

		
		
			
		public long CloudProxySetting
		{
			get
			{
	        return m_enuCloudProxySetting;
			}
			set
			{
	        // SetChanged must come before the assignment because it is given the field's current
	        // value as the old value; swapping the two lines would pass the new value twice.
	        SetChanged(TC.EPAVKaspersky.MemberSchema.CloudProxySetting, m_enuCloudProxySetting, value);
	        m_enuCloudProxySetting = value;
			}
		}
		
		
				
		public long DiskUsageLimit
		{
			get
			{
	        return m_lngDiskUsageLimit;
			}
			set
			{
	        SetChanged(TC.EPAVKaspersky.MemberSchema.DiskUsageLimit, m_lngDiskUsageLimit, value);
	        m_lngDiskUsageLimit = value;
			}
		}
		
		
				
		public long KSNCacheSize
		{
			get
			{
	        return m_gfsKSNCacheSize;
			}
			set
			{
	        SetChanged(TC.EPAVKaspersky.MemberSchema.KSNCacheSize, m_gfsKSNCacheSize, value);
	        m_gfsKSNCacheSize = value;
			}
		}
		
		
				
		public long KSNTimeout
		{
			get
			{
	        return m_lngKSNTimeout;
			}
			set
			{
	        SetChanged(TC.EPAVKaspersky.MemberSchema.KSNTimeout, m_lngKSNTimeout, value);
	        m_lngKSNTimeout = value;
			}
		}
		
		
				
		public bool UseAntiPhishing
		{
			get
			{
	        return m_blnUseAntiPhishing;
			}
			set
			{
	        SetChanged(TC.EPAVKaspersky.MemberSchema.UseAntiPhishing, m_blnUseAntiPhishing, value);
	        m_blnUseAntiPhishing = value;
			}
		}
		
		
				
		public bool UseCloud
		{
			get
			{
	        return m_blnUseCloud;
			}
			set
			{
	        SetChanged(TC.EPAVKaspersky.MemberSchema.UseCloud, m_blnUseCloud, value);
	        m_blnUseCloud = value;
			}
		}
		
		
				
				
		public TC.ProxyServer CloudProxy
		{
			get
			{
			    // Each read looks the proxy up again from the stored ID instead of keeping an
			    // object reference.
			    return Contexts.GetInstance<TC.ProxyServer>(DBContext, m_refCloudProxy);
			}
			set
			{
				// Only the ID of the given object is kept. CloudProxy_RefID below writes the same
				// field and flags the same CloudProxy schema element.
				var objid = Contexts.GetObjectID(value);
	        SetChanged(TC.EPAVKaspersky.MemberSchema.CloudProxy, m_refCloudProxy, objid);
	        m_refCloudProxy = objid;
			}
		} 
		public long CloudProxy_RefID
		{
			get	{ return m_refCloudProxy; }
			set	{ SetChanged(TC.EPAVKaspersky.MemberSchema.CloudProxy, m_refCloudProxy, value); m_refCloudProxy = value; }
		}
		/// <summary>
		/// Every field starts at zero or false, including the proxy ID.
		/// </summary>
		public 
		EPAVKaspersky(): base()
		{
			m_enuCloudProxySetting = 0;
			m_lngDiskUsageLimit = 0;
			m_gfsKSNCacheSize = 0;
			m_lngKSNTimeout = 0;
			m_blnUseAntiPhishing = false;
			m_blnUseCloud = false;
			m_refCloudProxy = 0;
		}
		public 
		EPAVKaspersky(EPAVKaspersky other) : base(other)
		{
			m_enuCloudProxySetting = other.m_enuCloudProxySetting;
			m_lngDiskUsageLimit = other.m_lngDiskUsageLimit;
			m_gfsKSNCacheSize = other.m_gfsKSNCacheSize;
			m_lngKSNTimeout = other.m_lngKSNTimeout;
			m_blnUseAntiPhishing = other.m_blnUseAntiPhishing;
			m_blnUseCloud = other.m_blnUseCloud;
		}
	    static public  MelvoRa.Gemini.SellenorRFLSchema ClassSchema {
	        get { return GetRFLClassSchema(false); }
	    }
	    static public  MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
	    {
	        InitSchema(ignoreInitialization);
	        return _schema;
	    }
        public override MelvoRa.Gemini.SellenorRFLSchema Schema {
	        get { return _schema; }
	    }
	    /// <summary>
	    /// Hides the inherited Clone so the result has the derived type. The cast holds because
	    /// CloneRFL here constructs an EPAVKaspersky.
	    /// </summary>
	    public new TC.EPAVKaspersky Clone()
	    {
	        return (TC.EPAVKaspersky) CloneRFL();
	    }
	    public override MelvoRa.Gemini.SellenorReflection CloneRFL()
	    {
	        return new EPAVKaspersky(this);
	    }
	    /// <summary>
	    /// This is passed to SellenorRFLSchema.Create as the factory for blank instances.
	    /// </summary>
	    static private MelvoRa.Gemini.SellenorReflection CreateRFL()
	    {
	        return new EPAVKaspersky();
	    }
		public new class MemberSchema
		 : EPAntivirus.MemberSchema
		{
			
				/// <summary>
				/// Each element is assigned once in InitSchema and read by the matching setter. The
				/// internal setter keeps code outside this assembly from replacing them.
				/// </summary>
				static	public  MelvoRa.Gemini.SellenorRFLSchemaElement CloudProxySetting { get; internal set; }
				static	public  MelvoRa.Gemini.SellenorRFLSchemaElement DiskUsageLimit { get; internal set; }
				static	public  MelvoRa.Gemini.SellenorRFLSchemaElement KSNCacheSize { get; internal set; }
				static	public  MelvoRa.Gemini.SellenorRFLSchemaElement KSNTimeout { get; internal set; }
				static	public  MelvoRa.Gemini.SellenorRFLSchemaElement UseAntiPhishing { get; internal set; }
				static	public  MelvoRa.Gemini.SellenorRFLSchemaElement UseCloud { get; internal set; }
				static	public  MelvoRa.Gemini.SellenorRFLSchemaElement CloudProxy  { get; internal set; }

		
		}
	}
}

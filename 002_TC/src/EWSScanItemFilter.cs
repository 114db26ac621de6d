/*
 * Defines the persisted base of the item filters: a compare value, a property name, two
 * enum-tagged numbers for item type and property type, and a single reference to an
 * EWSScanConfiguration whose reverse side is named "Filters". EWSScanItemContentFilter and
 * EWSScanItemRelationFilter derive from it and chain their schemas to this one as parent.
 * InitSchema creates the schema lazily, and the setters report changes through SetChanged keyed by
 * the MemberSchema elements. The configuration link is kept as a numeric ID and resolved against
 * DBContext on read.
 */
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TC
{
	public class EWSScanItemFilter : SellenorDBEntityTC
	{
		#region Field Members

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrCompareValue = "";

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuItemType = 0;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrPropertyName = "";

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuPropertyType = 0;

		/// <summary>
		/// Object ID of the owning EWSScanConfiguration; it is 0 until a link is set.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refScanConfiguration = 0;
		#endregion Field Members

		#region Schema
		private static SellenorRFLSchema _schema;

		//initialization
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "ewsscniflt", "EWSScanItemFilter", "urn:schemas:group-ag:content-classes:ewsscanitemfilter", "EWSScanItemFilter", typeof(EWSScanItemFilter).Namespace);
			}

			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "ewsscniflt";
				MemberSchema.CompareValue = _schema.AddSchemaElement(typeof(string), nameof(CompareValue), 0);
				// ItemType and PropertyType are stored as long, and the enum names in their tags
				// are their only link to enum types here.
				MemberSchema.ItemType = _schema.AddSchemaElement(typeof(long), nameof(ItemType), 0);
				MemberSchema.ItemType.Tags["gemini::enumtypename"] = "EWSScanItemType";
				MemberSchema.PropertyName = _schema.AddSchemaElement(typeof(string), nameof(PropertyName), 0);
				MemberSchema.PropertyType = _schema.AddSchemaElement(typeof(long), nameof(PropertyType), 0);
				MemberSchema.PropertyType.Tags["gemini::enumtypename"] = "EWSScanItemPropertyType";
				// The configuration schema is requested with true, so it is only created here, not
				// completed.
				MemberSchema.ScanConfiguration = _schema.AddRelationSchemaElement(typeof(EWSScanConfiguration), "ScanConfiguration_RefID", EWSScanConfiguration.GetRFLClassSchema(true), "Filters");
				MemberSchema.ScanConfiguration.Tags["gemini::reftype"] = "single";
				MemberSchema.ScanConfiguration.Tags["gemini::reversereftype"] = "multi";
				_schema.Complete = true;
			}
		}

		public class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
			public static SellenorRFLSchemaElement CompareValue
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement ItemType
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement PropertyName
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement PropertyType
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement ScanConfiguration
			{
				get;
				internal set;
			}
		}
		#endregion Schema

		#region Properties

		public string CompareValue
		{
			get
			{
				return m_wstrCompareValue;
			}

			set
			{
				SetChanged(MemberSchema.CompareValue, m_wstrCompareValue, value);
				m_wstrCompareValue = value;
			}
		}

		public long ItemType
		{
			get
			{
				return m_enuItemType;
			}

			set
			{
				SetChanged(MemberSchema.ItemType, m_enuItemType, value);
				m_enuItemType = value;
			}
		}

		public string PropertyName
		{
			get
			{
				return m_wstrPropertyName;
			}

			set
			{
				SetChanged(MemberSchema.PropertyName, m_wstrPropertyName, value);
				m_wstrPropertyName = value;
			}
		}

		public long PropertyType
		{
			get
			{
				return m_enuPropertyType;
			}

			set
			{
				SetChanged(MemberSchema.PropertyType, m_enuPropertyType, value);
				m_enuPropertyType = value;
			}
		}

		public EWSScanConfiguration ScanConfiguration
		{
			get
			{
				// Looks up the configuration in DBContext by the stored ID each time it is read.
				return Contexts.GetInstance<EWSScanConfiguration>(DBContext, m_refScanConfiguration);
			}

			set
			{
				// Stores only the ID of the given configuration; ScanConfiguration_RefID writes
				// the same field under the same schema element, so both paths raise the same
				// change.
				long lngNotBoxed = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.ScanConfiguration, m_refScanConfiguration, lngNotBoxed);
				m_refScanConfiguration = lngNotBoxed;
			}
		}

		public long ScanConfiguration_RefID
		{
			get
			{
				return m_refScanConfiguration;
			}

			set
			{
				SetChanged(MemberSchema.ScanConfiguration, m_refScanConfiguration, value);
				m_refScanConfiguration = value;
			}
		}

		#endregion Properties



		#region Constructor, Copy Cosntructor
		public EWSScanItemFilter() : base()
		{
		}

		/// <summary>
		/// Copies the four value fields; the derived copy constructors call this through
		/// base(other) before copying their own fields.
		/// </summary>
		public EWSScanItemFilter(EWSScanItemFilter other) : base(other)
		{
			m_wstrCompareValue = other.m_wstrCompareValue;
			m_enuItemType = other.m_enuItemType;
			m_wstrPropertyName = other.m_wstrPropertyName;
			m_enuPropertyType = other.m_enuPropertyType;
		}
		#endregion Constructor, Copy Cosntructor

		#region class functions - ClassSchema, Schema, Clone

		public static SellenorRFLSchema ClassSchema => GetRFLClassSchema(false);

		/// <summary>
		/// new hides the base static method; passing false creates and completes the schema, while
		/// passing true only makes sure the schema object exists.
		/// </summary>
		public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		public override SellenorRFLSchema Schema => _schema;

		public new EWSScanItemFilter Clone()
		{
			return (EWSScanItemFilter)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new EWSScanItemFilter(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new EWSScanItemFilter();
		}
		#endregion class functions - ClassSchema, Schema, Clone
	}
}

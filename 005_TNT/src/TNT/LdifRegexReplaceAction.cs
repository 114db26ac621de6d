/*
 * Describes a stored entity holding a directory name, a regex pattern and its replacement, linked
 * to one LdifExportConfig by a numeric ID. A lazily built static schema defines the three string
 * elements and the relation. Each property setter reports old and new values against that schema
 * before storing. CloneRFL and Clone copy through the copy constructor, and CreateRFL gives the
 * schema a factory for blank instances.
 */
using MelvoRa.Gemini;
using System.Diagnostics;

namespace TNT
{
	public class LdifRegexReplaceAction : SellenorDBEntityTenant
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string       m_wstrDirectoryName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string       m_wstrPattern;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string       m_wstrReplacement;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long         m_refRegExReplaceConfig;

		#region Schema

		public class MemberSchema : SellenorDBEntityTenant.MemberSchema
		{
			/// <summary>
			/// Das Element "DirectoryName"
			/// </summary>
			public static SellenorRFLSchemaElement DirectoryName { get; internal set; }
			/// <summary>
			/// Das Element "Pattern"
			/// </summary>
			public static SellenorRFLSchemaElement Pattern { get; internal set; }
			/// <summary>
			/// Das Element "Replacement"
			/// </summary>
			public static SellenorRFLSchemaElement Replacement { get; internal set; }
			/// <summary>
			/// Das Element "RegExReplaceConfig"
			/// </summary>
			public static SellenorRFLSchemaElement RegExReplaceConfig { get; internal set; }
		}

		private static SellenorRFLSchema _schema = null;

		/// <summary>
		/// Builds the schema in two stages. The bare schema object is created on the first call
		/// whatever the flag is, but parent, tags and elements are added only when
		/// ignoreInitialization is false and Complete is still unset. Passing true, as this file
		/// does for LdifExportConfig, gets the schema object without filling it.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(CreateRFL, "ldifrra", "LdifRegexReplaceAction", "urn:schemas:group-ag:content-classes:ldifregexreplaceaction", "LdifRegexReplaceAction", typeof(LdifRegexReplaceAction).Namespace);
			if (ignoreInitialization == false && _schema.Complete == false)
			{
				_schema.Parent = SellenorDBEntityTenant.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "ldifrra";
				MemberSchema.DirectoryName = _schema.AddSchemaElement(typeof(string), "DirectoryName");
				MemberSchema.DirectoryName.Tags["sqlfield"] = "ExtendedData";
				MemberSchema.Pattern = _schema.AddSchemaElement(typeof(string), "Pattern");
				MemberSchema.Pattern.Tags["sqlfield"] = "ExtendedData";
				MemberSchema.Replacement = _schema.AddSchemaElement(typeof(string), "Replacement");
				MemberSchema.Replacement.Tags["sqlfield"] = "ExtendedData";
				// The relation points at LdifExportConfig, and RegexReplaceActions is named as its
				// reverse side. The tags mark this side single and the reverse side multi.
				MemberSchema.RegExReplaceConfig = _schema.AddRelationSchemaElement(typeof(LdifExportConfig), "RegExReplaceConfig_RefID", LdifExportConfig.GetRFLClassSchema(true), "RegexReplaceActions");
				{
					MemberSchema.RegExReplaceConfig.Tags["gemini::reftype"] = "single";
					MemberSchema.RegExReplaceConfig.Tags["gemini::reversereftype"] = "multi";
				}
				// Set last, so a later call with false skips the block and no element is added
				// twice.
				_schema.Complete = true;
			}
		}

		#endregion

		#region Properties

		public string DirectoryName
		{
			get { return m_wstrDirectoryName; }
			// SetChanged runs before the assignment so it still receives the previous value; every
			// setter below keeps the same order.
			set { SetChanged(MemberSchema.DirectoryName, m_wstrDirectoryName, value); m_wstrDirectoryName = value; }
		}

		public string Pattern
		{
			get { return m_wstrPattern; }
			set { SetChanged(MemberSchema.Pattern, m_wstrPattern, value); m_wstrPattern = value; }
		}

		public string Replacement
		{
			get { return m_wstrReplacement; }
			set { SetChanged(MemberSchema.Replacement, m_wstrReplacement, value); m_wstrReplacement = value; }
		}

		public LdifExportConfig RegExReplaceConfig
		{
			// Resolves the object from the stored ID on every read instead of keeping a reference.
			get { return Contexts.GetInstance<LdifExportConfig>(DBContext, m_refRegExReplaceConfig); }
			set { long lngID = Contexts.GetObjectID(value); SetChanged(MemberSchema.RegExReplaceConfig, m_refRegExReplaceConfig, lngID); m_refRegExReplaceConfig = lngID; }
		}

		public long RegExReplaceConfig_RefID
		{
			get { return m_refRegExReplaceConfig; }
			// Writes the same field and reports against the same schema element as the
			// RegExReplaceConfig setter, so both ways of setting the link stay in step.
			set { SetChanged(MemberSchema.RegExReplaceConfig, m_refRegExReplaceConfig, value); m_refRegExReplaceConfig = value; }
		}

		#endregion

		#region Constructors

		public LdifRegexReplaceAction()
		{
			m_wstrDirectoryName = "";
			m_wstrPattern = "";
			m_wstrReplacement = "";
			m_refRegExReplaceConfig = 0;
		}

		public LdifRegexReplaceAction(LdifRegexReplaceAction other)
			: base(other)
		{
			// The relation ID is not copied, so the copy keeps 0 from the field default.
			m_wstrDirectoryName = other.m_wstrDirectoryName;
			m_wstrPattern = other.m_wstrPattern;
			m_wstrReplacement = other.m_wstrReplacement;
		}

		#endregion

		#region RFL

		public static SellenorRFLSchema ClassSchema => GetRFLClassSchema(false);
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		public override SellenorRFLSchema Schema => _schema;

		public LdifRegexReplaceAction Clone()
		{
			return CloneRFL() as LdifRegexReplaceAction;
		}

		public override SellenorReflection CloneRFL()
		{
			return new LdifRegexReplaceAction(this);
		}

		/// <summary>
		/// Factory handed to SellenorRFLSchema.Create in InitSchema.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new LdifRegexReplaceAction();
		}

		#endregion
	}
}

/*
 * Describes a data source entity with a display name, a unique id, a read-only flag, a list of
 * allowed names, one database connection and many linked documents. Plain values live in private
 * fields and report each change through SetChanged. The database link is held only as an Int64
 * object ID and is turned into a DBConnection on read. Documents are joined through the
 * MNTrDoc_TrDSrc link class, whose two elements point at the data source and at the document. As
 * in the other entity classes, the static schema is created on demand and filled once, and only
 * then are the MemberSchema elements set.
 */
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace TC
{
	// TrailerDataSource
	public class TrailerDataSource : SellenorDBEntityTC
	{
		#region Schema Methods
		#pragma warning disable 0169
		private static SellenorRFLSchema _schema;
		#pragma warning restore 0169
		private static void InitSchema(bool ignoreInitialization)
		{
			// Schema: TrailerDataSource
			if (_schema == null)
			{
				#region create schema
				{
					_schema = SellenorRFLSchema.Create(CreateRFL, "trds", "TrailerDataSource", "urn:schemas:group-ag:content-classes:trailerdatasource", "TrailerDataSource", typeof(TrailerDataSource).Namespace);
				}
				#endregion
			}

			// Filling is skipped when only the bare schema object was requested, or when an
			// earlier call has already completed it.
			if(!ignoreInitialization && !_schema.Complete)
			{
				#region initialize schema
				{
					// The base entity schema is filled first, so the inherited members are in
					// place.
					_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);

					_schema.Tags["classkey"] = "trds";
				
					_schema.Tags["language"] = "ps";

					// AllowedNames uses the library's string array type rather than a single
					// String.
					MemberSchema.AllowedNames = _schema.AddSchemaElement(typeof(SellenorWStringArray), "AllowedNames", 0);

					MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(String), "DisplayName", 0);

					MemberSchema.ReadOnly = _schema.AddSchemaElement(typeof(bool), "ReadOnly", 0);

					MemberSchema.UniqueId = _schema.AddSchemaElement(typeof(String), "UniqueId", 0);

					// The reference is stored in the Database_RefID element as a DBConnection
					// relation; the reverse name DsDatabase is repeated in the
					// oppositereferencename tag below.
					MemberSchema.Database = _schema.AddRelationSchemaElement(typeof(DBConnection) , "Database_RefID",  DBConnection.GetRFLClassSchema(true), "DsDatabase");

					// configure Database 
					{
						MemberSchema.Database.Tags["oppositereferencename"] = "DsDatabase";
						MemberSchema.Database.Tags["gemini::reftype"] = "single";
						MemberSchema.Database.Tags["gemini::reversereftype"] = "multi";
					}
					// The link class elements are named in order: first the one pointing at this
					// data source, then the one pointing at the document; the reverse tag mn marks
					// the many-to-many join.
					MemberSchema.Documents = _schema.AddPureRelationElement("Documents", MNTrDoc_TrDSrc.GetRFLClassSchema(true), "MN_TrailerDataSource", "TrDocument");

					// configure Documents
					{
						MemberSchema.Documents.Tags["gemini::reftype"] = "multi";
						MemberSchema.Documents.Tags["gemini::reversereftype"] = "mn";
					}


					_schema.Complete = true;
				}
				#endregion
			}
		}

		/// <summary>
		/// Filled by InitSchema; the Database element is shared by both the Database and
		/// Database_RefID setters.
		/// </summary>
		public class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
			#region Member Variables
			public static SellenorRFLSchemaElement AllowedNames { get; internal set; }
			public static SellenorRFLSchemaElement DisplayName { get; internal set; }
			public static SellenorRFLSchemaElement ReadOnly { get; internal set; }
			public static SellenorRFLSchemaElement UniqueId { get; internal set; }
			public static SellenorRFLSchemaElement Database { get; internal set; }
			public static SellenorRFLSchemaElement Documents { get; internal set; }
			#endregion
		}
		#endregion

		#region Member Variables

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private SellenorWStringArray m_warrAllowedNames;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private String m_wstrDisplayName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnReadOnly;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private String m_wstrUniqueId;
		/// <summary>
		/// Object ID of the linked DBConnection; it is 0 in a new instance.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Int64 m_refDatabase;
		#endregion

		#region Default Constructor
		public TrailerDataSource()
		{
			m_warrAllowedNames = SellenorWStringArray.Empty;
			m_wstrDisplayName = String.Empty;
			m_blnReadOnly = false;
			m_wstrUniqueId = String.Empty;
			m_refDatabase = 0;

			
		}
		#endregion

		#region Copy Constructor
		public TrailerDataSource(TrailerDataSource other) : base(other)
		{
			m_warrAllowedNames = other.m_warrAllowedNames;
			m_wstrDisplayName = other.m_wstrDisplayName;
			m_blnReadOnly = other.m_blnReadOnly;
			m_wstrUniqueId = other.m_wstrUniqueId;
		}
		#endregion

		#region Properties
		public SellenorWStringArray AllowedNames
		{
			get { return m_warrAllowedNames; }
			set
			{
				SetChanged(MemberSchema.AllowedNames, m_warrAllowedNames, value);
				m_warrAllowedNames = value;
			}
		}
		public String DisplayName
		{
			get { return m_wstrDisplayName; }
			set
			{
				SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);
				m_wstrDisplayName = value;
			}
		}
		public bool ReadOnly
		{
			get { return m_blnReadOnly; }
			set
			{
				SetChanged(MemberSchema.ReadOnly, m_blnReadOnly, value);
				m_blnReadOnly = value;
			}
		}
		public String UniqueId
		{
			get { return m_wstrUniqueId; }
			set
			{
				SetChanged(MemberSchema.UniqueId, m_wstrUniqueId, value);
				m_wstrUniqueId = value;
			}
		}
		public DBConnection Database
		{
			// The getter resolves the stored ID through the context on every read; the setter
			// keeps only the ID that Contexts.GetObjectID returns for the given object.
			get { return Contexts.GetInstance<DBConnection>(DBContext, m_refDatabase);  }
			set
			{
				Int64 dbid = Contexts.GetObjectID(value);
				// Recorded under the same element that Database_RefID uses, so both ways of
				// setting the link appear as one changed member.
				SetChanged(MemberSchema.Database, m_refDatabase, dbid);
				m_refDatabase = dbid;
			}
		}
		/// <summary>
		/// Exposes the raw ID, so a caller can set the link without loading the DBConnection.
		/// </summary>
		public Int64 Database_RefID
		{
			get { return m_refDatabase; }
			set
			{
				SetChanged(MemberSchema.Database, m_refDatabase, value);
				m_refDatabase = value;
			}
		}
		public SellenorDBCollection<TrailerDocument> Documents
		{
			// Reads through the join: MNTrDoc_TrDSrc rows whose MN_TrailerDataSource matches this
			// ObjectID, followed through TrDocument to the documents.
			get { return Contexts.GetInstancesMN<TrailerDocument, MNTrDoc_TrDSrc>(DBContext, MNTrDoc_TrDSrc.GetRFLClassSchema(true), MNTrDoc_TrDSrc.MemberSchema.MN_TrailerDataSource, ObjectID, MNTrDoc_TrDSrc.MemberSchema.TrDocument); }
			// Set mode: the given documents become the full set of links for this source.
			set { Contexts.MaintainInstancesMN<TrailerDocument>(DBContext, value, MNTrDoc_TrDSrc.GetRFLClassSchema(true), MNTrDoc_TrDSrc.MemberSchema.MN_TrailerDataSource, ObjectID, MNTrDoc_TrDSrc.MemberSchema.TrDocument, Contexts.MaintenanceMode.Set); }
		}
		public void DocumentsAdd(SellenorDBCollection<TrailerDocument> others)
		{
			// Add mode adds links and keeps the existing ones.
			Contexts.MaintainInstancesMN<TrailerDocument>(DBContext, others, MNTrDoc_TrDSrc.GetRFLClassSchema(true), MNTrDoc_TrDSrc.MemberSchema.MN_TrailerDataSource, ObjectID, MNTrDoc_TrDSrc.MemberSchema.TrDocument, Contexts.MaintenanceMode.Add);
		}
		public void DocumentsRemove(SellenorDBCollection<TrailerDocument> others)
		{
			// Makes the same MN call as the setter and DocumentsAdd, but in Remove mode, for the
			// given documents.
			Contexts.MaintainInstancesMN<TrailerDocument>(DBContext, others, MNTrDoc_TrDSrc.GetRFLClassSchema(true), MNTrDoc_TrDSrc.MemberSchema.MN_TrailerDataSource, ObjectID, MNTrDoc_TrDSrc.MemberSchema.TrDocument, Contexts.MaintenanceMode.Remove);
		}

		public static SellenorRFLSchema ClassSchema
		{
			get { return GetRFLClassSchema(false); }
		}
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}
		public override SellenorRFLSchema Schema
		{
			get { return _schema; }
		}
		
		/// <summary>
		/// The cast holds because CloneRFL below always builds a TrailerDataSource.
		/// </summary>
		public new TrailerDataSource Clone()
		{
			return (TrailerDataSource)CloneRFL();
		}
		public override SellenorReflection CloneRFL()
		{
			return new TrailerDataSource(this);
		}
		static private SellenorReflection CreateRFL()
		{
			return new TrailerDataSource();
		}
		#endregion

	}
}

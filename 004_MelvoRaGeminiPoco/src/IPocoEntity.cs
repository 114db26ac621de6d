using System;

namespace MelvoRa.Gemini.Poco
{
	public interface IPocoEntity
	{
		string _SchemaName { get; set; }

		string _Namespace { get; set; }

		string _ClassKey { get; set; }

		#region poco helper properties

		/// <summary>
		/// Null means no ID was given, and the object is looked up by selector or by relation. Zero
		/// means the object is to be removed.
		/// </summary>
		long? ID { get; set; }

		long? MasterID { get; set; }

		DateTime? LastModDate { get; set; }

		string GeminiID { get; set; }

		/// <summary>
		/// Helper for collecting values before exporting to gemini
		/// Only collect when POG engine is exporting data
		/// </summary>
		IChangeCollector ChangeLogData { get; set; }

		#endregion

		/// <summary>
		/// When true and a schema name is set, new entities are created with that schema.
		/// </summary>
		bool _UseSchemaNameOnCreation { get; }

		void ExportToGeminiObject( SellenorDBEntity entity );

		void ExportReferencedObjects( SellenorDBContext ctx, SellenorDBEntity entity );

		bool CanCreate( out string msg );

		/// <summary>
		/// Tells whether the given entity is being newly created. In that case all of its data is
		/// exported unconditionally.
		/// </summary>
		bool IsCreating( SellenorDBEntity entity );

		bool IsMasterEntity();

		/// <summary>
		/// Do all the necessary steps for protecting you private knowledge, e.g. passwords.
		/// 
		/// Call this method on source POCOs
		/// </summary>
		/// <param name="dataProtector">used implementation of IDataProtector (necessary only for POCOs with (unsaved) password)</param>
		void Protect(IDataProtector dataProtector);

		/// <summary>
		/// Undo actions done by Protect() 
		/// and make sure unprotected information in a secure location that they are not persisted.
		/// 
		/// Call this method only on POCOs downloaded from server
		/// </summary>
		void Unprotect(IDataProtector dataProtector);
	}
}

/*
 * Describes a directory connection that adds four string settings: three Azure credential values
 * and a file name. A static schema, shared by all instances and built on first request, registers
 * each setting as a string element under the parent connection's schema and tags the secret for
 * database encryption. Each setter reports the old and new value through SetChanged before storing
 * it, and cloning goes through the copy constructor so all four settings carry over.
 */
using System;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using ExceptionServices = System.Runtime.ExceptionServices;
using MelvoRa.Gemini;
namespace TC
{
public class DirectoryConnectionLDIF : DirectoryConnection
{
	/// <summary>
	/// Static properties here stay null until InitSchema runs with ignoreInitialization false.
	/// </summary>
	public class MemberSchema : DirectoryConnection.MemberSchema
	{
		public static SellenorRFLSchemaElement AzureClientId
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			get;
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			internal set;
		}
		public static SellenorRFLSchemaElement AzureClientSecret
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			get;
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			internal set;
		}
		public static SellenorRFLSchemaElement AzureTenantId
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			get;
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			internal set;
		}
		public static SellenorRFLSchemaElement Filename
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			get;
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			internal set;
		}
		public MemberSchema()
		{
		}
	}
#region debugger
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	string m_wstrAzureClientId;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	string m_wstrAzureClientSecret;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	string m_wstrAzureTenantId;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	string m_wstrFilename;
#endregion
	static SellenorRFLSchema _schema = null;
	/// <summary>
	/// Works in two phases: create the schema object if it is absent, then add elements unless
	/// ignoreInitialization is true or the schema is already Complete. Passing true returns a
	/// schema without elements and leaves the MemberSchema properties unset. The Complete flag
	/// keeps a second call from adding the elements again.
	/// </summary>
	static void InitSchema(bool ignoreInitialization)
	{
		if(_schema==null)
		{
			_schema = SellenorRFLSchema.Create(CreateRFL, "dirconnldif", "DirectoryConnectionLDIF", "urn:schemas:group-ag:content-classes:directoryconnectionldif", "DirectoryConnectionLDIF", typeof(DirectoryConnectionLDIF).Namespace);
		}
		if(!ignoreInitialization && !_schema.Complete)
		{
			// Passing false makes sure the base schema is fully built before this schema links to
			// it.
			_schema.Parent = DirectoryConnection.GetRFLClassSchema(false);
			_schema.Tags["classkey"] = "dirconnldif";
			MemberSchema.AzureClientId = _schema.AddSchemaElement(typeof(string), "AzureClientId", (Int64)0);
			MemberSchema.AzureClientSecret = _schema.AddSchemaElement(typeof(string), "AzureClientSecret", (Int64)0);
			// Only the secret carries this tag; the other three elements have none.
			MemberSchema.AzureClientSecret.Tags["DBEncrypt"] = "true";
			MemberSchema.AzureTenantId = _schema.AddSchemaElement(typeof(string), "AzureTenantId", (Int64)0);
			MemberSchema.Filename = _schema.AddSchemaElement(typeof(string), "Filename", (Int64)0);
			_schema.Complete = true;
		}
	}
	public string AzureClientId
	{
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		get { return m_wstrAzureClientId; }
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		set { SetChanged(DirectoryConnectionLDIF.MemberSchema.AzureClientId, m_wstrAzureClientId, value); m_wstrAzureClientId = value; }
	}
	public string AzureClientSecret
	{
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		get { return m_wstrAzureClientSecret; }
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		set { SetChanged(DirectoryConnectionLDIF.MemberSchema.AzureClientSecret, m_wstrAzureClientSecret, value); m_wstrAzureClientSecret = value; }
	}
	public string AzureTenantId
	{
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		get { return m_wstrAzureTenantId; }
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		set { SetChanged(DirectoryConnectionLDIF.MemberSchema.AzureTenantId, m_wstrAzureTenantId, value); m_wstrAzureTenantId = value; }
	}
	public string Filename
	{
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		get { return m_wstrFilename; }
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		set { SetChanged(DirectoryConnectionLDIF.MemberSchema.Filename, m_wstrFilename, value); m_wstrFilename = value; }
	}
	public DirectoryConnectionLDIF()
	  : base()
	{
		// Fields start as empty strings rather than null.
		m_wstrAzureClientId = "";
		m_wstrAzureClientSecret = "";
		m_wstrAzureTenantId = "";
		m_wstrFilename = "";
	}
	/// <summary>
	/// Strings are immutable, so sharing the references leaves copy and original independent for
	/// these fields.
	/// </summary>
	public DirectoryConnectionLDIF(DirectoryConnectionLDIF other)
	  : base(other)
	{
		m_wstrAzureClientId = other.m_wstrAzureClientId;
		m_wstrAzureClientSecret = other.m_wstrAzureClientSecret;
		m_wstrAzureTenantId = other.m_wstrAzureTenantId;
		m_wstrFilename = other.m_wstrFilename;
	}
	/// <summary>
	/// Unlike Schema below, this forces full initialization before returning.
	/// </summary>
	public new static SellenorRFLSchema ClassSchema { [MethodImpl(MethodImplOptions.AggressiveInlining)] get { return GetRFLClassSchema(false); } }
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public new static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) { InitSchema(ignoreInitialization); return _schema; }
	/// <summary>
	/// Returns the static field without initializing it, so it is null until InitSchema has run at
	/// least once.
	/// </summary>
	public override SellenorRFLSchema Schema { [MethodImpl(MethodImplOptions.AggressiveInlining)] get { return _schema; } }
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public new DirectoryConnectionLDIF Clone()
	{
		// The cast holds because CloneRFL here builds a DirectoryConnectionLDIF; a subclass
		// overriding CloneRFL must keep returning this type or a derived one.
		return (DirectoryConnectionLDIF)CloneRFL();
	}
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public override SellenorReflection CloneRFL()
	{
		return new DirectoryConnectionLDIF(this);
	}
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private static SellenorReflection CreateRFL()
	{
		return new DirectoryConnectionLDIF();
	}
}
}

/*
 * Extends Image with a byte payload and a Size value, each registered as a schema element and
 * tracked through SetChanged. Full registration of this schema first forces Image's schema to
 * complete, because Image's is set as the parent.
 */
using System.Diagnostics;
using MelvoRa.Gemini;
using MelvoRa.Cymerel;
namespace Clerk {
	public class ImageBinary : Image {
		#region Attributes
		[ DebuggerBrowsable( DebuggerBrowsableState.Never) ]
		private byte[] m_binData;

		[ DebuggerBrowsable( DebuggerBrowsableState.Never) ]
		private long m_lngSize;
		#endregion
		#region SchemaInternals
		
		static private SellenorRFLSchema _schema;
		static private void InitSchema( bool ignoreInitialization ) {
			if( _schema == null) {
					_schema = SellenorRFLSchema.Create( CreateRFL, "imgb", "ImageBinary", "urn:schemas:group-ag:content-classes:imagebinary", "ImageBinary", typeof( ImageBinary).Namespace);
	
				}
			
			if( ignoreInitialization || _schema.Complete)
				return;
			_schema.Parent = Image.GetRFLClassSchema( false);
			_schema.Tags[ "classkey"] = "imgb";
				MemberSchema.Data = _schema.AddSchemaElement( typeof( byte[]), "Data", 0L);
	MemberSchema.Size = _schema.AddSchemaElement( typeof( long), "Size", 0L);
	
	_schema.Complete = true;
		}
		#endregion
		#region Members
		/// <summary>
		/// The new keyword hides Image.MemberSchema while still inheriting from it, so inherited
		/// elements such as Width remain reachable through this type.
		/// </summary>
		public new class MemberSchema : Image.MemberSchema {
			static public SellenorRFLSchemaElement Data {get; internal set;}
	static public SellenorRFLSchemaElement Size {get; internal set;}
	}
		
		public byte[] Data { get { return m_binData;} set{ SetChanged( MemberSchema.Data, m_binData, value); m_binData = value;} }
		/// <summary>
		/// Nothing here ties Size to Data's length, so keeping the two consistent is up to the
		/// caller.
		/// </summary>
		public long Size { get { return m_lngSize;} set{ SetChanged( MemberSchema.Size, m_lngSize, value); m_lngSize = value;} }
		
		#endregion
		#region Constructor

		public ImageBinary() : base() {
	       
            m_binData = null;
			m_lngSize = 0l;
			
		}
		public ImageBinary( ImageBinary other) : base( other) {
			// Only the array reference is copied, so the clone and its source share one byte
			// array. A change made through either one shows in both.
			m_binData = other.m_binData;
			m_lngSize = other.m_lngSize;
		}
		#endregion
		#region Clone

		new static public SellenorRFLSchema ClassSchema {get { return GetRFLClassSchema( false);}}
		new static public SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization) {
			InitSchema( ignoreInitialization);
			return _schema;
		}
		public override SellenorRFLSchema Schema {get{ return _schema;}}
		
		public new ImageBinary Clone() { return( ImageBinary)CloneRFL();}
		public override SellenorReflection CloneRFL() { return new ImageBinary( this);}
		static private SellenorReflection CreateRFL() { return new ImageBinary();}
		#endregion
	}
	
}

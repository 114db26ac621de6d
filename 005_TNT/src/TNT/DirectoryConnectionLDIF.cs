/*
 * Defines a persisted DirectoryConnection subtype with a single string setting, Filename, and a
 * one-to-one link to a Tenant. Its static schema is built once through ClassSchema or
 * GetRFLClassSchema, and the Filename setter uses the stored handle for change tracking. The
 * Tenant link is kept on the Tenant side and found through this object's ObjectID.
 */
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TNT
{
    public class DirectoryConnectionLDIF : TNT.DirectoryConnection
    {
        #region -- member fields --

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrFilename; // Filename
		#endregion
		#region -- static schema --

		/// <summary>
		/// Shared by all instances and null until InitSchema first runs.
		/// </summary>
		static SellenorRFLSchema _schema = null;

        public new class MemberSchema : DirectoryConnection.MemberSchema
        {
            public static SellenorRFLSchemaElement Filename { get; internal set; }
            public static SellenorRFLSchemaElement Tenant { get; internal set; }
        }
        /// <summary>
        /// Creates the schema on first use. It adds the elements only when ignoreInitialization is
        /// false and the schema is not yet complete, and it sets Complete last.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
         {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "dirconldf", 
                    "DirectoryConnectionLDIF", "urn:schemas:group-ag:content-classes:directoryconnectionldif", "DirectoryConnectionLDIF", typeof(DirectoryConnectionLDIF).Namespace);
            }
            if (ignoreInitialization || _schema.Complete)
                return;
            _schema.Parent = TNT.DirectoryConnection.GetRFLClassSchema(false);

            _schema.Tags["classkey"] = "dirconldf";
            #region Add Element Definions

            MemberSchema.Filename = _schema.AddSchemaElement(typeof(string), "Filename");
            MemberSchema.Filename.Tags["sqlfield"] = "ExtendedData";

            // A pure relation with no field here; it is read back through the Tenant member named
            // DirectoryLDIF.
            MemberSchema.Tenant = _schema.AddPureRelationElement("Tenant", TNT.Tenant.GetRFLClassSchema(true), "DirectoryLDIF", string.Empty);
            MemberSchema.Tenant.Tags["gemini::generated"] = "true";
            MemberSchema.Tenant.Tags["gemini::reftype"] = "single";
            MemberSchema.Tenant.Tags["gemini::reversereftype"] = "single";

            #endregion
            _schema.Complete = true;
         }
        #endregion
        #region -- public properties
        public string Filename
        {
            get { return m_wstrFilename; }
            set
            {
                this.SetChanged(DirectoryConnectionLDIF.MemberSchema.Filename, m_wstrFilename, value);
                m_wstrFilename = value;
            }
        }
        /// <summary>
        /// The getter finds the Tenant whose DirectoryLDIF points at this ObjectID. The setter
        /// clears that member on a previous, different tenant, then sets it on the new one. Passing
        /// null only detaches.
        /// </summary>
        public TNT.Tenant Tenant
        {
            get { return Contexts.GetInstanceFrom<TNT.Tenant>(this.DBContext, TNT.Tenant.MemberSchema.DirectoryLDIF, this.ObjectID ); }
            set
            {
                TNT.Tenant previousEnd = this.Tenant;
                if((object)previousEnd != (object)value && previousEnd != null)
                {
                    previousEnd.DirectoryLDIF = null;
                }
                if(value != null)
                {
                    value.DirectoryLDIF = this;
                }
            }
        }
        #endregion
        #region -- constructors --
        /// <summary>
        /// Filename starts as an empty string rather than null.
        /// </summary>
        public DirectoryConnectionLDIF() : base()
        {
            m_wstrFilename = "";
        }

        /// <summary>
        /// Copies the base state, then Filename, without going through SetChanged.
        /// </summary>
        public DirectoryConnectionLDIF(TNT.DirectoryConnectionLDIF other) : base((TNT.DirectoryConnection)other)
        {
            m_wstrFilename = other.m_wstrFilename;
        }
        #endregion
        #region - schema resolvers -

        public static SellenorRFLSchema ClassSchema
        {
            get { return GetRFLClassSchema(false); }
        }
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization = false)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }
        public override SellenorRFLSchema Schema
        {
            get
            {
                return _schema;
            }
        }
        #endregion
        #region - Cloning -
        public new TNT.DirectoryConnectionLDIF Clone()
        {
            return (TNT.DirectoryConnectionLDIF)this.CloneRFL();
        }
        public override SellenorReflection CloneRFL()
        {
            return new TNT.DirectoryConnectionLDIF(this);
        }
        #endregion
        #region - Internal -
        /// <summary>
        /// This is the factory passed to the schema, so it can create blank DirectoryConnectionLDIF
        /// instances.
        /// </summary>
        private static SellenorReflection CreateRFL()
        {
            return new TNT.DirectoryConnectionLDIF();
        }
        #endregion
    }
}

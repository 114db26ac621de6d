/*
 * Carries a database connection record between a TNT.DatabaseConnection entity and JSON.
 * FillAutomatically copies entity values into the public fields, and ExportToGeminiObject writes
 * them back; each direction has its own per-field ignore flags. The optional Tenant is carried
 * either as a lightweight Tenant_Ref or as a fully embedded Tenant, chosen by whether the
 * ImportReferenceHandling or ExportReferenceHandling entry for that member is null.
 * ProtectAutomatically swaps Password for PasswordEncrypted through an IDataProtector, and
 * UnprotectAutomatically reverses it. Because export skips Password while it is encrypted,
 * unprotecting must happen before ExportToGeminiObject for the password to reach the entity.
 */
using System;

using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;

using TNT.Poco;

namespace TNT.Poco
{
    public class DatabaseConnection : SellenorDBEntityTenant
    {
	#region referenceMembers

		/// <summary>
		/// Tenant and Tenant_Ref are alternatives: FillAutomatically sets Tenant_Ref when the
		/// import handling for the Tenant member is null, and Tenant when it is non-null; Json.NET
		/// omits whichever one stays null.
		/// </summary>
		[Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public Tenant Tenant;

		[Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public Tenant.ReferenceObject Tenant_Ref;



	#endregion
	#region simpleMembers
        /// <summary>
        /// Every simple member is nullable so that null can mean "not set"; both Json.NET output
        /// and ExportToGeminiObject skip null values.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DisplayName;

        [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Server;

        [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Database;

        [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string User;

        [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Password;

        [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ConnectionString;

        /// <summary>
        /// Nullable wrapper around the entity's value; ExportToGeminiObject writes DBType.Value
        /// only when a value is present.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? DBType;

        [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsTemplate;

	#endregion
	#region Constructors
		public DatabaseConnection()
		{
            // IsTemplate is switched off in both directions, so it is neither read from nor
            // written to the entity unless a subclass clears these flags.
            IsTemplate_Gemini2Poco_Ignore = true;
            IsTemplate_Poco2Gemini_Ignore = true;
			
		}

	#endregion

        #region CanCreate
        /// <summary>
        /// The result and msg come entirely from the base CheckMandatoryMembers, applied to the
        /// names listed in MandatoryMembers.
        /// </summary>
        public override bool CanCreate(out string msg)
        {
            return base.CheckMandatoryMembers(MandatoryMembers, out msg);
            
        }

        /// <summary>
        /// Entries are member names passed as strings, so they must match the field names exactly;
        /// renaming a field without updating this list breaks the check.
        /// </summary>
        private static readonly string[] MandatoryMembers =
		{
			"DisplayName"
			,"ConnectionString"

        };
        #endregion

        #region FillAutomatically
        /// <summary>
        /// e must be a TNT.DatabaseConnection, otherwise the cast throws InvalidCastException; base
        /// members are filled before this class's members.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            TNT.DatabaseConnection sourceObject = (TNT.DatabaseConnection)e;
            base.FillAutomatically(sourceObject, noid);
            #region referenceMembers
			// The Tenant is read only from the DatabaseConnectionTenant subtype and only when
			// ImportReferenceHandling has a Tenant key; a missing key or a null entity Tenant
			// leaves both Tenant and Tenant_Ref untouched.
			if (sourceObject is TNT.DatabaseConnectionTenant)
			{
				TNT.DatabaseConnectionTenant temp = sourceObject as TNT.DatabaseConnectionTenant;


				if (ImportReferenceHandling.ContainsKey(DatabaseConnectionTenant.MemberSchema.Tenant))
				{
					TNT.Tenant subReferencedObject = temp.Tenant;
					if (subReferencedObject != null)
					{
						ImportInfo importHandling = ImportReferenceHandling[DatabaseConnectionTenant.MemberSchema.Tenant];
						// A null ImportInfo means "reference only", so just the reference data is
						// filled; a non-null one embeds a full Tenant, passing on the same noid
						// and handling.
						if (importHandling == null)
						{
							this.Tenant_Ref = new Tenant.ReferenceObject();
							this.Tenant_Ref.Fill(subReferencedObject);
						}

						else
						{
							Tenant = new Tenant();
							Tenant.FillEmbedded(subReferencedObject, noid, importHandling);
						}
				    }
			    }
			}


		#endregion
        #region simpleMembers

            // Each member is copied only while its Gemini2Poco flag is false; unlike export, a
            // null from the entity is copied too and overwrites the field.
            if (!DisplayName_Gemini2Poco_Ignore)
            {   
                DisplayName = sourceObject.DisplayName;
            }
            

            if (!Server_Gemini2Poco_Ignore)
            {   
                Server = sourceObject.Server;
            }
            

            if (!Database_Gemini2Poco_Ignore)
            {   
                Database = sourceObject.Database;
            }
            

            if (!User_Gemini2Poco_Ignore)
            {   
                User = sourceObject.User;
            }
            

            if (!Password_Gemini2Poco_Ignore)
            {   
                Password = sourceObject.Password;
            }
            

            if (!ConnectionString_Gemini2Poco_Ignore)
            {   
                ConnectionString = sourceObject.ConnectionString;
            }
            

            if (!DBType_Gemini2Poco_Ignore)
            {   
                DBType = sourceObject.DBType;
            }
            

            // Because the constructor sets this flag, IsTemplate stays null after a fill unless
            // the flag is cleared first.
            if (!IsTemplate_Gemini2Poco_Ignore)
            {   
                IsTemplate = sourceObject.IsTemplate;
            }
            
        #endregion
        }
        #endregion


        /// <summary>
        /// The embedded Tenant is protected when the import entry for Tenant is non-null; only if
        /// there is no import key is the export entry checked instead, so the import key takes
        /// precedence. The password is handled afterwards.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
	        #region referenceMembers
	        if (ImportReferenceHandling.ContainsKey(DatabaseConnectionTenant.MemberSchema.Tenant))
	        {
	            if(ImportReferenceHandling[DatabaseConnectionTenant.MemberSchema.Tenant] != null)
	            {
	                this.Tenant?.Protect(dataProtector);
	            }
	        }
	        else if (ExportReferenceHandling.ContainsKey(DatabaseConnectionTenant.MemberSchema.Tenant))
	        {
	            if(ExportReferenceHandling[DatabaseConnectionTenant.MemberSchema.Tenant] != null)
	            {
	                this.Tenant?.Protect(dataProtector);
	            }
	        }

	        #endregion


            ProtectPassword(dataProtector);
        }
        /// <summary>
        /// Mirrors ProtectAutomatically, with the same import-before-export precedence for the
        /// Tenant, and then decrypts the password.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
	        #region referenceMembers
	        if (ImportReferenceHandling.ContainsKey(DatabaseConnectionTenant.MemberSchema.Tenant))
	        {
	            if(ImportReferenceHandling[DatabaseConnectionTenant.MemberSchema.Tenant] != null)
	            {
	                this.Tenant?.Unprotect(dataProtector);
	            }
	        }
	        else if (ExportReferenceHandling.ContainsKey(DatabaseConnectionTenant.MemberSchema.Tenant))
	        {
	            if(ExportReferenceHandling[DatabaseConnectionTenant.MemberSchema.Tenant] != null)
	            {
	                this.Tenant?.Unprotect(dataProtector);
	            }
	        }

	        #endregion


            UnprotectPassword(dataProtector);
        }



        #region Password Encryption

        /// <summary>
        /// Contains encrypted representation of <see cref="Password"/>.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PasswordEncrypted { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether <see cref="Password"/> is encrypted or plain text.<br/>
        /// If Password is encrypted, <see cref="PasswordEncrypted"/> contains encrypted data.
        /// </summary>
        public bool IsPasswordEncrypted { get; set; } = false;

        /// <summary>
        /// Can be used to enforce loading and saving unencrypted password.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        protected bool IgnoreProtectionForPassword { get; set; } = false;

        /// <summary>
        /// Uses Unprotect method of data protector on PasswordEncrypted and stores result in Password.
        /// </summary>
        /// <param name="dataProtector"></param>
        protected void UnprotectPassword(IDataProtector dataProtector)
        {
            // Returns early when there is nothing to decrypt or protection is bypassed, so a null
            // protector only throws when decryption is actually needed.
            if (!this.IsPasswordEncrypted || this.PasswordEncrypted == null || this.IgnoreProtectionForPassword)
                return;
            if (dataProtector == null)
                throw new ArgumentNullException(nameof(dataProtector), $"Can not get decrypted data of {nameof(this.PasswordEncrypted)} because protector is null.");

            string unprotected = dataProtector.Unprotect(this.PasswordEncrypted);
            // The flag is reset only after Unprotect succeeds, so a throwing protector leaves the
            // object still marked encrypted; PasswordEncrypted keeps its cipher text.
            IsPasswordEncrypted = false;
            Password = unprotected;
        }
        /// <summary>
        /// Uses Protect method of data protector on Password and stores result in PasswordEncrypted.
        /// Clears Password.
        /// </summary>
        /// <param name="dataProtector"></param>
        protected void ProtectPassword(IDataProtector dataProtector)
        {
            // The IsPasswordEncrypted check prevents double encryption. Example: Password "x" and
            // not encrypted gives PasswordEncrypted = Protect("x"), the flag becomes true and
            // Password becomes null, so a second call returns immediately.
            if (this.IsPasswordEncrypted || this.Password == null || this.IgnoreProtectionForPassword)
                return;
            if (dataProtector == null)
                throw new ArgumentNullException(nameof(dataProtector), $"Can not get encrypted data of {nameof(this.Password)} because protector is null.");

            this.PasswordEncrypted = dataProtector.Protect(this.Password);
            IsPasswordEncrypted = true;
            // Clear unprotected member
            Password = null;
        }

        #endregion

        #region reverse Gemini2Poco
            /// <summary>
            /// Entity-to-POCO switches read by FillAutomatically. They are marked JsonIgnore so
            /// they never travel in the payload, and all default to false except IsTemplate.
            /// </summary>
            [Newtonsoft.Json.JsonIgnore]
            protected bool DisplayName_Gemini2Poco_Ignore{ get; set; }

            [Newtonsoft.Json.JsonIgnore]
            protected bool Server_Gemini2Poco_Ignore{ get; set; }

            [Newtonsoft.Json.JsonIgnore]
            protected bool Database_Gemini2Poco_Ignore{ get; set; }

            [Newtonsoft.Json.JsonIgnore]
            protected bool User_Gemini2Poco_Ignore{ get; set; }

            [Newtonsoft.Json.JsonIgnore]
            protected bool Password_Gemini2Poco_Ignore{ get; set; }

            [Newtonsoft.Json.JsonIgnore]
            protected bool ConnectionString_Gemini2Poco_Ignore{ get; set; }

            [Newtonsoft.Json.JsonIgnore]
            protected bool DBType_Gemini2Poco_Ignore{ get; set; }

            [Newtonsoft.Json.JsonIgnore]
            protected bool IsTemplate_Gemini2Poco_Ignore{ get; set; }

            /// <summary>
            /// With every flag set, FillAutomatically copies no simple member; the Tenant reference
            /// is still governed by ImportReferenceHandling.
            /// </summary>
            protected void DeactivateAllGemini2Poco()
            {
                DisplayName_Gemini2Poco_Ignore = true;
                Server_Gemini2Poco_Ignore = true;
                Database_Gemini2Poco_Ignore = true;
                User_Gemini2Poco_Ignore = true;
                Password_Gemini2Poco_Ignore = true;
                ConnectionString_Gemini2Poco_Ignore = true;
                DBType_Gemini2Poco_Ignore = true;
                IsTemplate_Gemini2Poco_Ignore = true;
            }

        #endregion

        #region reverse Poco2Gemini
            /// <summary>
            /// POCO-to-entity switches read by ExportToGeminiObject, excluded from JSON like their
            /// Gemini2Poco counterparts.
            /// </summary>
            [Newtonsoft.Json.JsonIgnore]
            protected bool DisplayName_Poco2Gemini_Ignore{ get; set; }

            [Newtonsoft.Json.JsonIgnore]
            protected bool Server_Poco2Gemini_Ignore{ get; set; }

            [Newtonsoft.Json.JsonIgnore]
            protected bool Database_Poco2Gemini_Ignore{ get; set; }

            [Newtonsoft.Json.JsonIgnore]
            protected bool User_Poco2Gemini_Ignore{ get; set; }

            [Newtonsoft.Json.JsonIgnore]
            protected bool Password_Poco2Gemini_Ignore{ get; set; }

            [Newtonsoft.Json.JsonIgnore]
            protected bool ConnectionString_Poco2Gemini_Ignore{ get; set; }

            [Newtonsoft.Json.JsonIgnore]
            protected bool DBType_Poco2Gemini_Ignore{ get; set; }

            [Newtonsoft.Json.JsonIgnore]
            protected bool IsTemplate_Poco2Gemini_Ignore{ get; set; }

            /// <summary>
            /// With every flag set, ExportToGeminiObject writes no simple member to the entity.
            /// </summary>
            protected void DeactivateAllPoco2Gemini()
            {
                DisplayName_Poco2Gemini_Ignore = true;
                Server_Poco2Gemini_Ignore = true;
                Database_Poco2Gemini_Ignore = true;
                User_Poco2Gemini_Ignore = true;
                Password_Poco2Gemini_Ignore = true;
                ConnectionString_Poco2Gemini_Ignore = true;
                DBType_Poco2Gemini_Ignore = true;
                IsTemplate_Poco2Gemini_Ignore = true;
            }

        #endregion

        #region ExportToGeminiObject
    	/// <summary>
    	/// The same cast rule as FillAutomatically applies. A member is written only when its flag
    	/// is false and its value is non-null, so null means "keep the entity's value", never
    	/// "clear it".
    	/// </summary>
    	public override void ExportToGeminiObject(SellenorDBEntity entity)
    	{
    	    TNT.DatabaseConnection sourceObject = (TNT.DatabaseConnection)entity;
    		base.ExportToGeminiObject(sourceObject);
            #region simpleMembers

                if (!DisplayName_Poco2Gemini_Ignore && DisplayName != null)
                {
                    sourceObject.DisplayName = DisplayName;
                }
            

                if (!Server_Poco2Gemini_Ignore && Server != null)
                {
                    sourceObject.Server = Server;
                }
            

                if (!Database_Poco2Gemini_Ignore && Database != null)
                {
                    sourceObject.Database = Database;
                }
            

                if (!User_Poco2Gemini_Ignore && User != null)
                {
                    sourceObject.User = User;
                }
            

                // Password is also held back while IsPasswordEncrypted is true, so cipher text
                // never reaches the entity's Password.
                if (!Password_Poco2Gemini_Ignore && !this.IsPasswordEncrypted && Password != null)
                {
                    sourceObject.Password = Password;
                }
            

                if (!ConnectionString_Poco2Gemini_Ignore && ConnectionString != null)
                {
                    sourceObject.ConnectionString = ConnectionString;
                }
            

                if (!DBType_Poco2Gemini_Ignore && DBType != null)
                {
                    sourceObject.DBType = DBType.Value;
                }
            

                if (!IsTemplate_Poco2Gemini_Ignore && IsTemplate != null)
                {
                    sourceObject.IsTemplate = IsTemplate.Value;
                }
            
            #endregion
    	}

    	#endregion

        #region ExportReferencedObjects
    	/// <summary>
    	/// The Tenant is written back only for the DatabaseConnectionTenant subtype and only when
    	/// ExportReferenceHandling has a Tenant key.
    	/// </summary>
    	public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
    	{
    	    TNT.DatabaseConnection sourceObject = (TNT.DatabaseConnection)entity;
    		base.ExportReferencedObjects(ctx, sourceObject);
            #region referenceMembers
			if (sourceObject is TNT.DatabaseConnectionTenant)
			{
				TNT.DatabaseConnectionTenant temp = sourceObject as TNT.DatabaseConnectionTenant;


				if (ExportReferenceHandling.ContainsKey(DatabaseConnectionTenant.MemberSchema.Tenant))
				{
				    ExportInfo exportHandling = ExportReferenceHandling[DatabaseConnectionTenant.MemberSchema.Tenant];
				    // A non-null ExportInfo sends the embedded Tenant to the change log, honouring
				    // LogAsReference, and to the context, passing IsCreating(temp). A null one
				    // sends only Tenant_Ref. Either branch does nothing when its member is null.
				    if(exportHandling != null)
				    {
				        if(this.Tenant != null)
				        {
							Services.SetChangeLogObject<DatabaseConnection, Tenant>(this, DatabaseConnectionTenant.MemberSchema.Tenant, this.Tenant, exportHandling.LogAsReference);
						    Services.SetSingleObject<Tenant, TNT.Tenant>(ctx, this.Tenant, temp, DatabaseConnectionTenant.MemberSchema.Tenant, IsCreating(temp), exportHandling);
						}
					}
				    else
				    {
				        if(this.Tenant_Ref != null)
				        {
				            Services.SetChangeLogReference<DatabaseConnection, Tenant.ReferenceObject>(this, DatabaseConnectionTenant.MemberSchema.Tenant, this.Tenant_Ref);
 							Services.SetSingleReference<Tenant.ReferenceObject, TNT.Tenant>(ctx, Tenant_Ref, temp, DatabaseConnectionTenant.MemberSchema.Tenant);
 						}
					}
				}
			}

			#endregion
    	}

    	#endregion

        #region ReferenceObject
    	/// <summary>
    	/// Lightweight reference form that hides the base ReferenceObject with new; after the base
    	/// fill it adds the entity's DisplayName, using the same cast rule.
    	/// </summary>
    	public new class ReferenceObject : SellenorDBEntityTenant.ReferenceObject
    	{
			protected override void FillAutomatically(SellenorDBEntity e)
			{
				TNT.DatabaseConnection sourceObject = (TNT.DatabaseConnection)e;
				base.FillAutomatically(sourceObject);
				 this.DisplayName = sourceObject.DisplayName;
			}
    	}
		#endregion
    }

}

/*
 * Tenant variant whose constructor stops import of AppliedMasterConfigDate and removes the
 * MasterConfig and AppliedMasterConfig import reference entries. After the base manual fill, it
 * clears Servers_Ref and encrypts the listed password fields that are set.
 */
using System.Collections.Generic;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using MemberSchema = TNT.Tenant.MemberSchema;
using MelvoRa.Cymerel.Util;

namespace TNT.Poco {
    public  class TenantForMe : Tenant
    {
		public TenantForMe() { 
            AppliedMasterConfigDate_Gemini2Poco_Ignore = true;
            ImportReferenceHandling.Remove(MemberSchema.MasterConfig);
            ImportReferenceHandling.Remove(MemberSchema.AppliedMasterConfig);
        }

        protected override void FillManually(SellenorDBEntity e, bool noid)
        {
            base.FillManually(e, noid);


            Servers_Ref = null;

            // The key is a fresh string from CreateUniqueString, held only by this local crypt
            // object. Each field goes by ref so Encrypt can replace it, and the null checks skip
            // unset passwords and absent parent objects.
            SellenorDBCryptPassword crypt = new SellenorDBCryptPassword(StringTools.CreateUniqueString());
            if (AllAccessPassword != null)
                crypt.Encrypt(ref AllAccessPassword);
            if (Database?.Password != null)
                crypt.Encrypt(ref Database.Password);
            if (DirectoryAD?.ADPassword != null)
                crypt.Encrypt(ref DirectoryAD.ADPassword);
            if (DirectoryAD?.EWSScanPassword != null)
                crypt.Encrypt(ref DirectoryAD.EWSScanPassword);
            if (DirectoryAzure?.ADPassword != null)
                crypt.Encrypt(ref DirectoryAzure.ADPassword);
            if (Relay?.Password != null)
                crypt.Encrypt(ref Relay.Password);
        }
    }
}

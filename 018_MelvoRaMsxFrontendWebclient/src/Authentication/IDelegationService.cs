/*
 * Checks and lists delegations between users, generic over a delegation type that must derive from
 * Delegation and have a parameterless constructor. Both Check methods return void, so a failed
 * check cannot be reported through a return value. GetDelegations maps the delegations into a POCO
 * list. GetUser resolves a user by unique id with optional directory parameters.
 */
using MelvoRa.Msx.Directory;
using MelvoRa.Msx.Frontend.Serializing;
using System.Threading.Tasks;
using NEGro = MelvoRa.Gemini.Poco;
using NEGre = MelvoRa.Gemini;
using NEOA = ObjAccess;
using Newtonsoft.Json;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    public interface IDelegationService
    {
        void CheckOwnedPermissions<TGeminiDelegationType>(TGeminiDelegationType delegationType, User user)
           where TGeminiDelegationType : NEOA.Delegation, new();
        /// <summary>
        /// Works inside a caller-supplied database context and checks one action from delegatedFrom
        /// to delegatedTo; additionalCheckSe defaults to null.
        /// </summary>
        void CheckDelegation<TGeminiDelegationType>(NEGre.SellenorDBContext context, User delegatedTo, User delegatedFrom, string action, bool checkIfPermissionOwned, NEGre.SellenorRFLSchemaElement additionalCheckSe = null)
           where TGeminiDelegationType : NEOA.Delegation, new();
        Task<NEGro.SellenorList<TPocoType>> GetDelegations<TPocoType, TGeminiDelegationType>()
            where TPocoType : NEGro.PocoEntity, new()
            where TGeminiDelegationType : NEOA.Delegation, new();
        User GetUser(string uniqueId, IAdditionalParameters directoryParameters = null);
    }
}

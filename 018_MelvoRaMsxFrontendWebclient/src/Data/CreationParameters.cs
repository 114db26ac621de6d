using System;
using System.Collections.Generic;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Authentication;

namespace MelvoRa.Msx.Frontend.Webclient.Data
{
    /// <summary>
    /// Hooks around creating an entity from a poco; access rights for the current user (and the
    /// additional users) are created unless CreateAccessRights is false.
    /// </summary>
    public class CreationParameters<TGeminiType> : UpdateParameters<TGeminiType>
        where TGeminiType : SellenorDBEntity, new()
    {
        public bool CreateAccessRights { get; set; } = true;
        public bool CheckIfCreationPossible { get; set; }
        public Action<SellenorDBContext> BeforeObjectCreation { get; set; }
        /// <summary>
        /// Gives the entity to start from; when it returns null a new entity is created.
        /// </summary>
        public Func<SellenorDBContext, TGeminiType> GetTemplate { get; set; }
        /// <summary>
        /// Schemata that may not be created through this call.
        /// </summary>
        public IEnumerable<SellenorRFLSchema> DisallowedSchemata { get; set; }
        public IEnumerable<User> AdditionalFullAccess { get; set; }
        public IEnumerable<User> AdditionalViewAccess { get; set; }
    }
}

/*
 * Turns the id of a user request into a DecryptedData object. It rejects request versions below 4
 * and decrypts the id with the type's static key bytes. The injected factory then builds the
 * result from the base URI and the plain text, and the version and raw id are set on it.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Extensions.Logging;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.ConfigData.WebClient;
using Microsoft.Extensions.Options;
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.UserRequests
{
    public class UserRequestDecoder : IUserRequestDecoder
    {
        private readonly IDecryptedDataFactory _decryptedDataFactory;
        private readonly ILogger<UserRequestDecoder> _logger;

        public UserRequestDecoder(ILogger<UserRequestDecoder> logger, IDecryptedDataFactory decryptedDataFactory)
        {
            _logger = logger;
            _decryptedDataFactory = decryptedDataFactory;
        }

        public DecryptedData DecodeRequest(long ver, string id, string requestBaseUri)
        {
            if (ver < 4)
                throw new ExceptionBadRequest("Cannot process requests before version 4");

            var sellenorDBCryptPassword = new SellenorDBCryptPassword(Pwd);

            // Each underscore in the id becomes '+' before decryption; result.Id still gets the
            // unchanged id, underscores included.
            string encryptedString = id.Replace("_", "+");

            // Decrypt writes the plain text back into encryptedString through ref; a false return
            // becomes a bad request.
            if (!sellenorDBCryptPassword.Decrypt(ref encryptedString))
                throw new ExceptionBadRequest("Requested string could not be decrypted");

            var result = _decryptedDataFactory.Create(requestBaseUri, encryptedString);

            result.Ver = ver;
            result.Id = id;

            return result;
        }

        private static readonly byte[] Pwd = Encoding.ASCII.GetBytes("REQUEST_KEY_PLACEHOLDER");
    }
}

/*
 * Exception for a token of the wrong type, mapped to HTTP 403 Forbidden, with a message that names
 * both the given token type and the expected one.
 */
using System.Net;

namespace MelvoRa.Msx.Frontend.Webclient.Exceptions
{
    /// <summary>
    ///     Exception endet mit 403 Forbidden
    /// </summary>
    public class ExceptionBadTokenType : ExceptionStatusCode
    {
        /// <summary>
        ///     Erzeugung
        /// </summary>
        public ExceptionBadTokenType(ObjAccess.Root.TokenType given, ObjAccess.Root.TokenType expected)
            : base(HttpStatusCode.Forbidden, CreateDescription(given, expected))
        {
        }

        /// <summary>
        ///     Erzeugung
        /// </summary>
        public ExceptionBadTokenType(string domain, ObjAccess.Root.TokenType given,
            ObjAccess.Root.TokenType expected)
            : base(HttpStatusCode.Forbidden, domain, CreateDescription(given, expected))
        {
        }

        /// <summary>
        /// Both values appear in the message through their enum string forms. The domain overload
        /// does not alter this text, because the base class keeps the domain apart from the
        /// description.
        /// </summary>
        private static string CreateDescription(ObjAccess.Root.TokenType given, ObjAccess.Root.TokenType expected)
        {
            return
                string.Format("Token of type {0} is not valid for this operation. Expected token type(s): {1}",
                    given.ToString(), expected);
        }
    }
}

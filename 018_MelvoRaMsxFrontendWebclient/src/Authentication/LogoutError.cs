/*
 * Carries an immutable logout error message; instances are made only through Create, since the
 * constructor is private.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    public sealed class LogoutError
    {
        private LogoutError(string message)
        {
            Message = message;
        }

        public string Message { get; }
        public static LogoutError Create(string message)
        {
            return new LogoutError(message);
        }
    }
}

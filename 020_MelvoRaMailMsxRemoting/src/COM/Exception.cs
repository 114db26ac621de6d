namespace MelvoRa.Mail.Msx.Remoting.COM
{
    /// <summary>
    /// Base of the errors the COM client raises; the return code goes into the HResult.
    /// </summary>
    internal class Exception : System.Exception
    {
        internal enum RetCodes
        {
            NotInitialized = 1,
            NoEndPointFound,
            Unauthorized
        }

        internal Exception(string what, RetCodes ReturnCode) : base(what)
        {
            HResult = unchecked((int)0x88880000) + (int)ReturnCode;
        }
    }

    internal class NotInitializedException : Exception
    {
        internal NotInitializedException(string what) : base(what, RetCodes.NotInitialized)
        { }
    }

    internal class NoEndPointFoundException : Exception
    {
        internal NoEndPointFoundException(string what) : base(what, RetCodes.NoEndPointFound)
        { }
    }
}

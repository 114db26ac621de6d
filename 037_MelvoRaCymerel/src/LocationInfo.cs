/*
 * Captures where a call came from by walking the current stack trace past a given boundary type.
 * The first frame outside that type is turned into file, line, method, class and namespace
 * strings, together with the process name and the OS thread id. If no such frame is found, or the
 * stack cannot be read, every field that is set holds the placeholder "?". FullInfo is built once
 * at construction and is what ToString returns.
 */
namespace MelvoRa.Cymerel
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    ///     The internal representation of caller location information.
    /// </summary>
    public class LocationInfo
    {
        #region constructors

        /// <summary>
        ///     Constructor for standard (System.Diagnostics) StackFrame
        /// </summary>
        private LocationInfo(StackFrame frame)
        {
            // The file name comes from debug symbols, so the file-based fields can be null when
            // symbols are not available.
            FullFileName = frame.GetFileName();
            PathName = Path.GetDirectoryName(FullFileName);
            FileName = Path.GetFileName(FullFileName);
            // A frame without line information gives 0, which is formatted as "0".
            LineNumber = frame.GetFileLineNumber().ToString(NumberFormatInfo.InvariantInfo);

            ProcessName = Process.GetCurrentProcess().ProcessName;
            // Formatted as uppercase hex with at least four digits; for example, thread id 4660
            // becomes "1234".
            UnmanagedThreadId = GetCurrentWin32ThreadId().ToString("X4");

            // When there is no method or no declaring type, ClassName and Namespace stay null and
            // appear as empty text in FullInfo.
            var method = frame.GetMethod();
            if (method != null)
            {
                MethodName = method.Name;
                if (method.DeclaringType != null)
                {
                    ClassName = method.DeclaringType.Name;
                    Namespace = method.DeclaringType.Namespace;
                }
            }

            FullInfo = GenerateFullInfo();
        }

        /// <summary>
        ///     Constructor
        /// </summary>
        private LocationInfo()
        {
            ClassName = NA;
            FullFileName = NA;
            FileName = NA;
            PathName = NA;
            LineNumber = NA;
            MethodName = NA;
            ProcessName = NA;
            UnmanagedThreadId = NA;
            FullInfo = NA;
        }

        #endregion constructors

        #region properties

        /// <summary>
        /// Directory part of FullFileName, taken from the same frame.
        /// </summary>
        public string PathName { get; }

        /// <summary>
        ///     File name
        /// </summary>
        public string FileName { get; }

        /// <summary>
        ///     Caller's class name
        /// </summary>
        public string ClassName { get; }

        /// <summary>
        ///     Caller's class namespace.
        /// </summary>
        public string Namespace { get; }

        /// <summary>
        ///     Full path of the caller's source file.
        /// </summary>
        public string FullFileName { get; }

        /// <summary>
        /// Composed once by GenerateFullInfo, or set to "?" by the fallback constructor.
        /// </summary>
        public string FullInfo { get; }

        /// <summary>
        ///     Caller's line number.
        /// </summary>
        public string LineNumber { get; }

        /// <summary>
        ///     Caller's method name.
        /// </summary>
        public string MethodName { get; }

        /// <summary>
        ///     process name
        /// </summary>
        public string ProcessName { get; }

        /// <summary>
        /// The OS thread id in hex, not the managed thread id.
        /// </summary>
        public string UnmanagedThreadId { get; }

        #endregion properties

        /// <summary>
        /// Uses LocationInfo itself as the boundary, so Previous skips its own frame and this one
        /// and returns the frame of whoever called Here.
        /// </summary>
        public static LocationInfo Here() => Previous(typeof(LocationInfo));

        /// <summary>
        /// Takes the first frame that lies outside the boundary type, after the boundary type's
        /// frames. For example, if a logger type L calls Previous(typeof(L)) from L.Info, the
        /// frames are Previous, L.Info and the user method. The first loop stops at L.Info (index
        /// 1) and the second moves on to the user method (index 2). A null boundary type skips
        /// straight to the placeholder result.
        /// </summary>
        public static LocationInfo Previous(Type callerStackBoundaryDeclaringType)
        {
            if (callerStackBoundaryDeclaringType != null)
            {
                try
                {
                    // Passing true asks the stack trace for file and line information, which the
                    // frame constructor reads.
                    var st = new StackTrace(true);

                    // find the first frame of the boundary type
                    var frameIndex = 0;
                    // Frames above the boundary, such as Previous itself when the boundary is
                    // another type, are passed over here.
                    while (frameIndex < st.FrameCount)
                    {
                        var frame = st.GetFrame(frameIndex);
                        if ((frame != null) && (frame.GetMethod().DeclaringType == callerStackBoundaryDeclaringType))
                        {
                            break;
                        }

                        frameIndex++;
                    }

                    // skip the frames of the boundary type
                    while (frameIndex < st.FrameCount)
                    {
                        var frame = st.GetFrame(frameIndex);
                        if ((frame != null) && (frame.GetMethod().DeclaringType != callerStackBoundaryDeclaringType))
                        {
                            break;
                        }

                        frameIndex++;
                    }

                    // Running past the last frame means the boundary type was never found, or
                    // nothing called it; this is logged, and the placeholder result follows.
                    if (frameIndex < st.FrameCount)
                    {
                        var frame = st.GetFrame(frameIndex);
                        if (frame != null)
                        {
                            return new LocationInfo(frame);
                        }
                    }
                    else
                    {
                        Trace.WriteLine("LocationInfo: No StackFrame could be located - callerStackBoundaryDeclaringType: " + callerStackBoundaryDeclaringType);
                    }
                }
                catch (SecurityException secEx)
                {
                    // This security exception will occur if the caller does not have
                    // some undefined set of SecurityPermission flags.
                    Trace.WriteLine(
                        "LocationInfo: Security exception while trying to get caller stack frame. Error Ignored. Location Information Not Available. " + secEx);
                }
            }

            // Reached for a null boundary type, a missing or null frame, or a security exception.
            return new LocationInfo();
        }

        public override string ToString()
        {
            return FullInfo;
        }

        /// <summary>
        ///     Gets the current thread ID as unmanaged Win32 type.
        /// </summary>
        [DllImport("Kernel32", EntryPoint = "GetCurrentThreadId", ExactSpelling = true)]
        public static extern int GetCurrentWin32ThreadId();

        private string GenerateFullInfo()
        {
            return Namespace + '.' + ClassName + '.' + MethodName + '(' + FullFileName + ':' + LineNumber + ')';
        }

        /// <summary>
        /// Placeholder that the fallback constructor puts in each field it sets.
        /// </summary>
        private const string NA = "?";
    }
}

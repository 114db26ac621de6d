/*
 * Records where code was called from. It walks the current stack trace past the frames of a given
 * boundary type, then stores the file, line, method, class, namespace, process name and native
 * thread id of the first frame beyond them. If no such frame is found, or stack access is denied,
 * it returns a placeholder whose values are "?". FullInfo is built once in the constructor, and
 * ToString returns it.
 */
namespace MelvoRa.Cymerel
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;

    public class LocationInfo
    {
        /// <summary>
        /// This placeholder is used when no caller frame is available. Namespace stays null here.
        /// </summary>
        private LocationInfo()
        {
            this.ClassName = "?";
            this.FullFileName = "?";
            this.FileName = "?";
            this.PathName = "?";
            this.LineNumber = "?";
            this.MethodName = "?";
            this.ProcessName = "?";
            this.UnmanagedThreadId = "?";
            this.FullInfo = "?";
        }

        private LocationInfo(StackFrame frame)
        {
            // File and line come from debug symbols. Without them the file name is null and the
            // line number is 0, so the path parts are null too.
            this.FullFileName = frame.GetFileName();
            this.PathName = Path.GetDirectoryName(this.FullFileName);
            this.FileName = Path.GetFileName(this.FullFileName);
            this.LineNumber = frame.GetFileLineNumber().ToString(NumberFormatInfo.InvariantInfo);
            this.ProcessName = Process.GetCurrentProcess().ProcessName;
            // The id is written as at least four uppercase hex digits; for example, id 26 gives
            // "001A".
            this.UnmanagedThreadId = GetCurrentWin32ThreadId().ToString("X4");

            MethodBase methodBase = frame.GetMethod();
            // If no method info is available, MethodName, ClassName and Namespace stay null and
            // show as empty text in FullInfo.
            if (methodBase != null)
            {
                this.MethodName = methodBase.Name;
                if (methodBase.DeclaringType != null)
                {
                    this.ClassName = methodBase.DeclaringType.Name;
                    this.Namespace = methodBase.DeclaringType.Namespace;
                }
            }

            this.FullInfo = this.GenerateFullInfo();
        }

        /// <summary>
        /// This is the native thread id from kernel32, which differs from the managed thread id.
        /// </summary>
        [DllImport("Kernel32", EntryPoint = "GetCurrentThreadId", ExactSpelling = true)]
        public static extern int GetCurrentWin32ThreadId();

        /// <summary>
        /// Using LocationInfo as the boundary skips Here and Previous themselves, so the result is
        /// the frame that called Here.
        /// </summary>
        public static LocationInfo Here() => Previous(typeof(LocationInfo));

        public static LocationInfo Previous(Type callerStackBoundaryDeclaringType)
        {
            if (callerStackBoundaryDeclaringType != null)
            {
                try
                {
                    // Passing true asks for file and line information in each frame.
                    StackTrace stack = new StackTrace(true);
                    int i = 0;
                    // The first loop finds the first frame of the boundary type, and the second
                    // skips all consecutive frames of it, so the next frame is the caller. For
                    // example, from Here the frames are Previous(0), Here(1) and Caller(2): the
                    // first loop stops at 0 and the second stops at 2.
                    while (i < stack.FrameCount)
                    {
                        StackFrame frame = stack.GetFrame(i);
                        if (frame != null && frame.GetMethod().DeclaringType == callerStackBoundaryDeclaringType)
                        {
                            break;
                        }
                        i++;
                    }

                    while (i < stack.FrameCount)
                    {
                        StackFrame frame2 = stack.GetFrame(i);
                        if (frame2 != null && frame2.GetMethod().DeclaringType != callerStackBoundaryDeclaringType)
                        {
                            break;
                        }
                        i++;
                    }

                    if (i < stack.FrameCount)
                    {
                        StackFrame frame3 = stack.GetFrame(i);
                        if (frame3 != null)
                        {
                            return new LocationInfo(frame3);
                        }
                    }
                    else
                    {
                        // Reached when the boundary type is not on the stack, or when only its
                        // frames are. It then falls through to the placeholder.
                        Trace.WriteLine("LocationInfo: No StackFrame could be located - callerStackBoundaryDeclaringType: " + callerStackBoundaryDeclaringType);
                    }
                }
                catch (System.Security.SecurityException e)
                {
                    Trace.WriteLine("LocationInfo: Security exception while trying to get caller stack frame. Error Ignored. Location Information Not Available. " + e);
                }
            }

            return new LocationInfo();
        }

        public string PathName { get; }

        public string FileName { get; }

        public string ClassName { get; }

        public string Namespace { get; }

        public string FullFileName { get; }

        public string FullInfo { get; }

        public string LineNumber { get; }

        public string MethodName { get; }

        public string ProcessName { get; }

        public string UnmanagedThreadId { get; }

        public override string ToString() => FullInfo;

        private string GenerateFullInfo() => Namespace + '.' + ClassName + '.' + MethodName + '(' + FullFileName + ':' + LineNumber + ')';


        private const string NA = "?";
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using MelvoRa.Cymerel.Logging;

namespace MelvoRa.Cymerel.Locking
{
    /// <summary>
    /// Implements a file locking mechanism between processes.
    /// </summary>
    public class SellenorFileLock
    {
        /// <summary>
        /// Path of the shared resource; the lock itself is a separate file next to it, named after
        /// this path plus ".lck".
        /// </summary>
        private readonly string _filename;

        /// <summary>
        /// Creates an ILock object for a specific shared resource identified by its filename
        /// </summary>
        /// <param name="filename">Filename of the shared resource for which to return the ILock object</param>
        public SellenorFileLock(string filename)
        {
            _filename = filename;
        }

        /// <summary>
        /// Try to get a lock on the given file without time limit.
        /// This method will throw a <see cref="TimeoutException"/> if locking the file is impossible.
        /// </summary>
        public static void Lock(string fileToLock, string username)
        {
            // Infinite is about 49.7 days, so this still throws if the lock stays held for longer.
            Lock(fileToLock, username, Infinite);
        }

        /// <summary>
        /// Try to get a lock on the given file for a given amount of time.
        /// This method will throw a <see cref="TimeoutException"/> if locking the file is impossible.
        /// </summary>
        public static void Lock(string fileToLock, string username, SellenorDuration timeout)
        {
            if (!TryLock(fileToLock, username, timeout))
            {
                // This is the nested SellenorFileLock.TimeoutException, not System.TimeoutException;
                // callers must catch this type.
                throw new TimeoutException("Could not lock file '" + fileToLock + "'!");
            }
        }

        /// <summary>
        /// Try to get a lock on the given file without time limit.
        /// Returns <c>false</c> if locking the file fails.
        /// </summary>
        public static bool TryLock(string fileToLock, string username)
        {
            return TryLock(fileToLock, username, out _, Infinite);
        }

        /// <summary>
        /// Try to get a lock on the given file for a given amount of time.
        /// Returns <c>false</c> if locking the file fails.
        /// </summary>
        public static bool TryLock(string fileToLock, string username, SellenorDuration timeout)
        {
            return TryLock(fileToLock, username, out _, timeout);
        }

        /// <summary>
        /// Try to get a lock on the given file for a given amount of time.
        /// Returns <c>false</c> if locking the file fails and provides the user holding the lock.
        /// </summary>
        public static bool TryLock(string fileToLock, string username, out string lockingUser, SellenorDuration timeout)
        {
            // The wait is measured from here, so time spent in the first attempt counts toward the
            // timeout.
            SellenorDateTime beginTime = SellenorDateTime.Now;
            string lockedFile = CreateLockFilename(fileToLock);
            lockingUser = null;
            while (true)
            {
                // The info string is rebuilt on each attempt so its time stamp records the attempt
                // that succeeded.
                string lockInfo = CreateLockInfoString(fileToLock, username);
                // CreateNew fails whenever the lock file exists, which makes creating it the
                // atomic acquire step between processes.
                if (WriteFileExclusiveNotExisting(lockedFile, lockInfo, out _))
                {
                    return true;
                }
                // Checked only after a failed attempt, so at least one attempt is made even with a
                // zero timeout.
                if ((SellenorDateTime.Now - timeout) > beginTime)
                {
                    break;
                }
                // Polls about five times per second until the lock file is gone or the time runs
                // out.
                Thread.Sleep(200);
            }
            List<string> lockFileLines;
            // Reading the holder is done only for the warning and lockingUser; a failed read still
            // returns false.
            if (!ReadFileDenyWriteOrDelete(lockedFile, out lockFileLines, out string readFailure))
            {
                Log.CSB.Warn("Could not read from lock file '" + lockedFile + "' (trylock).");
            }
            StringBuilder warning = new StringBuilder();
            warning.Append("Could not lock configuration in " + timeout.AsString(true, false) + ".");
            if (lockFileLines != null && lockFileLines.Count != 0)
            {
                // The first line is the readable "Locked file ... at ... by ..." sentence written
                // by CreateLockInfoString.
                warning.Append(" " + lockFileLines[0]);
                // The last line holds the raw username, matching the layout written by
                // CreateLockInfoString.
                lockingUser = lockFileLines[lockFileLines.Count - 1];
            }
            else if (!string.IsNullOrEmpty(readFailure))
            {
                warning.Append(" " + readFailure);
            }
            if (string.IsNullOrEmpty(lockingUser))
            {
                // Ensures callers always get a non-empty name when the lock was not acquired.
                lockingUser = "(unknown user)";
            }
            Log.CSB.Warn(warning);
            return false;
        }

        /// <summary>
        /// Unlike TryLock, this takes the lock even when another user holds it, by overwriting the
        /// lock file.
        /// </summary>
        public static bool Steal(string fileToLock, string username)
        {
            return Steal(fileToLock, username, Infinite);
        }

        public static bool Steal(string fileToLock, string username, SellenorDuration timeout)
        {
            SellenorDateTime beginTime = SellenorDateTime.Now;
            string lockFilename = CreateLockFilename(fileToLock);
            while (true)
            {
                string lockInfo = CreateLockInfoString(fileToLock, username);
                // OpenOrCreate succeeds whether or not the lock file exists; it fails only while
                // another process has the file open.
                if (OverwriteFileExclusive(lockFilename, lockInfo, out var reason))
                {
                    return true;
                }
                // Same timing rule as TryLock: one attempt is always made and the timeout is
                // checked only after a failure.
                if ((SellenorDateTime.Now - timeout) > beginTime)
                {
                    Log.CSB.Warn($"Could not steal lock file '{lockFilename}' in {timeout}: {reason}.");
                    return false;
                }
                Thread.Sleep(200);
            }
        }

        /// <summary>
        /// Retrieves the name of the user that has locked the file
        /// </summary>
        /// <param name="lockedFile">file that needs to be verified</param>
        /// <param name="lockingUser">User that locked the file</param>
        /// <returns>True if we can determine if there is lock on the given file</returns>
        /// <remarks>Takes into account that lock files can have faulty formatting (i.e emty files)</remarks>
        public static bool GetLockingUser(string lockedFile, out string lockingUser)
        {
            // Left empty unless a lock file was read with at least one line.
            lockingUser = string.Empty;
            string lockFile = CreateLockFilename(lockedFile);
            List<string> lockFileLines;
            try
            {
                // A missing lock file means no lock and is logged at Debug level only, since it is
                // the normal case.
                if (!File.Exists(lockFile))
                {
                    Log.CSB.Debug("Lock file '" + lockFile + "' was not found. NO Lock");
                    return false;
                }
                if (!ReadFileDenyWriteOrDelete(lockFile, out lockFileLines, out _))
                {
                    Log.CSB.Warn("Could not read from lock file '" + lockFile + "'. NO Lock");
                    return false;
                }
                else if (lockFileLines != null && lockFileLines.Count != 0)
                {
                    // Returns the last line even if it is empty, as when the lock was taken with a
                    // null or empty username.
                    lockingUser = lockFileLines[lockFileLines.Count - 1];
                    return true;
                }
            }
            catch (Exception exception)
            {
                Log.CSB.Fatal("Could not check lock file for '" + lockedFile + "' (" + exception.Message + "). Must remove lock file '" + lockFile + "' manually.");
                return false;
            }
            return false;
        }

        public static bool HasLock(string lockedFile, string username)
        {
            string lockingUser;
            // Usernames are compared case-insensitively with the invariant culture, the same rule
            // Unlock uses.
            return GetLockingUser(lockedFile, out lockingUser) && String.Equals(lockingUser, username ?? string.Empty, StringComparison.InvariantCultureIgnoreCase);
        }

        public static bool Unlock(string lockedFile, string username)
        {
            string lockFile = CreateLockFilename(lockedFile);
            List<string> lockFileLines;
            try
            {
                // A missing lock file counts as already unlocked and returns true.
                if (!File.Exists(lockFile))
                {
                    Log.CSB.Warn("Lock file '" + lockFile + "' was not found to unlock. Unlocked anyway...");
                    return true;
                }
                if (!ReadFileDenyWriteOrDelete(lockFile, out lockFileLines, out _))
                {
                    Log.CSB.Warn("Could not read from lock file '" + lockFile + "' (unlock).");
                }
                if (lockFileLines != null && lockFileLines.Count != 0)
                {
                    string lockingUser = lockFileLines[lockFileLines.Count - 1];
                    // Another user's name on the last line means the lock was stolen; that lock
                    // file is kept and false is returned.
                    if (!string.Equals(lockingUser, username ?? string.Empty, StringComparison.InvariantCultureIgnoreCase))
                    {
                        Log.CSB.Info("Lock file '" + lockFile + "' is locked by '" + lockingUser + "', not '" + username + "' as expected. LEAVING stolen lock file.");
                        return false;
                    }
                }
                // Any IOException here, for example while another process reads the file, is
                // caught below and reported as Fatal.
                File.Delete(lockFile);
            }
            catch (Exception exception)
            {
                Log.CSB.Fatal("Could not unlock '" + lockedFile + "' (" + exception.Message + "). Must remove lock file '" + lockFile + "' manually.");
                return false;
            }
            return true;
        }

        public void Lock(String username)
        {
            Lock(_filename, username, Infinite);
        }

        public void Lock(String username, SellenorDuration timeout)
        {
            Lock(_filename, username, timeout);
        }

        public Boolean TryLock(String username)
        {
            return TryLock(_filename, username, Infinite);
        }

        public Boolean TryLock(String username, SellenorDuration timeout)
        {
            return TryLock(_filename, username, timeout);
        }


        public bool Steal(string username)
        {
            return Steal(_filename, username, Infinite);
        }

        public bool Steal(string username, SellenorDuration timeout)
        {
            return Steal(_filename, username, timeout);
        }

        public Boolean Unlock(String username)
        {
            return Unlock(_filename, username);
        }

        /// <summary>
        /// Nested exception type thrown by Lock; it shares its name with System.TimeoutException
        /// but is a separate type.
        /// </summary>
        public class TimeoutException : Exception
        {
            public TimeoutException(string message)
                : base(message)
            {
            }
        }

        /// <summary>
        /// A RAII class that locks a given file for the lifetime of it's instance.
        /// Use it like this in a well defined scope:
        /// <code>
        /// using(new SellenorFileLock.Access("filename.txt", "username", plenty_of_time)) 
        /// {
        ///   // Do stuff
        /// } // Automatic unlock when leaving scope
        /// </code>
        /// </summary>
        public sealed class Access : IDisposable
        {
            /// <summary>
            /// Instances of this class exist only once the lock is held: if Lock throws in the
            /// constructor, no object is created and Dispose never runs.
            /// </summary>
            private readonly SellenorFileLock _lock;
            private readonly string _username;
            /// <summary>
            /// Locks a given file without time limit.
            /// </summary>
            /// <param name="lck">The file that will be locked.</param>
            /// <param name="username">The username that will be saved in the lock file.</param>
            public Access(SellenorFileLock lck, string username) : this(lck, username, Infinite)
            {
            }

            /// <summary>
            /// Locks a given file for given timeout.
            /// </summary>
            ///<param name="lck">The file that will be locked.</param>
            /// <param name="username">The username that will be saved in the lock file.</param>
            /// <param name="timeout">How long the RAII will wait for Acquiring the lock.</param>
            public Access(SellenorFileLock lck, string username, SellenorDuration timeout)
            {
                _username = username;
                _lock = lck;
                // Throws SellenorFileLock.TimeoutException when the lock is not acquired within
                // timeout.
                _lock.Lock(_username, timeout);
            }

            /// <summary>
            /// Dispose the RAI Object and Unlock the file.
            /// </summary>
            public void Dispose()
            {
                // The unlock result is discarded, so a stolen lock is left in place without any
                // error.
                _lock.Unlock(_username);
            }
        }

        private static String CreateLockFilename(String fileToLock)
        {
            // The lock file sits next to the resource, e.g. "config.xml" is locked through
            // "config.xml.lck".
            return fileToLock + ".lck";
        }

        private static String CreateLockInfoString(String fileToLock, String username)
        {
            // The readable first line uses a placeholder for a missing name, while the last line
            // below stores the name as given.
            String safeUserName = String.IsNullOrEmpty(username) ? "(unknown user)" : username;
            String now = SellenorDateTime.Now.AsString(false, true);

            // CRLF must match the separator in ReadFileDenyWriteOrDelete, or the lines would not
            // split back apart.
            const String lineBreak = "\r\n";
            StringBuilder info = new StringBuilder();
            info.Append("Locked file '");
            info.Append(fileToLock);
            info.Append("' at ");
            info.Append(now);
            info.Append(" by ");
            info.Append(safeUserName);
            info.Append(lineBreak);
            info.Append(now);
            info.Append(lineBreak);
            info.Append(fileToLock);
            info.Append(lineBreak);
            // Appending a null username adds nothing, so the last line is empty in that case.
            info.Append(username);
            return info.ToString();
        }

        /// <summary>
        /// uint.MaxValue milliseconds expressed in seconds: 4294967295 / 1000 = 4294967.295 s,
        /// about 49.7 days.
        /// </summary>
        private static readonly SellenorDuration Infinite = SellenorDuration.FromSeconds(uint.MaxValue / 1000.0);

        private static bool OverwriteFileExclusive(string filename, string data, out string reason)
        {
            try{
                // FileShare.None makes the open fail while any other process holds the file, which
                // TryLock and Steal treat as busy.
                using(var fs = File.Open(filename, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None)){
                    fs.SetLength(0);
                    WriteDataAndClose(fs, data);
                }
            }catch(Exception ex) {
                reason = ex.Message;
                return false;
            }
            reason = null;
            return true;
        }

        /// <summary>
        /// Writes the specified data to a file only if the file is exclusively locked otherwise fails
        /// </summary>
        /// <param name="filename">Filename of the file to write to</param>
        /// <param name="data">Data to append to the file</param>
        /// <returns>True if data was successfully written to the file</returns>
        /// <remarks>If the file exists it will always fail</remarks>
        private static bool WriteFileExclusiveNotExisting(string filename, string data, out string reason)
        {
            try{
                // FileMode.CreateNew throws IOException when the file exists; that failure is what
                // TryLock reads as "lock held".
                using(var fs = File.Open(filename, FileMode.CreateNew, FileAccess.Write, FileShare.None)){
                    WriteDataAndClose(fs, data);
                }
            }catch(Exception ex) {
                reason = ex.Message;
                return false;
            }
            reason = null;
            return true;
        }

        /// <summary>
        /// Write the data provided (and close the stream afterwards).
        /// </summary>
        /// <param name="fs">The oped file stream.</param>
        /// <param name="data">Actual data that will be written to the file stream.</param>
        /// <remarks><see cref="FileStream"/> isn't cleaned up on its own since the caller needs the <see cref="Exception"/>.</remarks>
        private static void WriteDataAndClose(FileStream fs, string data)
        {
            // Written as UTF-8 without a byte order mark; the reader decodes with UTF-8 to match.
            var bytes=Encoding.UTF8.GetBytes(data);
            fs.Write(bytes,0,bytes.Length);
            // Flush before Close so the content is on disk before another process can open the
            // file.
            fs.Flush();
            fs.Close();
        }

        private static bool ReadFileDenyWriteOrDelete(string filename, out List<string> content, out string reason)
        {
            const FileMode mode = FileMode.Open;
            const FileAccess access = FileAccess.Read;
            // FileShare.Read lets other readers in but blocks writers and deletion while the
            // content is read.
            const FileShare share = FileShare.Read;
            const String separator = "\r\n";
            try{
                string raw;
                using(var fs = File.Open(filename, mode, access, share)){
                    using(var reader = new StreamReader(fs, Encoding.UTF8))
                    {
                        raw = reader.ReadToEnd();
                    }
                }
                // StringSplitOptions.None keeps empty lines, so an empty file yields one empty
                // line instead of an empty list.
                var lines = raw.Split(new[]{separator}, StringSplitOptions.None);
                content = new List<string>(lines);
                reason = null;
                return true;
            }catch(Exception ex){
                content = null;
                reason = ex.Message;
                return false;
            }
        }
    }
}

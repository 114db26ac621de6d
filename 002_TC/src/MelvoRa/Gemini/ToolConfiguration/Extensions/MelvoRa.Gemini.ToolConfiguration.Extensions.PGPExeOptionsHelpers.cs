using System;

namespace MelvoRa.Gemini.ToolConfiguration.Extensions
{
    public static class PGPExeOptionsExtensions
    {
        /// <summary>
        /// A path counts as harmless only when it is non-empty, starts with a drive letter followed
        /// by ":\gnupg\" in any case, and contains no "..".
        /// </summary>
        private static bool HasNoCriticalValue(this TC.PGPExeOptions exe)
        {
            // Substring(1) drops only the drive letter, so a single-character path throws here.
            return false == string.IsNullOrEmpty(exe.Executable) && 
                            exe.Executable.Substring(1).StartsWith(":\\gnupg\\", StringComparison.InvariantCultureIgnoreCase) && 
                            false == exe.Executable.Contains("..");
        }

        /// <summary>
        /// Any other path, including an empty one, is replaced with the default GnuPG executable.
        /// </summary>
        public static void ResetCriticalValuesForTenant(this TC.PGPExeOptions exe)
        {
            if (HasNoCriticalValue(exe))
            {
                return;
            }

            using (new SellenorDBEntity.KeepValueIfUnchanged(exe))
            {
                exe.Executable = @"C:\GnuPG\gpg.exe";
            }
        }

        public static void ResetCriticalValuesForTenant(this SellenorDBCollection<TC.PGPExeOptions> col)
        {
            foreach (var exe in col)
            {
                ResetCriticalValuesForTenant(exe);
            }
        }
    }
}

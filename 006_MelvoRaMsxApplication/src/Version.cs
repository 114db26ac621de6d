/*
 * Serializable data contract recording two versions: the executing assembly's version and a web
 * client version supplied by the caller. Each is wrapped in Impl, which keeps the full string and
 * splits it into up to four components. The DataMember names set the keys that appear in
 * serialized output.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.Serialization;

namespace MelvoRa.Msx.Application
{
    [DataContract()]
    [DebuggerDisplay("{GetType().Name,nq}: Product: {Version_,nq} / Data: {DataStructureVersion_,nq}")]
    public class Version
    {
        [DataMember(Name = "Product")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Version.Impl ProductVersion_;

        [DataMember(Name = "WebClient")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Version.Impl WebClientVersion_;


        public Version(string WebClientVersion)
        {
            this.ProductVersion_ = new Impl(GetProductVersionAsString());
            this.WebClientVersion_ = new Impl(WebClientVersion);
        }

        /// <summary>
        /// Formats the executing assembly's version with all four components, for example 1.2.3.4.
        /// </summary>
        public static string GetProductVersionAsString()
        {
            return AsString(GetProductVersion());
        }

        public static string AsString(System.Version v)
        {
            // A null input gives a null output, and the Version constructor then passes that on to
            // Impl, which throws.
            if (null == v)
                return null;
            return v.ToString(4);
        }

        public static System.Version GetProductVersion()
        {
            return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
        }

        [DataContract()]
        private sealed class Impl
        {
            [DataMember(Name = "Version", EmitDefaultValue = false)]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string Version_;

            [DataMember(Name = "Major", EmitDefaultValue = false)]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string Major_;

            [DataMember(Name = "Minor", EmitDefaultValue = false)]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string Minor_;

            [DataMember(Name = "Revision", EmitDefaultValue = false)]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string Revision_;


            [DataMember(Name = "Build", EmitDefaultValue = false)]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string Build_;

            /// <summary>
            /// Commas are turned into dots and the string is split. The components fill Major_,
            /// Minor_, Revision_ and Build_ in that order, stopping when they run out. For example,
            /// 1,2,3 becomes 1.2.3 with Major 1, Minor 2 and Revision 3, while Build stays null and
            /// is dropped from serialized output because EmitDefaultValue is false. Null or
            /// whitespace input throws instead.
            /// </summary>
            public Impl(string version_str)
            {
                if (false == string.IsNullOrWhiteSpace(version_str))
                {
                    version_str = version_str.Replace(",", ".");

                    this.Version_ = version_str;

                    string[] components = this.Version_.Split(new[] { "." }, StringSplitOptions.None);

                    this.Major_ = components[0];
                    if (2 > components.Length) return;
                    this.Minor_ = components[1];
                    if (3 > components.Length) return;
                    this.Revision_ = components[2];
                    if (4 > components.Length) return;
                    this.Build_ = components[3];
                }
                else
                {
                    throw new System.IndexOutOfRangeException("String does not contain a valid version!");
                }
            }
        }
    }
}

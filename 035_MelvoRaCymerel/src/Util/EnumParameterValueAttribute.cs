using System;
using System.Linq;
using System.Reflection;

namespace MelvoRa.Cymerel.Util
{
    /// <summary>
    /// Gives an enum member the name it has on the command line (the first argument), a description
    /// and example parameters; members without it go by their own name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class EnumParameterValueAttribute : Attribute
    {
        public EnumParameterValueAttribute(string value, string description, params string[] parameters)
        {
            Value = value;
            Description = description;
            Parameters = parameters;
        }

        public string Value { get; }
        public string Description { get; }
        public string[] Parameters { get; }

        internal static string NameOf(Type enumType, string member) =>
            enumType.GetField(member).GetCustomAttribute<EnumParameterValueAttribute>()?.Value ?? member;

        internal static string[] GetNames(Type enumType) => Enum.GetNames(enumType).Select(n => NameOf(enumType, n)).ToArray();

        /// <summary>
        /// The member named by a command line text; other text comes back as it is.
        /// </summary>
        internal static string ToMember(Type enumType, string text) =>
            Enum.GetNames(enumType).FirstOrDefault(n => string.Equals(NameOf(enumType, n), text, StringComparison.OrdinalIgnoreCase)) ?? text;
    }
}

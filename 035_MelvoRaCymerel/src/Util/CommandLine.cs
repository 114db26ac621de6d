using System;
using System.Collections.Generic;
using System.Linq;

namespace MelvoRa.Cymerel.Util
{
    /// <summary>
    /// Named command line parameters, given as "-name=value" or "-name value"; a bool switch given
    /// alone means true. Each is defined with a description and a default, then read after Init.
    /// </summary>
    public class CommandLine
    {
        private class Parameter
        {
            internal string Description;
            internal string Default;
            internal string[] Options;
            internal bool IsBool;
            internal string Value;
        }

        private readonly Dictionary<string, Parameter> _parameters = new Dictionary<string, Parameter>(StringComparer.OrdinalIgnoreCase);

        private void Define(string name, string description, string defaultValue, string[] options = null, bool isBool = false)
        {
            _parameters[name] = new Parameter { Description = description, Default = defaultValue, Options = options, IsBool = isBool };
        }

        public void DefineStringParameter(string name, string description, string defaultValue = "") => Define(name, description, defaultValue);
        public void DefineBoolParameter(string name, string description, bool defaultValue) => Define(name, description, defaultValue.ToString(), null, true);
        public void DefineIntParameter(string name, string description, int defaultValue) => Define(name, description, defaultValue.ToString());
        public void DefineEnumParameter<T>(string name, string description, T defaultValue) where T : struct => Define(name, description, defaultValue.ToString(), EnumParameterValueAttribute.GetNames(typeof(T)));
        public void DefineEnumParameter(string name, string description, string[] options, string defaultValue) => Define(name, description, defaultValue, options);

        /// <summary>
        /// Arguments naming no defined parameter are ignored.
        /// </summary>
        public void Init(string[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                int eq = args[i].IndexOf('=');
                string name = eq < 0 ? args[i] : args[i].Substring(0, eq);
                if (!_parameters.TryGetValue(name, out var p))
                    continue;
                if (eq >= 0)
                    p.Value = args[i].Substring(eq + 1);
                else if (p.IsBool)
                    p.Value = bool.TrueString;
                else if (i + 1 < args.Length)
                    p.Value = args[++i];
            }
        }

        private string Get(string name) => _parameters.TryGetValue(name, out var p) ? p.Value ?? p.Default : null;

        public string GetStringParameter(string name) => Get(name);
        public bool GetBoolParameter(string name) => bool.TryParse(Get(name), out var b) && b;
        public int GetIntParameter(string name) => int.TryParse(Get(name), out var i) ? i : int.Parse(_parameters[name].Default);

        /// <summary>
        /// The given text as it is, even when it is none of the options.
        /// </summary>
        public string GetEnumParameter(string name) => Get(name);

        public T GetEnumParameter<T>(string name) where T : struct => GetEnumParameter<T>(name, out _);

        /// <summary>
        /// A value naming no member of T (by its EnumParameterValue name or its own) gives the default, with valid false.
        /// </summary>
        public T GetEnumParameter<T>(string name, out bool valid) where T : struct
        {
            valid = Enum.TryParse(EnumParameterValueAttribute.ToMember(typeof(T), Get(name)), true, out T value) && Enum.IsDefined(typeof(T), value);
            return valid ? value : (T)Enum.Parse(typeof(T), _parameters[name].Default);
        }

        public string GetHelpDescription()
        {
            return "Parameters:" + Environment.NewLine + string.Join(Environment.NewLine, _parameters.Select(p =>
                "  " + p.Key + "=" + (p.Value.Options != null ? string.Join("|", p.Value.Options) : p.Value.IsBool ? "true|false" : "<value>")
                + "  " + p.Value.Description + " (default: " + p.Value.Default + ")"));
        }
    }
}

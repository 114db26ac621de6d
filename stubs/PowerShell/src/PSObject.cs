// Stand-in for System.Management.Automation (PowerShell): PSObject and its properties, PSCredential, ScriptBlock,
// the exceptions and the PowerShell class, only the members part 019 uses.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Management.Automation.Runspaces;
using System.Security;

namespace System.Management.Automation
{
    public class PSObject
    {
        internal PSObject(object baseObject, IDictionary<string, object> properties = null)
        {
            BaseObject = baseObject;
            foreach (var p in properties ?? new Dictionary<string, object>())
                Properties.Add(new PSPropertyInfo(p.Key, p.Value));
        }

        public object BaseObject { get; }
        /// <summary>
        /// Holds only the entries passed to the constructor; the real PSObject also exposes the
        /// base object's public properties here.
        /// </summary>
        public PSMemberInfoCollection<PSPropertyInfo> Properties { get; } = new PSMemberInfoCollection<PSPropertyInfo>();
    }

    public class PSPropertyInfo
    {
        internal PSPropertyInfo(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public object Value { get; }
    }

    public class PSMemberInfoCollection<T> where T : PSPropertyInfo
    {
        private readonly Dictionary<string, T> _members = new Dictionary<string, T>(StringComparer.OrdinalIgnoreCase);

        public T this[string name] => _members.TryGetValue(name, out var member) ? member : null;
        internal void Add(T member) => _members[member.Name] = member;
    }

    public sealed class PSCredential
    {
        public PSCredential(string userName, SecureString password)
        {
            UserName = userName;
            Password = password;
        }

        public static PSCredential Empty { get; } = new PSCredential(null, null);
        public string UserName { get; }
        public SecureString Password { get; }
    }

    public class ScriptBlock
    {
        private readonly string _script;
        private ScriptBlock(string script) { _script = script; }
        /// <summary>
        /// Keeps the text without parsing it, where the real Create throws ParseException for
        /// script with syntax errors.
        /// </summary>
        public static ScriptBlock Create(string script) => new ScriptBlock(script);
        public override string ToString() => _script;
    }

    public class RuntimeException : SystemException
    {
        public RuntimeException(string message) : base(message) { }
    }

    public class PSSnapInException : RuntimeException
    {
        public PSSnapInException(string message) : base(message) { }
    }

    /// <summary>A pipeline on a default local runspace; Invoke feeds the given input to the first command.</summary>
    public sealed class PowerShell : IDisposable
    {
        private readonly Runspace _runspace = RunspaceFactory.CreateRunspace();
        private readonly List<Command> _commands = new List<Command>();

        private PowerShell() { _runspace.Open(); }

        public static PowerShell Create() => new PowerShell();

        public PowerShell AddCommand(string cmdlet)
        {
            _commands.Add(new Command(cmdlet));
            return this;
        }

        public PowerShell AddParameter(string parameterName, object value)
        {
            _commands.Last().Parameters.Add(parameterName, value);
            return this;
        }

        /// <summary>
        /// Input must be non-null and hold only PSObject items here; the real Invoke takes a null
        /// input or any objects.
        /// </summary>
        public Collection<PSObject> Invoke(IEnumerable input) => _runspace.Invoke(_commands, input.Cast<PSObject>());

        public void Dispose() => _runspace.Dispose();
    }
}

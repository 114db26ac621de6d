/*
 * Data contract with the options for a release. Every property has a private setter, so values are
 * filled in by deserialization rather than by callers. DeliverOriginal is the only option
 * initialized to true; the rest default to zero, false or null.
 */
using System.Runtime.Serialization;

namespace MelvoRa.Msx.Frontend.Serializing
{
    [DataContract]
    public class ReleaseOptions
    {
        [DataMember(Name = "InjectionTarget")]  public long InjectionTarget { get; private set; }
        [DataMember(Name = "DeliverOriginal")]  public bool DeliverOriginal { get; private set; } = true;
        [DataMember(Name = "DeleteItems")]      public bool DeleteItems { get; private set; }
        [DataMember(Name = "ExtendSubject")]    public bool ExtendSubject { get; private set; }
        [DataMember(Name = "Recipients")]       public string[]? Recipients { get; private set; }
    }
}

/*
 * Wraps another registration and hands each of its three calls straight to it, out parameter
 * included. Because the members are virtual, a subclass can override one call and leave the rest
 * forwarded to the parent.
 */
namespace MelvoRa.Gemini
{
    /// <summary>
    /// Forward all functionality to another instance
    /// </summary>
    public class SellenorDBRegistrationDelegate : SellenorDBRegistration
    {
        private readonly SellenorDBRegistration _parent;

        public SellenorDBRegistrationDelegate(SellenorDBRegistration parent)
        {
            _parent = parent;
        }

        public virtual bool PeekEntity(SellenorRFLSchema schema, long objectId, out SellenorDBEntity item) { return _parent.PeekEntity(schema, objectId, out item); }
        public virtual void RegisterEntity(SellenorDBEntity item, bool withNewId) { _parent.RegisterEntity(item, withNewId); }
        public virtual bool UseEntity(SellenorDBEntity item) { return _parent.UseEntity(item); }
    }
}

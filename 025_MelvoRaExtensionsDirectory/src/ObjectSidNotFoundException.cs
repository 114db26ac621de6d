/*
 * Exception thrown by SearchResultExtensions.GetIdentifier when an object has neither SID nor
 * GUID; its message is a fixed prefix followed by the display name.
 */
using System;

namespace MelvoRa.Extensions.Directory {
    public class ObjectSidNotFoundException : Exception {
        public ObjectSidNotFoundException(string displayName)
            : base("Could not get identifier for directory entry " + displayName) {
        }

        public ObjectSidNotFoundException(string displayName, Exception inner)
            : base("Could not get identifier for directory entry " + displayName, inner) {
        }
    }
}

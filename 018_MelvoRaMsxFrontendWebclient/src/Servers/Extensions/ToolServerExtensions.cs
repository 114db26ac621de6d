/*
 * Maps TC.ToolServer objects, aliased here as Server, in two directions. One method turns them
 * into reference objects keyed by ObjectID and name. The other packs them into the serializing
 * List of Frontend.Serializing.Server entries. Both methods throw ArgumentNullException for a null
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static MelvoRa.Msx.Frontend.Serializing.Server;
using Server = TC.ToolServer;

namespace MelvoRa.Msx.Frontend.Webclient.Servers.Extensions
{
    public static class ToolServerExtensions
    {
        public static IEnumerable<TC.Poco.ToolServer.ReferenceObject> AsReferenceObjects(this IEnumerable<Server> collection)
        {
            if (collection is not null)
            {
                // The projection is deferred, so a later change to the source collection shows up
                // in the result whenever it is enumerated.
                return collection.Select(server => new TC.Poco.ToolServer.ReferenceObject
                                       {
                                             ObjectID = server.ObjectID,
                                             DisplayName = server.Name,
                                       });
            }

            throw new ArgumentNullException(nameof(collection));
        }

        public static List AsServerList(this IEnumerable<Server> collection)
        {
            if (collection is not null)
            {
                // DisplayName and Name are both filled from server.Name, so each serialized entry
                // carries the same text twice. No ID is copied into the entry.
                return new List(collection.Select(server => new Frontend.Serializing.Server
                                                          {
                                                                DisplayName = server.Name,
                                                                Name        = server.Name,
                                                                IPAddress   = server.IPAddress,
                                                                Comment     = server.Comment,
                                                          }));
            }

            throw new ArgumentNullException(nameof(collection));
        }
    }
}

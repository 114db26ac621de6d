/*
 * Converts TNT.Server values into tool-server reference shapes. A single server becomes a
 * TC.ToolServer with its ID and display name, and a sequence becomes a projected sequence of
 * reference objects. Both methods throw ArgumentNullException for a null source instead of
 * returning an empty result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TNT.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.Servers.Extensions
{
    public static class ServerExtensions
    {
        public static TC.ToolServer AsToolServerReferenceObject(this TNT.Server server)
        {
            if (server is not null)
            {
                return new TC.ToolServer
                {
                    ID = server.ID,
                    Name = server.DisplayName,
                };
            }

            throw new ArgumentNullException(nameof(server));
        }

        public static IEnumerable<TC.Poco.ToolServer.ReferenceObject> AsToolServerReferenceObjects(this IEnumerable<Server> collection)
        {
            if (collection is not null)
            {
                // Select is deferred, so the servers are read only when the caller enumerates the
                // result, and a null element fails only at that point.
                return collection.Select(server => new TC.Poco.ToolServer.ReferenceObject
                                       {
                                             ObjectID = server.ID,
                                             DisplayName = server.DisplayName,
                                       });
            }

            throw new ArgumentNullException(nameof(collection));
        }
    }
}

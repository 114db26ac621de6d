/*
 * Maps a sequence of servers to their ServerName values, evaluated lazily like any LINQ Select.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TNT;

namespace MelvoRa.Gemini.Tenant.Extensions
{
    public static class ServerExtensions
    {
        public static IEnumerable<String> SelectServerName(this IEnumerable<Server> collection)
        {
            return collection.Select(server => server.ServerName);
        }
    }
}

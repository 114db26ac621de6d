/*
 * Static setup helpers that write installation settings into the configuration database: proxy
 * settings for one server or for the domain, the domain's address lists, enabling an external
 * program, and adding a server. Each method loads or looks up its entity, changes fields and saves
 * through UpdateEntity. When the entity is missing, the method does nothing rather than fail.
 */
using System;
using MelvoRa.Gemini;
using MelvoRa.Cymerel;

namespace MelvoRa.Msx.Config.BusinessLogic
{
    public static class SetupTasks
    {
        public static void AddServerProxy(SellenorDBContext context, string serverName, bool proxyEnabled,
            string proxyUrl, long proxyPort, string proxyUser, string proxyPassword)
        {
            foreach (TC.ToolServer toolServer in context.LoadEntities<TC.ToolServer>())
            {
                // Names match case-insensitively, so "Mail01" updates server "MAIL01"; only the
                // first match is changed, and an unknown name changes nothing.
                if (toolServer.Name.Equals(serverName, StringComparison.OrdinalIgnoreCase))
                {
                    if (proxyEnabled)
                    {
                        TC.ProxyServer proxy = toolServer.Proxy;
                        // A server without a proxy gets a new one. It is saved and linked to the
                        // server before its connection fields are filled in, so the link is stored
                        // even though the proxy is saved again below.
                        if (proxy == null)
                        {
                            proxy = Contexts.CreateInstance<TC.ProxyServer>(context);
                            proxy.DisplayName = "Proxy for server " + serverName;
                            context.UpdateEntity(proxy);
                            toolServer.Proxy = proxy;
                            context.UpdateEntity(toolServer);
                        }
                        proxy.Name = proxyUrl;
                        proxy.Port = proxyPort;
                        proxy.User = proxyUser;
                        proxy.Password = proxyPassword;
                        context.UpdateEntity(proxy);
                        toolServer.ProxySetting = (int)TC.Root.ProxySettings.Custom;
                    }
                    else
                    {
                        // Turning the proxy off only changes the setting; any existing proxy
                        // entity and its fields are kept.
                        toolServer.ProxySetting = (int)TC.Root.ProxySettings.None;
                    }
                    context.UpdateEntity(toolServer);
                    return;
                }
            }
        }

        public static void AddDomainProxy(SellenorDBContext context, bool proxyEnabled,
            string proxyUrl, long proxyPort, string proxyUser, string proxyPassword)
        {
            // Looks up the domain by a fixed ID; when none is found, nothing is saved.
            TC.ToolDomain domain = Contexts.GetInstance<TC.ToolDomain>(context, 1);
            if (domain != null)
            {
                domain.ProxyEnabled = proxyEnabled;
                domain.ProxyURL = proxyUrl;
                domain.ProxyPort = proxyPort;
                domain.ProxyUser = proxyUser;
                domain.ProxyPassword = proxyPassword;
                context.UpdateEntity(domain);
            }
        }

        /// <summary>
        /// Updates the email routing information for TOOL
        /// </summary>
        public static void AddDomainAddresses(SellenorDBContext context, string emailAdmin, string emailNotifier,
            string emailReplyTo, string internalDomains)
        {
            SellenorDBCollection<TC.ToolDomain> domains = context.LoadEntities<TC.ToolDomain>();
            // Takes the first loaded domain; with no domain in the table, the method changes
            // nothing.
            TC.ToolDomain toolDomain = domains.Count > 0 ? domains[0] : null;
            if (toolDomain != null)
            {
                // Each list is rebuilt from the domain's current list and the new address string,
                // and the domain is then saved once.
                toolDomain.Administrators = AddressList.CreateToolDomainAddressList(context, toolDomain.Administrators, emailAdmin);
                toolDomain.Notifier = AddressList.CreateToolDomainAddressList(context,toolDomain.Notifier, emailNotifier);
                toolDomain.Reply = AddressList.CreateToolDomainAddressList(context,toolDomain.Reply, emailReplyTo);
                toolDomain.Internal = AddressList.CreateToolDomainAddressList(context,toolDomain.Internal, internalDomains);
                context.UpdateEntity(toolDomain);
            }
        }

        public static void ActivateExternalProgram(SellenorDBContext context, long epID, bool bEnable)
        {
            TC.ExternalProgram prog = Contexts.GetInstance<TC.ExternalProgram>(context, epID);
            if (prog != null)
            {
                prog.Enabled = bEnable;
                context.UpdateEntity(prog);
            }
        }

        /// <summary>
        /// Returns false with toolServer null when creation is refused, for example for an empty or
        /// already used name, or when no domain exists.
        /// </summary>
        public static bool AddServer(SellenorDBContext context, string serverName,
            string ipaddress, bool createVSAPIJob, out TC.ToolServer toolServer)
        {
            toolServer = ToolServer.Instance.CreateServer(context, serverName, ipaddress, createVSAPIJob);
            return toolServer != null;
        }
    } // SetupTasks
} // MelvoRa.Msx.Config.BusinessLogic

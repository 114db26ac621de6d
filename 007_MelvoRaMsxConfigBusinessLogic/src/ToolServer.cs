/*
 * Singleton that creates tool servers with defaults taken from the tool domain, attaches an
 * information store scanning job cloned from a template, and blocks the unnamed Create.
 * CreateServer calls the named Create, then stores the IP address and optionally calls
 * CreateVSAPIJobForToolServer. The named Create returns null instead of throwing when the name is
 * empty, when no domain exists or when the name is taken.
 */
using System;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Timer;
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Config.BusinessLogic
{
    public class ToolServer : BusinessLogicBase<TC.ToolServer>
    {
        private static readonly object
            InstanceFactoryLock = new object();

        private static ToolServer _instance = null;

        private ToolServer()
            : base() { }

        public static ToolServer Instance
        {
            get
            {
                lock (InstanceFactoryLock)
                    if (_instance == null)
                        _instance = new ToolServer();
                return _instance;
            }
        }

        /// <summary>
        /// Not supported: a TC.ToolServer instance needs a server name
        /// </summary>
        public override TC.ToolServer Create(SellenorDBContext context)
        {
            // Throws so that every server is created through an overload that receives a name.
            throw new SystemException("... not possible without displayname");
        }

        /// <summary>
        /// Creates a TC.ToolServer instance
        /// </summary>
        /// <remarks>Handles relations</remarks>
        public TC.ToolServer Create(SellenorDBContext context, string entityName)
        {
            if (string.IsNullOrEmpty(entityName))
                return null;

            TC.ToolDomain toolDomain = ToolDomain.Instance.GetToolDomain(context);
            if (toolDomain == null)
                return null;

            // check for duplicates
            foreach (TC.ToolServer testMachine in context.LoadEntities<TC.ToolServer>())
            {
                if (entityName.Equals(testMachine.Name, StringComparison.OrdinalIgnoreCase))
                    return null;
            }
            TC.ToolServer server = Contexts.CreateInstance<TC.ToolServer>(context);
            server.Name = entityName;
            server.WorkerThreads = 3;
            server.Domain = toolDomain;
            server.EMailUseDomainDefaults = true;
            SellenorTimer instSellenorTimerMaintenance = new SellenorTimer("\"0;;180;32\"");
            server.MaintenanceTimes = instSellenorTimerMaintenance;

            server.UAQDeleteRequestMails = false;
            server.UAQRequestMail = false;
            server.UAQRequestWeb = true;
            server.UAQWebPort = 8009;
            server.AuditFileInterval = 2;
            server.LoggingLevel = 4;
            server.ProxySetting = 0;

            // The administrator, notifier and reply lists are built from the domain's lists
            // through CopyAddressList; the internal list is not set here.
            server.Administrators = AddressList.CopyAddressList(context, toolDomain.Administrators);
            server.Notifier = AddressList.CopyAddressList(context, toolDomain.Notifier);
            server.Reply = AddressList.CopyAddressList(context, toolDomain.Reply);

            // The admission list is saved before it is assigned, so the server refers to a stored
            // entity; it starts disabled.
            TC.AdmissionList admissionList = Contexts.CreateInstance<TC.AdmissionList>(context);
            admissionList.Enabled = false;
            context.UpdateEntity(admissionList);
            server.Access = admissionList;

            // The server is saved before it becomes the global summary's responsible server, which
            // is set only when that role is still empty.
            context.UpdateEntity(server);
            TC.GlobalSummary gs = toolDomain.GlobalSummaryServer;
            if (gs != null)
            {
                if (gs.ResponsibleServer == null)
                {
                    gs.ResponsibleServer = server;
                    context.UpdateEntity(gs);
                }
            }
            return server;
        }

        /// <summary>
        /// Creates a TC.ToolServer instance and sets its IP address
        /// </summary>
        public TC.ToolServer CreateServer(SellenorDBContext context, string serverName, string ipaddress, bool createVSAPIJob)
        {
            TC.ToolServer server = Create(context, serverName);
            if (server != null)
            {
                // A null IP address is stored as an empty string, and the server is saved a second
                // time for this field.
                server.IPAddress = ipaddress ?? string.Empty;
                context.UpdateEntity(server);
                if (createVSAPIJob)
                    CreateVSAPIJobForToolServer(context, server);
            }
            return server;
        }

        /// <summary>
        /// Clones a TC.ToolServer instance
        /// </summary>
        public TC.ToolServer Clone(SellenorDBContext context, TC.ToolServer entitySrc, string displayName)
        {
            TC.ToolServer server = base.Clone(context, entitySrc);
            if (!string.IsNullOrEmpty(displayName))
            {
                server.Name = displayName;
                context.UpdateEntity(server);
            }
            return server;
        }

        /// <summary>
        /// Adds an Info Store API job for the given toolserver for information store scanning.
        /// </summary>
        public TC.JobAVAPI CreateVSAPIJobForToolServer(SellenorDBContext context, TC.ToolServer toolServer)
        {
            // The template is found by the job class schema; a template of another type becomes
            // null through the as cast.
            TC.JobAVAPI template = Job.Instance.QueryTemplateJob(context, TC.JobAVAPI.ClassSchema) as TC.JobAVAPI;
            // No job is made when there is no template or the server already has one, and null is
            // returned.
            if ((template != null) && (toolServer.AVAPIJob == null))
            {
                // Example: server "MAIL01" gets the job "Information store scanning on server
                // MAIL01"; the job is then pointed at the server and saved.
                string jobName = "Information store scanning on server " + toolServer.Name;
                TC.JobAVAPI newJob = Job.Instance.Clone(context, template, jobName, TC.Root.JobTypes.JobAVAPI) as TC.JobAVAPI;
                newJob.Server = toolServer;
                context.UpdateEntity(newJob);
                return newJob;
            }
            return null;
        }
    } // ToolServer
} // MelvoRa.Msx.Config.BusinessLogic

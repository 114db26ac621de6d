/*
 * Holds one process-wide Autofac container, which callers set and read.
 */
using Autofac;

namespace MelvoRa.Msx.Frontend.Webclient.Tasks
{
    public static class ContainerProvider
    {
        public static IContainer Container { get; set; }
    }
}

using System;

namespace MelvoRa.Msx.Frontend.Webclient.Attributes
{
    public enum ServiceType
    {
        Client
    }

    /// <summary>
    /// Marks a class as a service of the given kind.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ServiceAttribute : Attribute
    {
        public ServiceAttribute(ServiceType serviceType)
        {
            ServiceType = serviceType;
        }

        public ServiceType ServiceType { get; }
    }
}

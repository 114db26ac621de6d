/*
 * Describes a tenant's archive entry as a file name, a tenant id and string data.
 */
namespace MelvoRa.Msx.Frontend.Webclient.SupportCollector;

public interface ITenantSecurityContextArchiveEntry
{
    string FileName { get; }
    string TenantId { get; }
    string Data { get; }
}

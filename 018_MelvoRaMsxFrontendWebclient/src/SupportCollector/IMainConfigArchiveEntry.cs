/*
 * Describes a support archive entry as a file name and its string data.
 */
namespace MelvoRa.Msx.Frontend.Webclient.SupportCollector;

public interface IMainConfigArchiveEntry
{
    string FileName { get; }
    string Data { get; }
}

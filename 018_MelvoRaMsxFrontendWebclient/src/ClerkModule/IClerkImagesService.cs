/*
 * Declares async image operations: raw data download, listing, template by schema name, create,
 * update, and single or bulk delete. Every method accepts an optional CancellationToken.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;

namespace MelvoRa.Msx.Frontend.Webclient.ClerkModule {

public interface IClerkImagesService {

/// <summary>
/// Returns the bytes and a file name together as a named tuple.
/// </summary>
System.Threading.Tasks.Task<(byte[] Data, string Filename)> GetData(long id, CancellationToken cancellationToken=default);
System.Threading.Tasks.Task<SellenorList<Clerk.Poco.Image>> GetAllAsync(CancellationToken cancellationToken=default);
System.Threading.Tasks.Task<Clerk.Poco.Image> GetAsync(long id, CancellationToken cancellationToken=default);
System.Threading.Tasks.Task<Clerk.Poco.Image> GetTemplateAsync(string schemaname, CancellationToken cancellationToken=default);
System.Threading.Tasks.Task<Clerk.Poco.Image> CreateAsync(string schemaname, Clerk.Poco.Image image, CancellationToken cancellationToken=default);
System.Threading.Tasks.Task<Clerk.Poco.Image> UpdateAsync(long id, Clerk.Poco.Image image, CancellationToken cancellationToken=default);
System.Threading.Tasks.Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids, CancellationToken cancellationToken=default);
System.Threading.Tasks.Task DeleteAsync(long id, CancellationToken cancellationToken=default);

}

}

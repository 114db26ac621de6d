/*
 * Maps a filename to a MIME type string.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Commons {

public interface IMimeTypeResolver {
   string Resolve(string filename);
}

}

namespace MelvoRa.Msx.Frontend.Webclient.Commons {

/// <summary>
/// determines the external url of the current setup
/// </summary>
public interface IExternalUrlService {
  /// <summary>
  /// Returns the externally visible URL of this installation.
  /// </summary>
  string GetExternalUrl();
}

}

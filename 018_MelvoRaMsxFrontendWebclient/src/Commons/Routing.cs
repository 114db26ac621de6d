namespace MelvoRa.Msx.Frontend.Webclient.Commons {

/// <summary>
/// Constant definitions provide more self containing Method names with sufficient accuracy
/// </summary>
public static class Routing {

  /// <summary>
  /// Route Constant describing the more generic path in which most subjects reside. 
  /// It is a logical single group which is separated from the counterpart
  /// </summary>
  public const string BaseUri = "api/tellavel/";

}
}

namespace MelvoRa.Msx.Frontend.Webclient.Configurations.Validation {

  /// <summary>
  /// handling of templateobject validation onEdit
  /// </summary>
  public enum TemplateObjectHandling {

    /// <summary>
    /// exclude the template object in every case (may not exist!)
    /// </summary>
    Exclude,

    /// <summary>
    /// include the template object if it exists 
    /// </summary>
    Include
  }

}

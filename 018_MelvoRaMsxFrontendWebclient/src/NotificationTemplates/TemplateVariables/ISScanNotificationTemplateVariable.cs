namespace MelvoRa.Msx.Frontend.Webclient.NotificationTemplates.TemplateVariables;

/// <summary>
/// Represents a template variable for an integrity scan.
/// </summary>
public class ISScanNotificationTemplateVariable : NotificationTemplateVariable
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ISScanNotificationTemplateVariable" /> class.
    /// </summary>
    /// <param name="value">The name of the template variable.</param>
    public ISScanNotificationTemplateVariable(string value)
        : base(NotificationTemplateVariableType.IsScan, value)
    {
        // no need to implement, everything is covered by the base class and the one type there is
    }

    /// <summary>
    /// Gets the unique key of this instance.
    /// </summary>
    public override string Key => $"ISScan_{Value}";
}

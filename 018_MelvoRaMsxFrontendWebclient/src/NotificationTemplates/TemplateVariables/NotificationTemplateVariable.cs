namespace MelvoRa.Msx.Frontend.Webclient.NotificationTemplates.TemplateVariables;

using System;
using System.ComponentModel;

/// <summary>
/// Represents a template variable in a notification template.
/// </summary>
public class NotificationTemplateVariable
{
    /// <summary>
    /// Initializes a new instance of the <see cref="NotificationTemplateVariable">NotificationTemplateVariable</see> class.
    /// </summary>
    /// <param name="type">The type of the template variable.</param>
    /// <param name="value">The name of the template variable.</param>
    /// <exception cref="ArgumentException">Value is null or whitespace. -or-type is not within the enumeration.</exception>
    public NotificationTemplateVariable( NotificationTemplateVariableType type, string value )
    {
        // A null, empty or whitespace-only name is rejected before the type is checked, so a bad
        // value and a bad type together report the value.
        if ( string.IsNullOrWhiteSpace( value ) )
        {
            throw new ArgumentException( "Value cannot be null or whitespace.", nameof( value ) );
        }

        // A cast integer that matches no enum member would otherwise pass silently and appear in
        // the Key, for example "Notification99_x".
        if ( ! Enum.IsDefined( typeof( NotificationTemplateVariableType ), type ) )
        {
            throw new InvalidEnumArgumentException( nameof( type ), (int)type, typeof( NotificationTemplateVariableType ) );
        }

        Type = type;
        Value = value;
    }

    /// <summary>
    /// Parameterless constructor with private setters; it leaves Value null and skips both checks.
    /// </summary>
    private NotificationTemplateVariable()
    {
    }

    /// <summary>
    /// Gets the type of this instance.
    /// </summary>
    public NotificationTemplateVariableType Type { get; private set; }

    /// <summary>
    /// Gets the unique key of this instance.
    /// </summary>
    public virtual string Key => $"Notification{this.Type}_{this.Value}";

    /// <summary>
    /// Gets the name of this instance.
    /// </summary>
    public string Value { get; private set; }
}

using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace MelvoRa.Gemini.Serializer.Db;

/// <summary>
/// Serve an aggregate template to have a generic way to do aggregates.
/// </summary>
internal abstract class AggregateTemplate
{
    /// <summary>
    /// Gets the key of the function
    /// </summary>
    public string Key { get; }

    /// <summary>
    /// The template of the function
    /// </summary>
    protected string Template { get; }

    /// <summary>
    /// Initializes a new instance of the AggregateTemplate class
    /// </summary>
    /// <param name="key">The aggregate key</param>
    /// <param name="template">The new template for this aggregate</param>
    protected AggregateTemplate(string key, string template)
    {
        // Template is a composite format string; FillOut passes the targets as its format
        // arguments, so placeholders like {0} must match the number of targets supplied.
        Key = key;
        Template = template;
    }

    /// <summary>
    /// Fill out the template depending on the arguments
    /// </summary>
    /// <param name="targets">the list of targets</param>
    /// <param name="alias">the alias</param>
    /// <returns>The resulting query</returns>
    public abstract string FillOut(IEnumerable<object> targets, string alias);
}

namespace MelvoRa.Msx.Frontend.Webclient.Administration.Tasks;

/// <summary>
/// Describes an error that had occurred during the import of files containing a license
/// </summary>
public class ImportError
{
  /// <summary>
  /// Constructor
  /// </summary>
  public ImportError(int lineNumber, string reason = null)
  {
    LineNumber = lineNumber;
    // A missing reason becomes "Unknown Reason", so Reason is never null; an empty string is kept
    // as given.
    Reason = (reason == null) ? "Unknown Reason" : reason;
  }

  /// <summary>
  /// The line for which the error occurred
  /// </summary>
  public int LineNumber { get; }

  /// <summary>
  /// The reason why the error occurred
  /// </summary>
  public string Reason { get; }

  /// <inheritdoc />
  public override string ToString()
  {
    // For line 4 with no reason this reads: Failed: line #4: 'Unknown Reason'.
    return $"Failed: line #{LineNumber}: '{Reason}'.";
  }
}

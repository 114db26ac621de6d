using System;

namespace MelvoRa.Msx.Frontend.Webclient.Administration.Tasks;

/// <summary>
/// Describes an import that had occured for a given main user e-mail and a license
/// </summary>
public class ImportedLicense
{
  /// <summary>
  /// Constructor
  /// </summary>
  public ImportedLicense(string mainUserEmail, string license)
  {
    // Both values are required; null, empty or whitespace-only input throws ArgumentException
    // naming the parameter.
    if (string.IsNullOrWhiteSpace(mainUserEmail))
    {
      throw new ArgumentException($"Value cannot be null or whitespace.", nameof(mainUserEmail));
    }
    if (string.IsNullOrWhiteSpace(license))
    {
      throw new ArgumentException($"Value cannot be null or whitespace.", nameof(license));
    }
    MainUserEmail = mainUserEmail;
    License = license;
  }

  /// <summary>
  /// The email of the main-user, to whom the license has been imported
  /// </summary>
  public string MainUserEmail { get; }

  /// <summary>
  /// The license that has been imported for the user with the given <see cref="MainUserEmail"/>
  /// </summary>
  public string License { get; }

  /// <inheritdoc />
  public override string ToString()
  {
    // Reads as: Imported: license 'X' for user 'a@b'.
    return $"Imported: license '{License}' for user '{MainUserEmail}'.";
  }
}

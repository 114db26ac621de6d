using System;

namespace MelvoRa.Msx.Frontend.Webclient.Administration.Tasks;

/// <summary>
/// Describes an update of an existing license for a given main user e-mail
/// </summary>
public class UpdatedLicense
{
  public UpdatedLicense(string mainUserEmail, string license)
  {
    if (string.IsNullOrWhiteSpace(mainUserEmail))
      throw new ArgumentException("Value cannot be null or whitespace.", nameof(mainUserEmail));

    if (string.IsNullOrWhiteSpace(license))
      throw new ArgumentException("Value cannot be null or whitespace.", nameof(license));

    MainUserEmail = mainUserEmail;
    License = license;
  }

  public string MainUserEmail { get; }

  public string License { get; }

  public override string ToString() => $"Updated: license '{License}' for user '{MainUserEmail}'.";
}

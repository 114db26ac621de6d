using MelvoRa.Gemini.ToolConfiguration;
using TokenType = ObjAccess.Root.TokenType;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations {

/// <summary>
/// Provide a check if an object is actually used by another tool.
/// </summary>
public interface ICheckForLock {
  /// <summary>
  /// Name shown for this object.
  /// </summary>
  string DisplayName { get; }
  /// <summary>
  /// Who holds the lock, shown next to the name.
  /// </summary>
  string LockedBy    { get; }
  bool IsLocked();
  /// <summary>
  /// Check if the user as represented by the identifier is used by this or another tool
  /// </summary>
  /// <param name="identifier">the abolite user unique identifier as returned by its ToString, User.Identify, etc.</param>
  bool IsLockedBy(string identifier);
}

/// <summary>
/// This object contains all interesting parts of a config as well as some check methods.
/// </summary>
public interface IConfigInfo : ICheckForLock {
  /// <summary>
  /// Token type, identifier and database connection of this configuration.
  /// </summary>
  TokenType            TokenType { get; }
  string               Identifier { get; }
  DatabaseConnection   DatabaseConnection { get; }
}

}

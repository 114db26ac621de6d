/*
 * Exception type offering the three conventional constructors, each forwarding to the matching
 * base Exception constructor.
 */
using System;

namespace MelvoRa.Msx.Frontend.Webclient.Changelogs.SerializerJson;

public class ChangeLogSerializerException : Exception {
  public ChangeLogSerializerException() { }

  public ChangeLogSerializerException(string message) : base(message) { }

  /// <summary>
  /// Keeps the causing exception available to handlers as InnerException.
  /// </summary>
  public ChangeLogSerializerException(string message, Exception inner) : base(message, inner) { }
}

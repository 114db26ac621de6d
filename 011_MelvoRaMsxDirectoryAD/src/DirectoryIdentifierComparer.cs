/*
 * Treats two directory items as equal when their DirectoryIdentifier values compare equal with ==,
 * and hashes by that identifier.
 */
using ObjAccess;
using System.Collections.Generic;

namespace MelvoRa.Msx.Directory.AD
{
  internal class DirectoryIdentifierComparer<T> : IEqualityComparer<T> where T : DirectoryItem
  {
    public bool Equals(T x, T y)
    {
      return ((DirectoryItem)x)?.DirectoryIdentifier == ((DirectoryItem)y)?.DirectoryIdentifier;
    }

    public int GetHashCode(T obj)
    {
      return obj.DirectoryIdentifier.GetHashCode();
    }
  }
}

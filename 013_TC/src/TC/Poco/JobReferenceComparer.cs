/*
 * Compares job references by runtime type and ObjectID, so distinct instances of one type with
 * equal ObjectID count as equal. Null equals only null. Two references of one type without an
 * ObjectID compare equal, and such references hash to 0.
 */
using System.Collections.Generic;

namespace TC.Poco
{
  public sealed class JobReferenceComparer : IEqualityComparer<JobBase.ReferenceObject>
  {
    public bool Equals(JobBase.ReferenceObject x, JobBase.ReferenceObject y)
    {
      if (ReferenceEquals(x, y))
      {
        return true;
      }
      if (ReferenceEquals(x, null))
      {
        return false;
      }
      if (ReferenceEquals(y, null))
      {
        return false;
      }
      if (x.GetType() != y.GetType())
      {
        return false;
      }
      return x.ObjectID == y.ObjectID;
    }

    public int GetHashCode(JobBase.ReferenceObject obj)
    {
      if (!obj.ObjectID.HasValue)
        return 0;
      return obj.ObjectID.GetHashCode();
    }
  }
}

using System;

namespace MelvoRa.Cymerel.Seedwork
{
    /// <summary>
    /// Base of a closed set of named values, each with an id; two values are equal when type and id are.
    /// </summary>
    public abstract class Enumeration : IComparable
    {
        protected Enumeration(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public int Id { get; }

        public string Name { get; }

        public override string ToString() => Name;

        public override bool Equals(object obj)
        {
            return obj is Enumeration other && GetType() == other.GetType() && Id == other.Id;
        }

        public override int GetHashCode() => Id.GetHashCode();

        public int CompareTo(object other) => Id.CompareTo(((Enumeration)other).Id);
    }
}

using System.Collections;
using System.Collections.Generic;

namespace MelvoRa.Cymerel.Collections
{
    /// <summary>
    /// Keeps the last Capacity items added; enumerates them from oldest to newest.
    /// </summary>
    public class RingArray<T> : IEnumerable<T>
    {
        private readonly T[] _items;
        private int _next;
        private int _count;

        public RingArray(int capacity)
        {
            _items = new T[capacity];
        }

        public int Capacity => _items.Length;

        public int Count
        {
            get { lock (_items) return _count; }
        }

        /// <summary>
        /// When full, the oldest item is overwritten.
        /// </summary>
        public void Add(T item)
        {
            lock (_items)
            {
                if (_items.Length == 0)
                {
                    return;
                }

                _items[_next] = item;
                _next = (_next + 1) % _items.Length;
                if (_count < _items.Length)
                {
                    _count++;
                }
            }
        }

        /// <summary>
        /// Enumerates a copy, so adding while enumerating is safe.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            var copy = new List<T>();
            lock (_items)
            {
                int start = (_next - _count + _items.Length) % (_items.Length == 0 ? 1 : _items.Length);
                for (int i = 0; i < _count; i++)
                {
                    copy.Add(_items[(start + i) % _items.Length]);
                }
            }

            return copy.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

using System;

namespace MelvoRa.Cymerel
{
    /// <summary>
    /// Takes either TLeft or TRight.
    /// </summary>
    /// <typeparam name="TLeft">Type of left value</typeparam>
    /// <typeparam name="TRight">Type of right value</typeparam>
    public class Either<TLeft, TRight>
    {
        /// <summary>
        /// Only the side set by the constructor is meaningful; the other keeps its default.
        /// </summary>
        private readonly bool _isLeft;
        private readonly TLeft _left;
        private readonly TRight _right;

        public Either(TLeft left)
        {
            _left = left;
            _isLeft = true;
        }

        public Either(TRight right)
        {
            _right = right;
            _isLeft = false;
        }

        /// <summary>
        /// Exactly one of the two functions is invoked, chosen by which constructor was used.
        /// </summary>
        public T Match<T>(Func<TLeft, T> left, Func<TRight, T> right)
        {
            return _isLeft
                ? left(_left)
                : right(_right);
        }
    }
}

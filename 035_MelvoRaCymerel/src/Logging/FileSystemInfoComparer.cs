using System;
using System.Collections;
using System.IO;

namespace MelvoRa.Cymerel.Logging
{
    /// <summary>
    /// Compare <see cref="FileSystemInfo"/> objects.
    /// </summary>
    public class FileSystemInfoComparer : IComparer
    {
        /// <summary>
        /// Fixed for the lifetime of the comparer; Compare throws for any value outside the four
        /// known options.
        /// </summary>
        private readonly CompareOptions _compareOption;
        private readonly bool           _sortUp;

        /// <summary>
        /// FileSystemInfoComparer initialize method which specifies the sorting options.
        /// </summary>
        /// <param name="option">comparison option</param>
        /// <param name="sortUp"><c>true</c> for acceding order, <c>false</c> for desceding order</param>
        public FileSystemInfoComparer(CompareOptions option, bool sortUp)
        {
            _compareOption = option;
            _sortUp = sortUp;
        }

        #region IComparer Members
        //*****************************************************************************
        //  Method: Compare()
        //
        /// <summary>
        /// Compares two FileSystemInfo objects.
        /// </summary>
        /// <param name="x">A FileSystemInfo.</param>
        /// <param name="y">A FileSystemInfo.</param>
        /// <returns>
        /// A signed number indicating the relative values of x and y.
        /// If less than zero, x is less than y.
        /// If zero, x is equal to y.
        /// If greater than zero, x is greater than y. 
        /// </returns>
        //*****************************************************************************
        int IComparer.Compare(Object x, Object y)
        {
            // Both arguments are cast to FileSystemInfo, so anything else in the sorted collection
            // raises InvalidCastException.
            switch (_compareOption)
            {
                case CompareOptions.FileName:
                    return _compareFileName(x, y);

                case CompareOptions.Length:
                    return _compareLengthName(x, y);

                case CompareOptions.LastWriteTime:
                    return _compareLastWriteTime(x, y);

                case CompareOptions.CreationTime:
                    return _compareCreationTime(x, y);

                default:
                    throw new Exception("Unknown Compare option");
            }
        }
        #endregion

        //*****************************************************************************
        //  Method: _compareFileName()
        //
        /// <summary>
        /// Compares the names of a FileSystemInfo object.
        /// </summary>
        /// <param name="x">A FileSystemInfo.</param>
        /// <param name="y">A FileSystemInfo.</param>
        /// <returns>
        /// A signed number indicating the relative values of x and y.
        /// If less than zero, x is less than y.
        /// If zero, x is equal to y.
        /// If greater than zero, x is greater than y. 
        /// </returns>
        //*****************************************************************************
        private Int32 _compareFileName(Object x, Object y)
        {
            FileSystemInfo xInfo = (FileSystemInfo)x;
            FileSystemInfo yInfo = (FileSystemInfo)y;
            // Descending order swaps the arguments instead of negating the result, so the sign
            // stays correct for every comparison value.
            if (_sortUp)
            {
                return String.Compare(xInfo.Name, yInfo.Name, StringComparison.Ordinal);
            }

            return String.Compare(yInfo.Name, xInfo.Name, StringComparison.Ordinal);
        }

        //*****************************************************************************
        //  Method: _compareLengthName()
        //
        /// <summary>
        /// Compares the lengths of a FileSystemInfo object.
        /// </summary>
        /// <param name="x">A FileSystemInfo.</param>
        /// <param name="y">A FileSystemInfo.</param>
        /// <returns>
        /// A signed number indicating the relative values of x and y.
        /// If less than zero, x is less than y.
        /// If zero, x is equal to y.
        /// If greater than zero, x is greater than y. 
        /// </returns>
        //*****************************************************************************
        private Int32 _compareLengthName(Object x, Object y)
        {
            // A new FileInfo is built from the full path because Length exists only on FileInfo;
            // the sizes are read from disk, and a directory or a missing path throws here.
            FileInfo xInfo = new FileInfo(((FileSystemInfo)x).FullName);
            FileInfo yInfo = new FileInfo(((FileSystemInfo)y).FullName);
            if (_sortUp)
            {
                return xInfo.Length.CompareTo(yInfo.Length);
            }

            return yInfo.Length.CompareTo(xInfo.Length);
        }

        //*****************************************************************************
        //  Method: _compareLastWriteTime()
        //
        /// <summary>
        /// Compares the last write time of a FileSystemInfo object.
        /// </summary>
        /// <param name="x">A FileSystemInfo.</param>
        /// <param name="y">A FileSystemInfo.</param>
        /// <returns>
        /// A signed number indicating the relative values of x and y.
        /// If less than zero, x is less than y.
        /// If zero, x is equal to y.
        /// If greater than zero, x is greater than y. 
        /// </returns>
        //*****************************************************************************
        private Int32 _compareLastWriteTime(Object x, Object y)
        {
            FileSystemInfo xInfo = (FileSystemInfo)x;
            FileSystemInfo yInfo = (FileSystemInfo)y;
            if (_sortUp)
            {
                // LastWriteTime is local time; equal times return zero, so the sort keeps no
                // defined order among them.
                return DateTime.Compare(xInfo.LastWriteTime, yInfo.LastWriteTime);
            }

            return DateTime.Compare(yInfo.LastWriteTime, xInfo.LastWriteTime);
        }

        //*****************************************************************************
        //  Method: _compareCreationTime()
        //
        /// <summary>
        /// Compares the creation time of a FileSystemInfo object.
        /// </summary>
        /// <param name="x">A FileSystemInfo.</param>
        /// <param name="y">A FileSystemInfo.</param>
        /// <returns>
        /// A signed number indicating the relative values of x and y.
        /// If less than zero, x is less than y.
        /// If zero, x is equal to y.
        /// If greater than zero, x is greater than y. 
        /// </returns>
        //*****************************************************************************
        private Int32 _compareCreationTime(Object x, Object y)
        {
            FileSystemInfo xInfo = (FileSystemInfo)x;
            FileSystemInfo yInfo = (FileSystemInfo)y;
            if (_sortUp)
            {
                return DateTime.Compare(xInfo.CreationTime, yInfo.CreationTime);
            }

            return DateTime.Compare(yInfo.CreationTime, xInfo.CreationTime);
        }

        //*****************************************************************************
        /// <summary>
        /// Specifies the options available for sorting.
        /// </summary>
        //*****************************************************************************
        public enum CompareOptions
        {
            /// <summary>
            /// The order of these members is the order of their integer values; do not reorder if
            /// values are stored.
            /// </summary>
            FileName,
            Length,
            LastWriteTime,
            CreationTime
        }
    };
}

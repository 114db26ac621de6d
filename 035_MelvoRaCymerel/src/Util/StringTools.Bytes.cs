using System.Globalization;

namespace MelvoRa.Cymerel.Util
{
    public static partial class StringTools
    {
        private static readonly string[] ByteUnits = { "B", "KB", "MB", "GB", "TB", "PB" };

        /// <summary>
        /// A byte count in the largest unit (1024 steps) that keeps the number at 1 or more, e.g. 1536 gives "1.50 KB" with format "0.00".
        /// </summary>
        public static string BytesToString(long bytes, string format)
        {
            double value = bytes;
            int unit = 0;
            while (System.Math.Abs(value) >= 1024 && unit < ByteUnits.Length - 1)
            {
                value /= 1024;
                unit++;
            }

            return value.ToString(format, CultureInfo.InvariantCulture) + " " + ByteUnits[unit];
        }
    }
}

/*
 * Reports whether a location's LocType equals 8, and throws ArgumentNullException for a null
 * location instead of returning false.
 */
namespace TC
{
    using System;

    using MelvoRa.Gemini.ToolConfiguration;

    public static class LocationBaseExtensions
    {
        public static bool IsReviewQuarantine(this LocationBase location)
        {
            if (location == null)
            {
                throw new ArgumentNullException(nameof(location));
            }

            return location.LocType == 8L;
        }
    }
}


/*
 * Builds an override from an edited pattern. A transient instance sets IgnoreMissingLastModDate
 * instead of copying LastModDateOverride. Active and Pattern are copied unless OverrideEnabled is
 * explicitly false, so null still copies them.
 */
namespace TC.Poco
{
    public class TrailerPositionPatternOverride : TenantOverride
    {
        private readonly bool _isTransient;
        public TrailerPositionPatternOverride(bool isTransient)
        {
            _isTransient = isTransient;
        }
        public void Import(TrailerPositionPatternEdit poco)
        {
            if (_isTransient) {
                IgnoreMissingLastModDate = true;
            } else {
                LastModDate = poco.LastModDateOverride;
            }
            if (poco.OverrideEnabled == false) { return; }

            Active = poco.Active;
            Pattern = poco.Pattern;
        }

    }
}

/*
 * Copies a licensing Feature's name, license and count into a settable DTO; the empty constructor
 * lets serializers create instances.
 */
using MelvoRa.Cymerel.Licensing;

namespace MelvoRa.Msx.Frontend.Serializing.Licensing
{
    public class FeatureDto
    {
        public FeatureDto()
        {

        }
        public FeatureDto(Feature feature)
        {
            Name = feature.Name;
            License = feature.License;
            Count = feature.Count;
        }

        public string Name { get; set; }
        public string License { get; set; }
        public long Count { get; set; }
    }
}

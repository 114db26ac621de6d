/*
 * Holds a feature's name, license text and count as settable properties.
 */
namespace MelvoRa.Cymerel.Licensing
{
    public class Feature
    {
        public string Name { get; set; }
        public string License { get; set; }
        public long Count { get; set; }
    }
}

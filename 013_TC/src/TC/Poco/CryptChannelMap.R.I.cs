/*
 * A lightweight reference to a CryptChannelMap entity. Beyond what the base reference copies, it
 * holds only the entity's DisplayName.
 */
namespace TC.Poco
{
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using MelvoRa.Gemini;
    using MelvoRa.Gemini.Poco;
    using Newtonsoft.Json;
    
    public partial class CryptChannelMap
    {
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                TC.CryptChannelMap ee = (TC.CryptChannelMap) e;
                
                base.FillAutomatically(ee);
    
                // The copy has no null check or switch, so a null DisplayName is copied as null.
                DisplayName = ee.DisplayName;
            }
        }
    }
}

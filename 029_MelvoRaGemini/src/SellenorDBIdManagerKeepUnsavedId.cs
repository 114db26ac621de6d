namespace MelvoRa.Gemini
{

    public class SellenorDBIdManagerKeepUnsavedId : SellenorDBIdManager
    {

        public class Provider : SellenorDBIdManagerProvider
        {
            public SellenorDBIdManager CreateForSchema(SellenorRFLSchema schema)
            {
                return new SellenorDBIdManagerKeepUnsavedId();
            }
        }


        /// <summary>
        /// Returns the unsaved id, nothing sensible to implement here as IDs are completely ignored.
        /// 
        /// </summary>
        /// <returns></returns>
        public long GetNextFreeID()
        {
            // The same fixed value is returned every time, so IDs handed out here are not unique.
            return SellenorDBEntity.UnsavedId;
        }
    }
}

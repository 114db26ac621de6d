namespace MelvoRa.Gemini.Poco
{
	/// <summary>
	/// Contains export parameter for a given schema element.
	/// </summary>
	public class ExportInfo
	{
        /// <summary>
        /// Deletes unused objects if true
        /// </summary>
        public bool DeleteUnused { get; set; } = false;


        /// <summary>
        /// Creates missing objects if true
        /// </summary>
        public bool CreateMissing { get; set; } = false;


        /// <summary>
        /// Export data fields if true
        /// </summary>
        public bool ExportData { get; set; } = false;

        /// <summary>
        /// Selector of the object to export
        /// </summary>
        /// <value>The selector.</value>
        public ObjectSelector Selector { get; set; } = null;

        /// <summary>
        /// Links objects to object data true
        /// </summary>
        public bool LogAsReference { get; set; } = false;

        /// <summary>
        /// Preset for contained child objects: creates missing ones, deletes unused ones and
        /// exports their data fields. Selector and LogAsReference keep their defaults of null and
        /// false.
        /// </summary>
        public static ExportInfo CreateContainment()
        {
            return new ExportInfo()
                   {
                       CreateMissing = true,
                       DeleteUnused = true,
                       ExportData = true,
                   };
        }
    }
}

namespace MelvoRa.Gemini.Serializer.json
{
    /// <summary>
    /// Property names of the JSON form of an entity; "classkey" is the one SellenorDBSerializerJSON writes in each row.
    /// </summary>
    public static class JsonObject
    {
        public static class JsonString
        {
            public static class Name
            {
                public const string CLASSKEY = "classkey";
                public const string CLASSNAME = "classname";
                public const string GEMINIID = "geminiid";
                public const string DISPLAYNAME = "displayname";
            }
        }
    }
}

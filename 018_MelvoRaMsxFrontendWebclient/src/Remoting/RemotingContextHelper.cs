/*
 * Turns an XML string into a database context. An XML-backed database is opened, the caller's
 * delegate registers schemata into its schema set, and a SellenorDBCrypt engine is attached when
 * decryption is requested. Only then is the context created and told to cache all schemata. The
 * shorter overload registers TC.Root's schema.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.xml;

namespace MelvoRa.Msx.Frontend.Webclient.Remoting;

public static class RemotingContextHelper
{
  public static SellenorDBContext CreateContextFromXml(
    string xml,
    RemotingContextHelper.RegisterSchemata register,
    bool useDecryption = false)
  {
    SellenorDBDatabase sellenorDbDatabase = (SellenorDBDatabase) new SellenorDBDatabaseXML(xml, (SellenorDBDatabaseXML.Options) null);
    sellenorDbDatabase.Open();
    register(sellenorDbDatabase.SchemaSet);
    if (useDecryption)
      sellenorDbDatabase.CryptEngine = (SellenorDBICrypt) new SellenorDBCrypt();
    SellenorDBContext context = sellenorDbDatabase.CreateContext();
    context.CacheAllSchemata();
    return context;
  }

  public static SellenorDBContext CreateContextFromXml(string xml, bool useDecryption = false)
  {
    return RemotingContextHelper.CreateContextFromXml(xml, new RemotingContextHelper.RegisterSchemata(TC.Root.RegisterSchema), useDecryption);
  }

  public delegate void RegisterSchemata(SellenorRFLSchemaSet schemaSet);
}

/*
 * Creates a database entity of the requested directory item type and fills it from an AD
 * DirectoryEntry or SearchResult. When the item is a DirectoryGroup backed by a dynamic
 * distribution list, it is also flagged as dynamic.
 */
using System.DirectoryServices;
using MelvoRa.Gemini;
using MelvoRa.Gemini.ObjectAccess;
using MelvoRa.Extensions.Directory;
using ObjAccess;

namespace MelvoRa.Msx.Directory.AD.Extensions
{
  internal static class SellenorDBContextExtensions
  {
    public static T CreateDirectoryItem<T>(this SellenorDBContext context, DirectoryEntry directoryEntry) where T : DirectoryItem, new()
    {
      var item = MelvoRa.Gemini.ObjectAccess.Services.CreateEntity<T>(context);
      ObjAccess.Poco.DirectoryItem.Fill(item, directoryEntry);

      //set dynamic property for DirectoryGroup
      if (item is DirectoryGroup directoryGroup && directoryEntry.SchemaClassName == DynamicDistributionList.Schema)
      {
        // The flag is set only for groups whose schema class equals
        // DynamicDistributionList.Schema; any other item is returned as Fill left it.
        directoryGroup.IsDynamic = true;  
      }

      return item;
    }

    public static T CreateDirectoryItem<T>(this SellenorDBContext context, SearchResult directoryEntry) where T : DirectoryItem, new()
    {
      var item = MelvoRa.Gemini.ObjectAccess.Services.CreateEntity<T>(context);
      ObjAccess.Poco.DirectoryItem.Fill(item, directoryEntry);

      //set dynamic property for DirectoryGroup
      if (item is DirectoryGroup directoryGroup && directoryEntry.IsDistributedList())
      {
          // The SearchResult overload decides through the IsDistributedList extension, because a
          // SearchResult has no SchemaClassName.
          directoryGroup.IsDynamic = true;
      }

      return item;
    }
  }
}

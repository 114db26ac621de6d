/*
 * Orders the document's tags by name. When the document has no tags, builds them from the first
 * tag of each GET, POST, PUT and DELETE operation, without duplicates, and then orders those.
 */
using Swashbuckle.Swagger;
using System.Linq;
using System.Web.Http.Description;
namespace WebClient.SwaggerConfigurations
{
  public class SwaggerTagSorting : IDocumentFilter
  {
    public void Apply(SwaggerDocument swaggerDoc, SchemaRegistry schemaRegistry, IApiExplorer apiExplorer)
    {
      if (swaggerDoc.tags != null && swaggerDoc.tags.Any())
      {
        // OrderBy with the default string comparer compares names by the current culture, not
        // ordinally.
        swaggerDoc.tags = swaggerDoc.tags.OrderBy(t => t.name).ToList();
      }
      else
      {
        var tagSet = new System.Collections.Generic.HashSet<string>();

        foreach (var path in swaggerDoc.paths.Values)
        {
          // Only the first tag of each operation counts, and other verbs such as PATCH add none.
          if (path.get?.tags != null && path.get.tags.Any())
            tagSet.Add(path.get.tags[0]);
          if (path.post?.tags != null && path.post.tags.Any())
            tagSet.Add(path.post.tags[0]);
          if (path.put?.tags != null && path.put.tags.Any())
            tagSet.Add(path.put.tags[0]);
          if (path.delete?.tags != null && path.delete.tags.Any())
            tagSet.Add(path.delete.tags[0]);
        }

        swaggerDoc.tags = tagSet
                         .Select(tagName => new Tag() { name = tagName })
                         .OrderBy(t => t.name).ToList();
      }
    }
  }
}

/*
 * Strips from the schema of a registered type, or of a type derived from one, each public property
 * or field whose type is itself registered, either directly or as the type argument of a generic
 * enumerable. With Node registered and a List<Node> Children property, Children is removed from
 * Node's schema.
 */
using Swashbuckle.Swagger;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace WebClient.SwaggerConfigurations
{
  public class SwaggerFilterFromGenerated : ISchemaFilter
  {
    private List<Type> Types_ = new List<Type>();
    
    public void Add(Type t)
    {
      Types_.Add(t);
    }
    public void AddRange(IEnumerable<Type> col)
    {
      Types_.AddRange(col);
    }

    public void Apply(Schema schema, SchemaRegistry schemaRegistry, Type type)
    {
      if (!IsOfAnyType(type))
        return;
      RemoveObjectReferences(schema, type);
    }

    private void RemoveObjectReferences(Schema schema, Type type)
    {
      var properties = type.GetProperties();
      foreach (var pi in properties)
      {
        if (IsOfAnyType(pi.PropertyType))
          schema.properties.Remove(pi.Name);
      }

      var fields = type.GetFields();
      foreach (var fi in fields)
      {
        if (IsOfAnyType(fi.FieldType))
          schema.properties.Remove(fi.Name);
      }
    }

    private bool IsOfAnyType(Type type)
    {
      // Arrays and string are not generic, so they take the else branch and are matched as
      // themselves: a Node[] property is kept.
      if (typeof(IEnumerable).IsAssignableFrom(type) && type.IsGenericType)
      {
        foreach (var pt in type.GetGenericArguments())
        {
          if (IsOfAnyType(pt))
            return true;
        }
      }
      else
      {
        foreach (var t in Types_)
        {
          if (t.IsAssignableFrom(type))
            return true;
        }
      }
      return false;
    }
  }// End of class
}

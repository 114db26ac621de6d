// Stand-in for Swashbuckle.Core (not served here): the Swagger 2.0 model, the filter interfaces and
// the annotations that the web client uses. The document itself is built in SwaggerGenerator.cs.
using System;
using System.Collections.Generic;
using System.Net;
using System.Web.Http.Description;
using Newtonsoft.Json;

namespace Swashbuckle.Swagger
{
    public interface IOperationFilter
    {
        void Apply(Operation operation, SchemaRegistry schemaRegistry, ApiDescription apiDescription);
    }

    public interface IDocumentFilter
    {
        void Apply(SwaggerDocument swaggerDoc, SchemaRegistry schemaRegistry, IApiExplorer apiExplorer);
    }

    public interface ISchemaFilter
    {
        void Apply(Schema schema, SchemaRegistry schemaRegistry, Type type);
    }

    /// <summary>
    /// The real document also has fields such as host, basePath and schemes, which this model
    /// lacks.
    /// </summary>
    public class SwaggerDocument
    {
        public string swagger = "2.0";
        public Info info;
        public IDictionary<string, PathItem> paths = new SortedDictionary<string, PathItem>();
        public IDictionary<string, Schema> definitions;
        public IDictionary<string, SecurityScheme> securityDefinitions;
        public IList<Tag> tags;
    }

    public class Info
    {
        public string version;
        public string title;
    }

    public class PathItem
    {
        public Operation get;
        public Operation put;
        public Operation post;
        public Operation delete;
        public Operation patch;
    }

    public class Operation
    {
        public IList<string> tags;
        public string operationId;
        public IList<Parameter> parameters;
        public IDictionary<string, Response> responses = new SortedDictionary<string, Response>();
        public IList<IDictionary<string, IEnumerable<string>>> security;
    }

    /// <summary>
    /// The real Parameter also carries type and format for non-body parameters; here every
    /// parameter can only describe itself through schema.
    /// </summary>
    public class Parameter
    {
        public string name;
        public string @in;
        public bool required;
        public Schema schema;
    }

    public class Response
    {
        public string description;
        public Schema schema;
    }

    public class Tag
    {
        public string name;
        public string description;
    }

    /// <summary>
    /// Only five schema fields exist here; the real Schema also has format, description and
    /// required, among others.
    /// </summary>
    public class Schema
    {
        [JsonProperty("$ref")]
        public string @ref;
        public string type;
        public IList<object> @enum;
        public Schema items;
        public IDictionary<string, Schema> properties;
    }

    public class SecurityScheme
    {
        public string type;
        public string description;
        public string flow;
        public string authorizationUrl;
        public IDictionary<string, string> scopes;
        public string name;
        public string @in;
    }
}

namespace Swashbuckle.Swagger.Annotations
{
    [AttributeUsage(AttributeTargets.Method)]
    public class SwaggerOperationAttribute : Attribute
    {
        public SwaggerOperationAttribute(string operationId = null)
        {
            OperationId = operationId;
        }

        public string OperationId { get; }
        public string[] Tags { get; set; }
    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class, AllowMultiple = true)]
    public class SwaggerResponseAttribute : Attribute
    {
        public SwaggerResponseAttribute(HttpStatusCode statusCode, string description = null, Type type = null)
            : this((int)statusCode, description, type)
        {
        }

        public SwaggerResponseAttribute(int statusCode, string description = null, Type type = null)
        {
            StatusCode = statusCode;
            Description = description;
            Type = type;
        }

        public int StatusCode { get; }
        public string Description { get; set; }
        public Type Type { get; set; }
    }
}

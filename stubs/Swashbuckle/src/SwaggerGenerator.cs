// Stand-in for Swashbuckle.Core (not served here): EnableSwagger serves /swagger/docs/{apiVersion},
// a Swagger 2.0 document built from the ApiExplorer of the configuration (paths, tags, responses,
// schemas) and passed through the configured filters; EnableSwaggerUi serves a plain page listing it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using Newtonsoft.Json;
using Swashbuckle.Swagger;
using Swashbuckle.Swagger.Annotations;

namespace Swashbuckle.Swagger
{
    public class SchemaRegistry
    {
        private readonly IEnumerable<ISchemaFilter> _filters;
        private readonly bool _enumsAsStrings;
        private readonly bool _fullNames;

        internal SchemaRegistry(IEnumerable<ISchemaFilter> filters, bool enumsAsStrings, bool fullNames)
        {
            _filters = filters;
            _enumsAsStrings = enumsAsStrings;
            _fullNames = fullNames;
        }

        public IDictionary<string, Schema> Definitions { get; } = new SortedDictionary<string, Schema>();

        public Schema GetOrRegister(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsEnum)
                return _enumsAsStrings ? new Schema { type = "string", @enum = Enum.GetNames(type).Cast<object>().ToList() } : new Schema { type = "integer" };
            // No format is set, so DateTime and Guid lack the date-time and uuid formats the real
            // registry adds, and integers lack int32 or int64.
            if (type == typeof(string) || type == typeof(DateTime) || type == typeof(Guid) || type == typeof(TimeSpan))
                return new Schema { type = "string" };
            if (type == typeof(bool))
                return new Schema { type = "boolean" };
            if (type.IsPrimitive || type == typeof(decimal))
                return new Schema { type = type == typeof(float) || type == typeof(double) || type == typeof(decimal) ? "number" : "integer" };
            var element = type.IsArray ? type.GetElementType()
                : type.GetInterfaces().Concat(new[] { type }).FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))?.GetGenericArguments()[0];
            if (element != null && !typeof(IDictionary).IsAssignableFrom(type))
                return new Schema { type = "array", items = GetOrRegister(element) };
            if (type == typeof(object) || typeof(HttpResponseMessage).IsAssignableFrom(type) || typeof(IDictionary).IsAssignableFrom(type))
                return new Schema { type = "object" };

            var id = (_fullNames ? type.FullName : type.Name)?.Replace('+', '.') ?? type.Name;
            if (!Definitions.ContainsKey(id))
            {
                var schema = new Schema { type = "object", properties = new SortedDictionary<string, Schema>() };
                Definitions[id] = schema;
                foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0))
                    schema.properties[property.Name] = GetOrRegister(property.PropertyType);
                foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                    schema.properties[field.Name] = GetOrRegister(field.FieldType);
                foreach (var filter in _filters)
                    filter.Apply(schema, this, type);
            }

            return new Schema { @ref = "#/definitions/" + id };
        }
    }
}

namespace Swashbuckle.Application
{
    public static class HttpConfigurationExtensions
    {
        public static SwaggerEnabledConfiguration EnableSwagger(this HttpConfiguration config, Action<SwaggerDocsConfig> configure)
        {
            var docs = new SwaggerDocsConfig();
            configure(docs);
            config.Routes.MapHttpRoute("swagger_docs", "swagger/docs/{apiVersion}", null, null, new SwaggerDocsHandler(config, docs));
            return new SwaggerEnabledConfiguration(config, docs);
        }
    }

    public class SwaggerDocsConfig
    {
        internal string Version = "v1";
        internal string Title;
        internal readonly Dictionary<string, SecurityScheme> SecurityDefinitions = new Dictionary<string, SecurityScheme>();
        internal readonly List<Func<ISchemaFilter>> SchemaFilters = new List<Func<ISchemaFilter>>();
        internal readonly List<IOperationFilter> OperationFilters = new List<IOperationFilter>();
        internal readonly List<IDocumentFilter> DocumentFilters = new List<IDocumentFilter>();
        internal bool IgnoreObsolete;
        internal bool FullTypeNames;
        internal bool EnumsAsStrings;
        internal readonly List<string> XmlCommentFiles = new List<string>();

        public void SingleApiVersion(string version, string title)
        {
            Version = version;
            Title = title;
        }

        public OAuth2SchemeBuilder OAuth2(string name)
        {
            var scheme = new SecurityScheme { type = "oauth2" };
            SecurityDefinitions[name] = scheme;
            return new OAuth2SchemeBuilder(scheme);
        }

        public ApiKeySchemeBuilder ApiKey(string name)
        {
            var scheme = new SecurityScheme { type = "apiKey" };
            SecurityDefinitions[name] = scheme;
            return new ApiKeySchemeBuilder(scheme);
        }

        public void SchemaFilter(Func<ISchemaFilter> factory) => SchemaFilters.Add(factory);

        /// <summary>
        /// The flag is stored but never read, so properties marked Obsolete still appear in
        /// schemas, unlike the real option that drops them.
        /// </summary>
        public void IgnoreObsoleteProperties() => IgnoreObsolete = true;

        public void UseFullTypeNameInSchemaIds() => FullTypeNames = true;

        /// <summary>
        /// The camelCase argument is ignored; the real option camel-cases the enum names when it is
        /// true.
        /// </summary>
        public void DescribeAllEnumsAsStrings(bool camelCase = false) => EnumsAsStrings = true;

        public void OperationFilter<T>() where T : IOperationFilter, new() => OperationFilters.Add(new T());

        public void DocumentFilter<T>() where T : IDocumentFilter, new() => DocumentFilters.Add(new T());

        /// <summary>
        /// Paths are collected but no file is ever read, so no summaries or descriptions reach the
        /// document, unlike the real option.
        /// </summary>
        public void IncludeXmlComments(string xmlCommentsPath) => XmlCommentFiles.Add(xmlCommentsPath);
    }

    public class OAuth2SchemeBuilder
    {
        private readonly SecurityScheme _scheme;

        internal OAuth2SchemeBuilder(SecurityScheme scheme)
        {
            _scheme = scheme;
        }

        public OAuth2SchemeBuilder Description(string description) { _scheme.description = description; return this; }

        public OAuth2SchemeBuilder Flow(string flow) { _scheme.flow = flow; return this; }

        public OAuth2SchemeBuilder AuthorizationUrl(string url) { _scheme.authorizationUrl = url; return this; }

        public OAuth2SchemeBuilder Scopes(Action<IDictionary<string, string>> configure)
        {
            _scheme.scopes = new Dictionary<string, string>();
            configure(_scheme.scopes);
            return this;
        }
    }

    public class ApiKeySchemeBuilder
    {
        private readonly SecurityScheme _scheme;

        internal ApiKeySchemeBuilder(SecurityScheme scheme)
        {
            _scheme = scheme;
        }

        public ApiKeySchemeBuilder Description(string description) { _scheme.description = description; return this; }

        public ApiKeySchemeBuilder Name(string name) { _scheme.name = name; return this; }

        public ApiKeySchemeBuilder In(string location) { _scheme.@in = location; return this; }
    }

    public class SwaggerEnabledConfiguration
    {
        private readonly HttpConfiguration _config;
        private readonly SwaggerDocsConfig _docs;

        internal SwaggerEnabledConfiguration(HttpConfiguration config, SwaggerDocsConfig docs)
        {
            _config = config;
            _docs = docs;
        }

        public void EnableSwaggerUi(Action<SwaggerUiConfig> configure)
        {
            var ui = new SwaggerUiConfig();
            configure(ui);
            _config.Routes.MapHttpRoute("swagger_ui", "swagger/ui/{*assetPath}", null, null, new SwaggerUiHandler(_docs.Version, _docs.Title));
        }
    }

    public class SwaggerUiConfig
    {
        internal readonly List<string> Scripts = new List<string>();
        internal string OAuth2ClientId;

        /// <summary>
        /// Only the name is recorded and nothing serves the script, whereas the real UI injects it
        /// into its page.
        /// </summary>
        public void InjectJavaScript(Assembly resourceAssembly, string resourceName) => Scripts.Add(resourceName);

        /// <summary>
        /// Only the client id is kept, and the page never uses it, so the UI offers no OAuth2
        /// sign-in as the real one does.
        /// </summary>
        public void EnableOAuth2Support(string clientId, string realm, string appName) => OAuth2ClientId = clientId;
    }

    internal class SwaggerDocsHandler : HttpMessageHandler
    {
        private readonly HttpConfiguration _config;
        private readonly SwaggerDocsConfig _docs;

        public SwaggerDocsHandler(HttpConfiguration config, SwaggerDocsConfig docs)
        {
            _config = config;
            _docs = docs;
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var version = request.GetRouteData().Values["apiVersion"] as string;
            if (!string.Equals(version, _docs.Version, StringComparison.OrdinalIgnoreCase))
                return Task.FromResult(request.CreateResponse(HttpStatusCode.NotFound));

            var json = JsonConvert.SerializeObject(Generate(), new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
            return Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(json, Encoding.UTF8, "application/json") });
        }

        private SwaggerDocument Generate()
        {
            var registry = new SchemaRegistry(_docs.SchemaFilters.Select(f => f()).ToList(), _docs.EnumsAsStrings, _docs.FullTypeNames);
            var doc = new SwaggerDocument
            {
                info = new Info { version = _docs.Version, title = _docs.Title },
                securityDefinitions = _docs.SecurityDefinitions.Count > 0 ? _docs.SecurityDefinitions : null,
            };
            var explorer = _config.Services.GetApiExplorer();
            foreach (var api in explorer.ApiDescriptions)
            {
                var path = "/" + api.RelativePath.Split('?')[0];
                if (!doc.paths.TryGetValue(path, out var item))
                    doc.paths[path] = item = new PathItem();
                var operation = CreateOperation(api, registry);
                // A second action on the same path and method silently replaces the first; the
                // real generator throws unless conflicting actions are resolved in the
                // configuration.
                switch (api.HttpMethod.Method.ToUpperInvariant())
                {
                    case "GET": item.get = operation; break;
                    case "PUT": item.put = operation; break;
                    case "POST": item.post = operation; break;
                    case "DELETE": item.delete = operation; break;
                    case "PATCH": item.patch = operation; break;
                }
            }

            doc.definitions = registry.Definitions;
            foreach (var filter in _docs.DocumentFilters)
                filter.Apply(doc, registry, explorer);
            return doc;
        }

        private Operation CreateOperation(ApiDescription api, SchemaRegistry registry)
        {
            var action = api.ActionDescriptor;
            var annotation = action.GetCustomAttributes<SwaggerOperationAttribute>().FirstOrDefault();
            var operation = new Operation
            {
                operationId = annotation?.OperationId ?? action.ControllerDescriptor.ControllerName + "_" + action.ActionName,
                tags = annotation?.Tags?.ToList() ?? new List<string> { action.ControllerDescriptor.ControllerName },
                parameters = api.ParameterDescriptions.Select(p => new Parameter
                {
                    name = p.Name,
                    @in = p.Source == ApiParameterSource.FromUri ? (api.RelativePath.Contains("{" + p.Name + "}") ? "path" : "query") : "body",
                    required = p.ParameterDescriptor != null && !p.ParameterDescriptor.IsOptional,
                    schema = p.ParameterDescriptor != null ? registry.GetOrRegister(p.ParameterDescriptor.ParameterType) : null,
                }).ToList(),
            };
            // Only attributes on the action are read; the real generator also applies
            // SwaggerResponse attributes placed on the controller class.
            foreach (var response in action.GetCustomAttributes<SwaggerResponseAttribute>())
                operation.responses[response.StatusCode.ToString()] = new Response
                {
                    description = response.Description ?? ((HttpStatusCode)response.StatusCode).ToString(),
                    schema = response.Type != null ? registry.GetOrRegister(response.Type) : null,
                };
            // A null return type still gives 200 OK without a schema here; the real generator
            // answers 204 No Content for actions without a return type.
            if (operation.responses.Count == 0)
                operation.responses["200"] = new Response { description = "OK", schema = action.ReturnType != null ? registry.GetOrRegister(action.ReturnType) : null };
            foreach (var filter in _docs.OperationFilters)
                filter.Apply(operation, registry, api);
            return operation;
        }
    }

    internal class SwaggerUiHandler : HttpMessageHandler
    {
        private readonly string _version;
        private readonly string _title;

        public SwaggerUiHandler(string version, string title)
        {
            _version = version;
            _title = title;
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // Each request under swagger/ui gets this one page listing the method and path of each
            // operation, in place of the real Swagger UI and its assets.
            var html = "<!DOCTYPE html><html><head><title>" + WebUtility.HtmlEncode(_title) + "</title></head><body><h1>" + WebUtility.HtmlEncode(_title) +
                       "</h1><ul id=\"ops\"></ul><script>fetch('../docs/" + _version + "').then(r=>r.json()).then(d=>{for(const p in d.paths)for(const m in d.paths[p]){" +
                       "const li=document.createElement('li');li.textContent=m.toUpperCase()+' '+p;document.getElementById('ops').appendChild(li);}});</script></body></html>";
            return Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(html, Encoding.UTF8, "text/html") });
        }
    }
}

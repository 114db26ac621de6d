/*
 * Declares dependency managers that describe, copy and remove an entity's dependent objects. The
 * generic interface is contravariant in the entity base type and covariant in the dependency type.
 * Three specialisations fix those types for tenant, object-access and tool-configuration entities.
 * The object-access one declares its own members, without Special, rather than inheriting.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Dependencies;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.Data
{
  /// <summary>
  /// Covariance lets a manager that yields a derived dependency type stand where one yielding the
  /// base dependency type is expected.
  /// </summary>
  public interface IDependencyManager<in TBaseEntity, out TObjectDependency>
    where TObjectDependency : IObjectDependency
  {
    TObjectDependency Special<T>(string id) where T : TBaseEntity, new();

    TObjectDependency NoDependencies<T>() where T : TBaseEntity, new();

    TObjectDependency ForSchema<T>() where T : TBaseEntity, new();

    void RemoveWithDependencies<T>(T e, bool keep_self = false) where T : TBaseEntity, new();

    T CopyToContextWithDependencies<T>(SellenorDBContext ctx, T e) where T : TBaseEntity, new();

    /// <summary>
    /// The argument order is target first, then source.
    /// </summary>
    void CopyDependenciesTo<T>(T tgt, T src) where T : TBaseEntity, new();

    /// <summary>
    /// The non-generic ForSchema overloads pick a dependency set from a schema known only at run
    /// time, either by name or by schema object.
    /// </summary>
    TObjectDependency ForSchema(string schemaname);

    TObjectDependency ForSchema(SellenorRFLSchema schema);

    void RemoveReferences<T>(T entity) where T : TBaseEntity, new();
  }

  public interface ITenantDependencyManager : IDependencyManager<TNT.SellenorDBEntityTenant, IObjectDependency>
  {
    string ServerWithoutStates { get; }
    string TenantWithoutStates { get; }
  }

  /// <summary>
  /// Dependency manager for object-access entities; it has no special dependency sets.
  /// </summary>
  public interface IObjAccessDependencyManager
  {
    IObjectDependency NoDependencies<T>() where T : ObjAccess.SellenorDBEntityObjAccess, new();
    IObjectDependency ForSchema<T>() where T : ObjAccess.SellenorDBEntityObjAccess, new();
    void RemoveWithDependencies<T>(T e, bool keep_self = false) where T : ObjAccess.SellenorDBEntityObjAccess, new();
    T CopyToContextWithDependencies<T>(SellenorDBContext ctx, T e) where T : ObjAccess.SellenorDBEntityObjAccess, new();
    void CopyDependenciesTo<T>(T tgt, T src) where T : ObjAccess.SellenorDBEntityObjAccess, new();
    IObjectDependency ForSchema(string schemaname);
    IObjectDependency ForSchema(SellenorRFLSchema schema);
    void RemoveReferences<T>(T entity) where T : ObjAccess.SellenorDBEntityObjAccess, new();
  }

  /// <summary>
  /// Its dependency type is the one from MelvoRa.Gemini.ToolConfiguration, named here in full.
  /// </summary>
  public interface IToolConfigurationDependencyManager : IDependencyManager<TC.SellenorDBEntityTC, MelvoRa.Gemini.ToolConfiguration.IObjectDependency>
  {
    string TrailerImagesOnly { get;  }

    string TrailerIncludeImages { get; }

    string FileSystemLocationIncludeJobs { get; }

    /// <summary>
    /// Narrower than CopyDependenciesTo: T must derive from TC.JobBase, and the target again comes
    /// before the source.
    /// </summary>
    void CopyDependenciesForJobUsingCachedOnly<T>(T tgt, T src) where T : TC.JobBase, new();
  }
}

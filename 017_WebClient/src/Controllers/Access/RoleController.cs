/*
 * Serves role lookups, creation, update and deletion over HTTP by handing each request to the
 * injected roles manager. Every action that returns data passes a non-null result through Protect
 * with the injected data protector before returning it; a null result is returned as null. The
 * class attribute applies to all actions. Most actions add a permission check on the Perm_Role
 * class for View, SeeForOthers, Create, Edit or Delete, but the personal and default lookups carry
 * no per-action check.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using ObjAccess.Poco;
using System.Threading.Tasks;
using Swashbuckle.Swagger.Annotations;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.Poco.Framework;
using MelvoRa.Gemini.Poco.Framework.Extensions;
using MelvoRa.Msx.Frontend.Webclient.Roles;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Access
{
   [WCAuthorizeAll]
   [RoutePrefix("api/tellavel/role")]
   public class RoleController : ApiController
   {
      /// <summary>
      /// Permission class and names used in the action attributes below; each action pairs the
      /// class with one name, and the Swagger descriptions repeat that pair in Class:Name form.
      /// </summary>
      private const string PermissionClass = "Perm_Role";
      private const string PermissionView = "View";
      private const string PermissionCreate = "Create";
      private const string PermissionEdit = "Edit";
      private const string PermissionDelete = "Delete";
      private const string PermissionSeeForOthers = "SeeForOthers";

      private readonly IDataProtector _dataProtector;
      private readonly IRolesManager _rolesManager;

      /// <summary>
      /// Stored without null checks, so a missing dependency fails only when an action uses it.
      /// </summary>
      public RoleController(IDataProtector dataProtector, IRolesManager rolesManager)
      {
         _rolesManager = rolesManager;
         _dataProtector = dataProtector;
      }


      [WCActionAuthorize("GetList", PermissionClass, Permission = PermissionView)]
      [SwaggerResponse(System.Net.HttpStatusCode.Forbidden, Description = "Not allowed to list Roles [Perm_Role:View]")]
      public IEnumerable<Role> GetList(bool showReferences = false)
      {
         var result = _rolesManager.GetForCurrentUser(showReferences);
         // Protect runs on the whole result before it is returned; the null-conditional call lets
         // a null list pass through untouched.
         result?.Protect(_dataProtector);
         return result;
      }


      [WCActionAuthorize("GetSingle", PermissionClass, Permission = PermissionView)]
      [SwaggerResponse(System.Net.HttpStatusCode.Forbidden, Description = "Not allowed to see this Role [Perm_Role:View]")]
      [SwaggerResponse(HttpStatusCode.NotFound)]
      public Role GetSingle(long id)
      {
         var result = _rolesManager.Get(id);
         result?.Protect(_dataProtector);
         return result;
      }


      /// <summary>
      /// Unlike GetList, this action needs no Perm_Role permission; only the class-level attribute
      /// applies.
      /// </summary>
      [WebClient.Filters.CacheConfigLoad]
      [Route("personal")]
      public IEnumerable<Role> GetPersonal()
      {
         var result = _rolesManager.GetForAuthenticatedUser();
         result?.Protect(_dataProtector);
         return result;
      }


      /// <summary>
      /// No per-action permission check applies here either, so any caller admitted by the class
      /// attribute can read the default role.
      /// </summary>
      [Route("default")]
      public Role GetDefault()
      {
         var result = _rolesManager.GetDefault();
         result?.Protect(_dataProtector);
         return result;
      }


      /// <summary>
      /// Reading another user's roles requires SeeForOthers rather than View.
      /// </summary>
      [Route("user")]
      [WCActionAuthorize("GetUserRolesByIdentifier", PermissionClass, Permission = PermissionSeeForOthers)]
      [SwaggerResponse(System.Net.HttpStatusCode.Forbidden, Description = "Not allowed to list Roles [Perm_Role:SeeForOthers]")]
      public IEnumerable<Role> GetUserRolesByIdentifier(string userid)
      {
         var result = _rolesManager.GetByUserIdentifier(userid);
         result?.Protect(_dataProtector);
         return result;
      }


      [Route("login")]
      [WCActionAuthorize("GetUserRolesByLogin", PermissionClass, Permission = PermissionSeeForOthers)]
      [SwaggerResponse(System.Net.HttpStatusCode.Forbidden, Description = "Not allowed to list Roles [Perm_Role:SeeForOthers]")]
      public IEnumerable<Role> GetUserRolesByLogin(string login)
      {
         var result = _rolesManager.GetByUserLoginName(login);
         result?.Protect(_dataProtector);
         return result;
      }


      /// <summary>
      /// The role returned by the manager, not the posted value, is protected and sent back.
      /// </summary>
      [WCActionAuthorize("Create", PermissionClass, Permission = PermissionCreate)]
      [HttpPost]
      [SwaggerResponse(System.Net.HttpStatusCode.Forbidden, Description = "Not allowed to create a Role [Perm_Role:Create]")]
      public Role Create([FromBody] Role value)
      {
         var result = _rolesManager.Create(value);
         result?.Protect(_dataProtector);
         return result;
      }


      [WCActionAuthorize("Update", PermissionClass, Permission = PermissionEdit)]
      [HttpPut]
      [SwaggerResponse(System.Net.HttpStatusCode.Forbidden, Description = "Not allowed to change this Role [Perm_Role:Edit]")]
      [SwaggerResponse(System.Net.HttpStatusCode.NotFound)]
      public Role Update(long id, [FromBody] Role value)
      {
         var result = _rolesManager.Update(id, value);
         result?.Protect(_dataProtector);
         return result;
      }


      [WCActionAuthorize("DeleteSingle", PermissionClass, Permission = PermissionDelete)]
      [SwaggerResponse(System.Net.HttpStatusCode.Forbidden, Description = "Not allowed to delete this Role [Perm_Role:Delete]")]
      [SwaggerResponse(System.Net.HttpStatusCode.NotFound)]
      public async Task DeleteSingle(long id)
      {
         // The manager call returns nothing, so the response has no body and nothing is protected.
         _rolesManager.Delete(id);
      }
   }
}

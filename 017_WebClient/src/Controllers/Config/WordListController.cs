using MelvoRa.Msx.Frontend.Webclient.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Http;
using System.Net.Http;
using System.Net;
using Swashbuckle.Swagger.Annotations;
using MelvoRa.Gemini.Poco;
using TC.Poco;
using WebClient.Filters;
using WebClient.Filters.Auth;
using MelvoRa.Msx.Frontend.Webclient.WordLists;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using static MelvoRa.Gemini.Poco.PocoEntity;

namespace WebClient.Controllers.Config;

/// <summary>
/// Class-level config authorization applies to all actions, and each one adds its own Perm_WordList
/// check.
/// </summary>
[WCAuthorizeConfig]
[RoutePrefix("api/tellavel/wordlist")]
public class WordListController : ApiController
{
    private const string SwaggerDisplayName = "Word Lists";
    private const string PermissionClass = "Perm_WordList";
    private const string PermissionView = "View";
    private const string PermissionCreate = "Create";
    private const string PermissionEdit = "Edit";
    private const string PermissionDelete = "Delete";

    /// <summary>
    /// Trailing wildcard pattern that selects every changelog whose class name starts with this
    /// prefix; it must stay in line with the class names the word list entries are logged under.
    /// </summary>
    private const string classnamePattern = "TC-WordList*";

    public WordListController(ChangeLogConversionFunctions changeLogConversionFunctions, IChangeLogService changeLogService, IWordListService wordListService, IDataProtector dataProtector)
    {
        _wordListService = wordListService;
        _dataProtector = dataProtector;
        _changeLogService = changeLogService;
        _changeLogConversionFunctions = changeLogConversionFunctions;
    }

    private readonly IWordListService _wordListService;
    private readonly IDataProtector _dataProtector;
    private readonly IChangeLogService _changeLogService;
    private readonly ChangeLogConversionFunctions _changeLogConversionFunctions;

    /// <summary>
    /// Returns list of word lists.
    /// </summary>
    /// <param name="override">Specifies the direction of an override and request cluster- or serverwide resource.</param>
    [CacheConfigLoad]
    [WCActionAuthorize(nameof(GetAll), PermissionClass, Permission = PermissionView)]
    [Route("")]
    [HttpGet]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access word lists" + " [" + PermissionClass + ":" + PermissionView + "]")]
    public async Task<SellenorList<WordList>> GetAll(OverrideOption? @override = default)
    {
        // The override option is passed through unchanged; null means no override was requested.
        var wordLists = await _wordListService.GetAllAsync(@override);
        // ggf. interne Inhalte (z. B. bei Passwort-Objekten) verolen
        wordLists?.Protect(_dataProtector);
        return wordLists;
    }

    /// <summary>
    /// Returns changelogs for word lists.
    /// </summary>
    /// <param name="limit">Max amount of changelogs that should be returned (optional).</param>
    [CacheConfigLoad]
    [WCActionAuthorize("GetChangelogsForWordlists", PermissionClass, Permission = PermissionView)]
    [Route("changelogs")]
    [HttpGet]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    public IEnumerable<ObjAccess.Poco.ChangeLog> GetChangelogsByClassnamePattern(long limit = 0)
    {
        // The limit is forwarded untouched; the default of zero is passed on as is, so its meaning
        // is set by the changelog service.
        return ObjAccess.Poco.ChangeLog.Import(_changeLogService.GetChangeLogByClassnamePattern(
            classnamePattern,
            ObjAccess.Perm_WordList.ClassSchema,
            limit), _changeLogConversionFunctions
            );
    }

    /// <summary>
    /// Returns selected word list.
    /// </summary>
    /// <param name="id">Id of the word list that should be returned.</param>
    /// <param name="override">Specifies the direction of an override and request cluster- or serverwide resource.</param>
    [CacheConfigLoad]
    [WCActionAuthorize(nameof(GetSingle), PermissionClass, Permission = PermissionView)]
    [Route("{id:long}")]
    [HttpGet]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access word lists" + " [" + PermissionClass + ":" + PermissionView + "]")]
    [SwaggerResponse(HttpStatusCode.NotFound, "Requested word list was not found")]
    public async Task<WordList> GetSingle(long id, OverrideOption? @override = default)
    {
        var wordList = await _wordListService.GetAsync(id, @override);
        // ggf. interne Inhalte (z. B. bei Passwort-Objekten) verolen
        wordList?.Protect(_dataProtector);
        return wordList;
    }

    /// <summary>
    /// Creates a new word list.
    /// </summary>
    /// <param name="poco">Content of new word list.</param>
    [WCActionAuthorize(nameof(CreateSingle), PermissionClass, Permission = PermissionCreate)]
    [WCActionModifiesConfig]
    [Route("")]
    [HttpPost]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to create word lists" + " [" + PermissionClass + ":" + PermissionCreate + "]")]
    public async Task<WordList> CreateSingle([FromBody] WordList poco)
    {
        // Created and updated lists are protected before they are returned, just like reads, so
        // write responses never carry plain sensitive values.
        var createdWordList = await _wordListService.CreateAsync(poco);
        // ggf. interne Inhalte (z. B. bei Passwort-Objekten) verolen
        createdWordList?.Protect(_dataProtector);
        return createdWordList;
    }

    /// <summary>
    /// Updates an existing word list.
    /// </summary>
    /// <param name="id">Id of word list that should be updated.</param>
    /// <param name="poco">Content of word list to update.</param>
    [WCActionAuthorize(nameof(UpdateSingle), PermissionClass, Permission = PermissionEdit)]
    [WCActionModifiesConfig]
    [Route("{id:long}")]
    [HttpPut]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to update word lists" + " [" + PermissionClass + ":" + PermissionEdit + "]")]
    [SwaggerResponse(HttpStatusCode.NotFound, "Word list to update was not found")]
    public async Task<WordList> UpdateSingle(long id, [FromBody] WordList poco)
    {
        var updatedWordList = await _wordListService.UpdateAsync(id, poco);
        // ggf. interne Inhalte (z. B. bei Passwort-Objekten) verolen
        updatedWordList?.Protect(_dataProtector);
        return updatedWordList;
    }

    /// <summary>
    /// Delete multiple word lists at once.
    /// </summary>
    /// <param name="ids">List of word lists ids that should be deleted.</param>
    [WCActionAuthorize(nameof(DeleteMulti), PermissionClass, Permission = PermissionDelete)]
    [WCActionModifiesConfig]
    [Route("")]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete word lists" + " [" + PermissionClass + ":" + PermissionDelete + "]")]
    public async Task<HttpResponseMessage> DeleteMulti([FromBody] IEnumerable<long> ids)
    {
        // Multiple deletions are reported as one combined result turned into a single response
        // message, so a partial failure does not throw here.
        var multiResult = await _wordListService.DeleteAsync(ids);
        return multiResult.CreateResponseMessage();
    }

    /// <summary>
    /// Deletes word list.
    /// </summary>
    /// <param name="id">Id of the word list that should be deleted.</param>
    [WCActionAuthorize(nameof(DeleteSingle), PermissionClass, Permission = PermissionDelete)]
    [WCActionModifiesConfig]
    [Route("{id:long}")]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete word lists" + " [" + PermissionClass + ":" + PermissionDelete + "]")]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Word list still referenced")]
    [SwaggerResponse(HttpStatusCode.NotFound, "Word list to delete was not found")]
    public async Task DeleteSingle(long id)
    {
        // Errors such as not found or still referenced surface from the service; this action adds
        // no handling of its own.
        await _wordListService.DeleteAsync(id);
    }

    /// <summary>
    /// Returns template for word lists.
    /// </summary>
    [WCActionAuthorize(nameof(GetTemplate), PermissionClass, Permission = PermissionEdit)]
    [Route("template")]
    [HttpGet]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access templates" + " [" + PermissionClass + ":" + PermissionEdit + "]")]
    public async Task<IEnumerable<WordList.ReferenceObject>> GetTemplate()
    {
        // Template reference objects are returned without protection, unlike the full word list
        // results above.
        return await _wordListService.GetTemplateAsync();
    }
}

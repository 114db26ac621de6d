/*
 * Builds previews of absence notifications by filling a template's placeholders with directory
 * data about an absentee and a deputy, plus a subject and absence dates. Both public methods
 * follow the same order. They look up the two users, check the caller's access, build a map of
 * variables, resolve conditional blocks, and then resolve variables. The HTML path can also turn
 * image references into relative URLs, and it wraps the result in html tags. Each date is exposed
 * in local and UTC forms, with formats taken from the absentee's absence policy or a default set.
 * The result is returned as an HTTP response that carries a file name.
 */
using Clerk;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Resolver;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Directory;
using ExceptionNotFound = MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionNotFound;
using ExceptionNotImplemented = MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionNotImplemented;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.AccessRights;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Directories;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;
using MelvoRa.Msx.Frontend.Webclient.ImageProcessing;
using MelvoRa.Msx.Frontend.Webclient.Timezones;
using Microsoft.Extensions.Logging;
using ObjAccess;
using static ObjAccess.Root;
using System;
using System.Collections.Generic;
using System.Net.Http;
using User = MelvoRa.Msx.Frontend.Webclient.Authentication.User;

namespace MelvoRa.Msx.Frontend.Webclient.ClerkModule
{
    public class ResolverPreview : IResolverPreview
    {
        private readonly ICurrentUserService _currentUserService;
        private readonly ITextResolverFactory _textResolverFactory;
        private readonly IClerkAbsenceService _clerkAbsenceService;
        private readonly IAccessService _accessService;
        private readonly ISessionDataEncyptor _sessionDataEncyptor;
        private readonly IDirectoryInitParametersFactory _directoryInitParametersFactory;
        private readonly IDirectoryServicesManager _directoryServicesManager;
        private readonly ITimeZoneService _timeZoneService;

        public ResolverPreview(
            ICurrentUserService currentUserService,
            ITextResolverFactory textResolverFactory,
            IClerkAbsenceService clerkAbsenceService,
            IAccessService accessService,
            ISessionDataEncyptor sessionDataEncyptor,
            IDirectoryInitParametersFactory directoryInitParametersFactory,
            IDirectoryServicesManager directoryServicesManager,
            ITimeZoneService timeZoneService
        )
        {
            _currentUserService = currentUserService;
            _textResolverFactory = textResolverFactory;
            _clerkAbsenceService = clerkAbsenceService;
            _accessService = accessService;
            _sessionDataEncyptor = sessionDataEncyptor;
            _directoryInitParametersFactory = directoryInitParametersFactory;
            _directoryServicesManager = directoryServicesManager;
            _timeZoneService = timeZoneService;
        }

        /// <summary>
        /// Resolves in up to three recursive passes: conditions, then variables, then images. The
        /// conditional resolver wraps the same variable resolver, so conditions can test the keys
        /// that the next pass substitutes. This path passes true to the configuration getters,
        /// where the text path passes false.
        /// </summary>
        public HttpResponseMessage CreateClerkHtmlPreview(RequestNotificationPreview poco, string html, SellenorDBCollection<Clerk.Image>? images, IMimeTypeResolver mimeTypeResolver)
        {
            LoadAbsenteeAndDeputy(poco, out User? absentee, out User? deputy);
            // The access check needs both users, so it follows the lookup. It runs before any
            // resolving, so if the check throws, nothing is rendered.
            CheckAccess(absentee, deputy, "get HTML preview");
            ITextResolver resolver = CreateClerkResolver(absentee, deputy, poco.Subject,
                poco.StartDate, poco.EndDate, poco.Timezone, poco.ForOneTimeAbsence);
            ITextResolver resolverCond = new TextResolverCond(resolver);
            TextResolverServices.ResolveRecursive(out var after1, html, resolverCond,
                _textResolverFactory.GetConfigurationCond(true));
            TextResolverServices.ResolveRecursive(out var after2, after1, resolver,
                _textResolverFactory.GetConfigurationVar(true));
            string resolved;
            // A missing ResolveImages value counts as true, so only an explicit false skips the
            // image pass. For example, an empty request (null) still resolves images.
            bool resolveImages = !poco.ResolveImages.HasValue || poco.ResolveImages.Value;
            if (resolveImages)
            {
                // When image resolution is on, images must not be null, because the image resolver
                // enumerates it.
                var resolverImages = CreateClerkImageResolver(images!);
                TextResolverServices.ResolveRecursive(out var after3, after2, resolverImages,
                    _textResolverFactory.GetConfigurationImg());
                resolved = after3;
            }
            else
            {
                resolved = after2;
            }

            // The wrapper is added after all passes, so its tags never go through the resolvers.
            resolved = "<html>" + resolved + "</html>";

            return ResponseHelper.RespondTextData(resolved, "notification.html", mimeTypeResolver);
        }

        /// <summary>
        /// Same flow as the HTML preview, but with no image pass and no html wrapper, served as
        /// notification.txt.
        /// </summary>
        public HttpResponseMessage CreateClerkTextPreview(RequestNotificationPreview poco, string text, IMimeTypeResolver mimeTypeResolver)
        {
            LoadAbsenteeAndDeputy(poco, out User? absentee, out User? deputy);
            CheckAccess(absentee, deputy, "get text preview");
            ITextResolver resolver = CreateClerkResolver(absentee, deputy, poco.Subject,
                poco.StartDate, poco.EndDate, poco.Timezone, poco.ForOneTimeAbsence);
            ITextResolver resolverCond = new TextResolverCond(resolver);
            TextResolverServices.ResolveRecursive(out var after1, text, resolverCond,
                _textResolverFactory.GetConfigurationCond(false));
            TextResolverServices.ResolveRecursive(out var after2, after1, resolver,
                _textResolverFactory.GetConfigurationVar(false));
            string resolved = after2;

            return ResponseHelper.RespondTextData(resolved, "notification.txt", mimeTypeResolver);
        }

        /// <summary>
        /// Builds one directory from fresh init parameters and reuses it for both lookups. A
        /// missing identifier yields a null user. An identifier the directory does not know throws
        /// ExceptionBadRequest naming the display name and ID. If the directory user has an empty
        /// display name, the name from the request is used instead.
        /// </summary>
        private void LoadAbsenteeAndDeputy(RequestNotificationPreview poco, out User? absentee, out User? deputy)
        {
            var parameters = _directoryInitParametersFactory.CreateInstance();
            IAccessDirectory directory = DirectoryServices.GetDirectory(parameters);
            // The null-conditional chain lets a null request or a null absentee give null here.
            // The later dereferences of poco are reached only when the identifier is non-null,
            // which means both objects exist.
            string? uidAbsentee = poco?.Absentee?.DirectoryIdentifier;
            IAdditionalParameters additionalParameters = _directoryServicesManager.GetAdditionalParameters(null);

            if(uidAbsentee != null)
            {
                var userAbsentee = directory.GetDirectoryUserByIdentifier(uidAbsentee, additionalParameters);
                if(userAbsentee is null)
                {
                    throw new ExceptionBadRequest($"Absentee '{poco!.Absentee!.DisplayName}' with ID {poco.Absentee.DirectoryIdentifier} was not found");
                }

                absentee = new User(userAbsentee, parameters, _sessionDataEncyptor);
                if (string.IsNullOrEmpty(absentee.DisplayName))
                {
                    absentee.DisplayName = poco.Absentee.DisplayName!;
                }
            }
            else
            {
                absentee = null;
            }

            string? uidDeputy =  poco?.Deputy?.DirectoryIdentifier;
            if (uidDeputy != null)
            {
                var userDeputy = directory.GetDirectoryUserByIdentifier(uidDeputy, additionalParameters);
                if(userDeputy is null)
                {
                    throw new ExceptionBadRequest($"Deputy '{poco!.Deputy!.DisplayName}' with ID {poco.Deputy.DirectoryIdentifier} was not found");
                }

                deputy = new User(userDeputy, parameters, _sessionDataEncyptor);
                if (string.IsNullOrEmpty(deputy.DisplayName))
                {
                    deputy.DisplayName = poco!.Deputy!.DisplayName!;
                }
            }
            else
            {
                deputy = null;
            }
        }

        /// <summary>
        /// Fills a TextResolverMap. For a person who is absent from the request, no keys are set at
        /// all, rather than empty ones. "absentee" and "absentee::displayname" both hold the
        /// display name, and the same holds for the deputy.
        /// </summary>
        private ITextResolver CreateClerkResolver(User? absentee, User? deputy, string? subject,
            DateTime? start, DateTime? end, string? timezone, bool? forOneTimeAbsence)
        {
            TextResolverMap res = new TextResolverMap(null);
            IDateTimeFormats formats = GetDateTimeFormats(absentee, forOneTimeAbsence);
            if (absentee != null)
            {
                res.Set("absentee", absentee.DisplayName!);
                res.Set("absentee::displayname", absentee.DisplayName!);
                res.Set("absentee::email", absentee.Email!);
                res.Set("absentee::telephoneNumber", absentee.Telephone!);
                res.Set("absentee::mobile", absentee.MobilePhone!);
                res.Set("absentee::title", absentee.Title!);
            }
            if (deputy != null)
            {
                res.Set("deputy", deputy.DisplayName!);
                res.Set("deputy::displayname", deputy.DisplayName!);
                res.Set("deputy::email", deputy.Email!);
                res.Set("deputy::telephoneNumber", deputy.Telephone!);
                res.Set("deputy::mobile", deputy.MobilePhone!);
                res.Set("deputy::title", deputy.Title!);
            }
            // An empty or null subject leaves the "subject" key unset.
            if (!string.IsNullOrEmpty(subject))
            {
                res.Set("subject", subject);
            }
            // Both SetDates calls write "timezonename" and "timezone". absencefrom is set after
            // absenceto, so if Set replaces existing keys, those two hold the start date's values.
            if (end.HasValue)
            {
                SetDates(res, "absenceto", new SellenorDateTime(end.Value), timezone, formats);
            }
            if (start.HasValue)
            {
                SetDates(res, "absencefrom", new SellenorDateTime(start.Value), timezone, formats);
            }
            return new TextResolverMultiLine(res);
        }

        /// <summary>
        /// Maps each image's Reference to a relative data URL built from its ObjectID.
        /// </summary>
        private static ITextResolver CreateClerkImageResolver(IEnumerable<Clerk.Image> images)
        {
            TextResolverImage res = new TextResolverImage(null);
            foreach (var i in images)
            {
                // Builds a relative URL such as "api/tellavel/clerk/image/42/data" for the image
                // with ObjectID 42, keyed by the reference the template uses.
                string uri = string.Format("{0}clerk/image/{1}/data", "api/tellavel/", i.ObjectID);
                res.Set(i.Reference, uri);
            }
            return res;
        }

        /// <summary>
        /// Grants access in this order. First, the current user is the deputy, compared by
        /// UniqueId. Second, there is no absentee. Third, the user holds the Clerk absence SeeAll
        /// permission. Only if none of these apply is the decision passed to
        /// CheckDelegationFromUser with the action text.
        /// </summary>
        private void CheckAccess(User? absentee, User? deputy, string action)
        {
            User currentUser = _currentUserService.GetCurrentUser();
            if (deputy != null && deputy.UniqueId == currentUser.UniqueId)
            {
                return;
            }
            if (absentee is null)
            {
                return;
            }

            if (Access.Allowed == _accessService.GetAccessByPermissionSchema(currentUser, Perm_Clerk_Absence.ClassSchema, Perm_Clerk_Absence.MemberSchema.SeeAll, out _))
            {
                return;
            }
            _clerkAbsenceService.CheckDelegationFromUser(absentee, action);
        }

        /// <summary>
        /// A null flag tries the one-time policy first and then the periodic one. True tries only
        /// one-time, and false tries only periodic. If no policy is found, default formats are
        /// used. For example, a null flag with only a periodic policy yields the periodic formats.
        /// </summary>
        private IDateTimeFormats GetDateTimeFormats(User? absentee, bool? forOneTimeAbsence)
        {
            if(!forOneTimeAbsence.HasValue || forOneTimeAbsence.Value)
            {
                var pol = _clerkAbsenceService.GetPolicyForUser<PolicyAbsenceOneTime>(absentee, AbsenceOneTime.ClassSchema, null);
                if(pol is not null)
                {
                    return new DateTimeFormatsFromPolicy(pol);
                }
            }
            if(!forOneTimeAbsence.HasValue || !forOneTimeAbsence.Value)
            {
                var pol = _clerkAbsenceService.GetPolicyForUser<PolicyAbsencePeriodic>(absentee, AbsencePeriodic.ClassSchema, null);
                if(pol is not null)
                {
                    return new DateTimeFormatsFromPolicy(pol);
                }
            }
            return new DateTimeFormatsDefault();
        }

        /// <summary>
        /// Turns each run of lowercase z offset specifiers into a single "Z". Replacing longest
        /// first through an uppercase marker means the shorter replaces cannot split a longer run.
        /// For example, "HH:mm zzz" becomes "HH:mm Z", and "zzzz" becomes "ZZ".
        /// </summary>
        private static string HaveUtcTimeZone(string format)
        {
            return format.Replace("zzz", "$$$ZZZ$$$").Replace("zz", "$$$ZZZ$$$").Replace("z", "$$$ZZZ$$$").Replace("$$$ZZZ$$$", "Z");
        }

        /// <summary>
        /// Sets three keys (prefix, prefix+"date", prefix+"time"), plus their "utc" forms. With a
        /// named timezone, dt is treated as already in that zone: it is formatted as given and
        /// converted to UTC with FromTimezone. Without one, dt is converted to UTC and shown in its
        /// AsLOCAL form.
        /// </summary>
        private void SetDates(ITextResolver res, string datePrefix, SellenorDateTime dt, string? timezone, IDateTimeFormats formats)
        {
            SellenorDateTime dtUTC;
            if (!string.IsNullOrEmpty(timezone))
            {
                var timeZones = _timeZoneService.GetAllSystemTimeZones();
                // The name must be a key of the dictionary from GetAllSystemTimeZones. Any other
                // name throws ExceptionNotFound.
                if (!timeZones.TryGetValue(timezone, out TimeZoneInfo? tzi))
                {
                    throw new ExceptionNotFound("Unknown timezone '" + timezone + "'");
                }
                res.Set("timezonename", tzi.DisplayName);
                // The offset is taken at the date itself, so daylight saving at that moment is
                // reflected.
                TimeSpan ts = tzi.GetUtcOffset(dt.DateTime);
                // The "hh\:mm" format drops the sign, so the sign is added separately. For
                // example, -5 hours gives "05:00" and then "-05:00".
                string tses = ts.ToString("hh\\:mm");
                tses = (ts < TimeSpan.Zero ? "-" : "+") + tses;
                res.Set("timezone", tses);
                res.Set(datePrefix, dt.AsFormattedString(formats.DateTimeFormat));
                res.Set(datePrefix + "date", dt.AsFormattedString(formats.DateFormat));
                res.Set(datePrefix + "time", dt.AsFormattedString(formats.TimeFormat));
                dtUTC = SellenorDateTime.FromTimezone(dt, timezone);
            }
            else
            {
                dtUTC = dt.AsUTC();
                SellenorDateTime dtLocal = dtUTC.AsLOCAL();
                res.Set(datePrefix, dtLocal.AsFormattedString(formats.DateTimeFormat));
                res.Set(datePrefix + "date", dtLocal.AsFormattedString(formats.DateFormat));
                res.Set(datePrefix + "time", dtLocal.AsFormattedString(formats.TimeFormat));
            }
            // The UTC keys use the same formats, with offset specifiers replaced by "Z".
            res.Set(datePrefix + "utc", dtUTC.AsFormattedString(HaveUtcTimeZone(formats.DateTimeFormat)));
            res.Set(datePrefix + "dateutc", dtUTC.AsFormattedString(HaveUtcTimeZone(formats.DateFormat)));
            res.Set(datePrefix + "timeutc", dtUTC.AsFormattedString(HaveUtcTimeZone(formats.TimeFormat)));
        }
    }
}

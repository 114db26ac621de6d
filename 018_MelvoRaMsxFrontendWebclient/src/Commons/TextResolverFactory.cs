/*
 * Supplies text-resolver settings for image, condition and variable markup, and a resolver for the
 * current user. GetPersonalResolver looks up its services from the provider on each call, not at
 * construction.
 */
using System;
using MelvoRa.Cymerel.Resolver;
using static MelvoRa.Cymerel.Resolver.TextResolverServices;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Directories;
using Microsoft.Extensions.DependencyInjection;

namespace MelvoRa.Msx.Frontend.Webclient.Commons
{
    public class TextResolverFactory : ITextResolverFactory
    {
        private readonly IServiceProvider _serviceProvider;
        /// <summary>
        /// The image configuration is built once and shared, with both flags true; the COND and VAR
        /// configurations are built anew on each call and take both flags from html.
        /// </summary>
        private readonly Configuration _configurationImg = new Configuration("[IMG]", "[/IMG]", ";", true, true);

        public TextResolverFactory(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        public Configuration GetConfigurationImg()
        {
            return _configurationImg;
        }

        public ITextResolver GetPersonalResolver()
        {
            var current = _serviceProvider.GetRequiredService<ICurrentUserService>();
            var factory = _serviceProvider.GetRequiredService<IDirectoryInitParametersFactory>();
            var user = current.GetCurrentUser();
            // The data map holds only job::date, set to the current time as a string when the
            // resolver is made.
            var dataResolver = CreateDummyDataResolver();
            // The user's resolver is built from fresh directory parameters, the current user and
            // that date map.
            return MelvoRa.Msx.Directory.DirectoryServices.GetTextResolverForUser(factory.CreateInstance(), user, dataResolver);
        }

        public Configuration GetConfigurationCond(bool html)
        {
            return new Configuration("[COND]", "[/COND]", ";", html, html);
        }

        public Configuration GetConfigurationVar(bool html)
        {
            return new Configuration("[VAR]", "[/VAR]", ";", html, html);
        }
        
        private static ITextResolver CreateDummyDataResolver()
        {
            var resolver = new MelvoRa.Cymerel.Resolver.TextResolverMap(null);
            var now = MelvoRa.Cymerel.SellenorDateTime.Now;
            resolver.Set("job::date", now.AsString(false, true));
            return resolver;
        }
    }
}

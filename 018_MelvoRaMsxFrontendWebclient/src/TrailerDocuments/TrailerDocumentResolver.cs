/*
 * Renders a trailer document's body to final HTML or plain text by running text resolvers over it.
 * ResolveCommon loads the trailer data sources from the document's own DB context and combines
 * them with the current user and a multi-line personal resolver. It resolves conditional blocks
 * first and variables second. ToHtmlAsync can then replace image references with API paths, and it
 * wraps the result in html tags. Both public methods do their work synchronously and return tasks
 * that are already complete.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MelvoRa.Cymerel.Resolver;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.ImageProcessing;

using TC;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments;

public class TrailerDocumentResolver :
	ITrailerDocumentResolver
{
	#region Fields

	private readonly ICurrentUserService _currentUserService;
	private readonly ITextResolverCombiner _textResolverCombiner;
	private readonly ITextResolverFactory _textResolverFactory;

	#endregion

	#region Constructor

	public TrailerDocumentResolver(ICurrentUserService currentUserService, ITextResolverFactory textResolverFactory, ITextResolverCombiner textResolverCombiner)
	{
		_currentUserService = currentUserService;
		_textResolverFactory = textResolverFactory;
		_textResolverCombiner = textResolverCombiner;
	}

	#endregion

	#region Methods

	/// <summary>
	/// Images are resolved after conditions and variables, so the image pass sees the fully
	/// resolved body.
	/// </summary>
	public Task<string> ToHtmlAsync(TrailerDocument trailerDocument, bool resolveImages = false)
	{
		var resolvedTrailerDocument = ResolveCommon(trailerDocument, true);
		var resolver = SetHtmlTags(resolveImages ? ResolveImage(resolvedTrailerDocument, trailerDocument.Images) : resolvedTrailerDocument);

		return Task.FromResult(resolver);
	}

	public Task<string> ToTextAsync(TrailerDocument trailerDocument)
	{
		var resolvedTrailerDocument = ResolveCommon(trailerDocument, false);
		return Task.FromResult(resolvedTrailerDocument);
	}

	/// <summary>
	/// Only an outer html element is added, with no head or body element.
	/// </summary>
	private static string SetHtmlTags(string resolvedHtmlTrailerDocument)
	{
		return "<html>"+ resolvedHtmlTrailerDocument+ "</html>";
	}
	private string ResolveImage(string resolvedTrailerDocument, IEnumerable<TrailerImage> images)
	{
		var imageResolver = CreateImageResolver(images);
		var config = _textResolverFactory.GetConfigurationImg();
		TextResolverServices.ResolveRecursive(out string resolvedHtmlTrailer, resolvedTrailerDocument, imageResolver, config);
		return resolvedHtmlTrailer;
	}

	private string ResolveCommon(TrailerDocument trailerDocument, bool isHtml)
	{
		// The document must be attached to a DB context, because every TrailerDataSource in that
		// context is loaded to feed the resolver.
		trailerDocument.DBContext.LoadEntities(out SellenorDBCollection<TrailerDataSource> trailerDataSources);

		var user = _currentUserService.GetCurrentUser();
		var resolverMultiline = new TextResolverMultiLine(_textResolverFactory.GetPersonalResolver());

		var combinedResolver = _textResolverCombiner.Combine(user, resolverMultiline, trailerDataSources);

		// The conditional resolver wraps the combined resolver, so conditions are evaluated
		// against the same user, personal and data source values as the variables.
		var condResolver = new TextResolverCond(combinedResolver);

		// There are two passes, each with a configuration chosen by isHtml. The first uses
		// BodyHtml or BodyText and resolves conditions, and the second resolves variables in that
		// result.
		var configCond = _textResolverFactory.GetConfigurationCond(isHtml);
		TextResolverServices.ResolveRecursive(out string resolvedHtmlTrailer, isHtml ? trailerDocument.BodyHtml : trailerDocument.BodyText, condResolver, configCond);

		var configVars = _textResolverFactory.GetConfigurationVar(isHtml);
		TextResolverServices.ResolveRecursive(out string resolvedHtmlTrailerVars, resolvedHtmlTrailer, combinedResolver, configVars);

		return resolvedHtmlTrailerVars;
	}

	/// <summary>
	/// Builds a resolver keyed by each image's Reference, which is used only when resolveImages is
	/// true.
	/// </summary>
	private static ITextResolver CreateImageResolver(IEnumerable<TrailerImage> trailerImages)
	{
		var imageReslover = new TextResolverImage();

		foreach (var image in trailerImages)
		{
			// Each image reference maps to the relative data path of that image, e.g. ObjectID 7
			// gives "api/tellavel/trailer/image/7/data".
			var path = $"{"api/tellavel/"}trailer/image/{image.ObjectID}/data";
			imageReslover.Set(image.Reference, path);
		}

		return imageReslover;
	}

	#endregion
}

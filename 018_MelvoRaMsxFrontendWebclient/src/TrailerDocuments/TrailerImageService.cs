/*
 * Serves trailer images by configuring a generic controller service for each read, create, update
 * and delete call, then wrapping its synchronous result in a completed Task. Every call that
 * checks access hides images whose category the user may not view. QR code images are also checked
 * against access to their attached text. QR code images cannot be created, and no template is
 * handed out for them. Update and delete refuse them as well. GetDataAsync produces the image
 * bytes per schema: a QR code is generated from resolved text, a personal image is taken from a
 * resolved field or its default, and a plain image comes from stored data. Create and update
 * validate the image and store its format, dimensions and byte size.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Drawing;
using System.Drawing.Imaging;
using MelvoRa.Cymerel.Resolver;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;
using static MelvoRa.Msx.Frontend.Webclient.ImageProcessing.QRCode;
using ObjAccess;
using Services = MelvoRa.Cymerel.Util.Services;
using TC;
using TrailerImage = TC.Poco.TrailerImage;
using Root = TC.Root;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments;

public class TrailerImageService : ITrailerImageService
{
  private readonly IControllerServicesAccessChecker _controllerServicesAccessChecker;
  private readonly ICurrentUserService _currentUserService;
  private readonly IMimeTypeResolver _mimeTypeResolver;
  private readonly IToolConfigurationDependencyManager _objectDependencies;
  private readonly ISchemaChecker _schemaChecker;
  private readonly ITextResolverCombiner _textResolverCombiner;
  private readonly ITextResolverFactory _textResolverFactory;
  private readonly IControllerServices<TrailerImage, TC.TrailerImage> _trailerImageService;

  public TrailerImageService(
    ICurrentUserService currentUserService,
    IControllerServices<TrailerImage, TC.TrailerImage> trailerImageService,
    IControllerServicesAccessChecker controllerServicesAccessChecker,
    IMimeTypeResolver mimeTypeResolver,
    ITextResolverFactory textResolverFactory,
    ITextResolverCombiner textResolverCombiner,
    IToolConfigurationDependencyManager objectDependencies,
    ISchemaChecker schemaChecker
  )
  {
    _currentUserService = currentUserService;
    _trailerImageService = trailerImageService;
    _controllerServicesAccessChecker = controllerServicesAccessChecker;
    _mimeTypeResolver = mimeTypeResolver;
    _textResolverFactory = textResolverFactory;
    _textResolverCombiner = textResolverCombiner;
    _objectDependencies = objectDependencies;
    _schemaChecker = schemaChecker;
  }

  /// <summary>
  /// Builds a new ReferenceResolving on each access, so no call shares or mutates another call's
  /// instance.
  /// </summary>
  private ReferenceResolving PreloadedReferences => new()
  {
    UseDependentSchemata = true,
    DependentSchemata =
    {
      [TC.TrailerImage.ClassSchema] = _objectDependencies.ForSchema<TC.TrailerImage>()
    }
  };

  /// <summary>
  /// Maps the QR code schema to its extra access check. Other schemas get no generic check.
  /// </summary>
  private ParametersBase<TC.TrailerImage>.GenericGetCheckEntityMap GenericGetCheckFunctions => new()
  {
    [TrailerImageQRCode.ClassSchema] = TrailerAttaForTrailerImageQr
  };

  public Task<HttpResponseMessage> GetDataAsync(long id, CancellationToken cancellationToken = default)
  {
    TC.TrailerImage trailerImage = _trailerImageService.GetSingle(id, parameters =>
    {
      parameters.Bulk = CreateBulkLoader();
      parameters.AccessRight = AccessRightViewable.MemberSchema.View;
      parameters.AlwaysDenyAccess = DenyInvisibleCategories;
      parameters.GenericGetCheckEntity = GenericGetCheckFunctions;
    }, out _);

    byte[] buffer;

    // IsRFLType also admits derived schemas, whereas the last branch needs the exact base schema.
    // Any other derived schema therefore falls through to the bad-request exception.
    if (trailerImage.Schema.IsRFLType(TrailerImageQRCode.ClassSchema))
    {
      TrailerImageQRCode qrCode = trailerImage as TrailerImageQRCode;
      TrailerAttaText source = qrCode.ImageData;

      ITextResolver resolver = GetResolver(qrCode.DBContext);

      string content = source.Data;
      // Text flagged as needing resolution has its placeholders resolved recursively through the
      // combined user, personal and data-source resolver before it is encoded.
      if (source.NeedsResolving)
      {
        TextResolverServices.ResolveRecursive(out string s, content, resolver, _textResolverFactory.GetConfigurationVar(false));
        content = s;
      }

      Options opts = new()
      {
        Encoding = System.Text.Encoding.UTF8,
        PixelSize = 3
      };

      using (var code = Generate(content, opts))
      {
        // The stored format is a long and is cast through int to the format enum that decides the
        // output encoding.
        buffer = code.GetBytes((Root.TrailerImageFormat)(int)qrCode.ImageFormat);
      }
    }
    else if (trailerImage.Schema.IsRFLType(TrailerImagePersonal.ClassSchema))
    {
      TrailerImagePersonal image = trailerImage as TrailerImagePersonal;
      ITextResolver resolver = GetResolver(image.DBContext);
      bool resolved = false;
      // If the user-specific field named by the image resolves, its value is decoded from Base64.
      // Otherwise the default image's stored bytes are served.
      if (resolver.ResolveString(out string rv, image.FieldName, null, ref resolved))
      {
        buffer = Services.FromBase64String(rv);
      }
      else
      {
        buffer = image.DefaultImage.Data;
      }
    }
    else if (trailerImage.Schema == TC.TrailerImage.ClassSchema)
    {
      buffer = trailerImage.Data;
    }
    else
    {
      throw new ExceptionBadRequest($"Schema '{trailerImage.Schema}' has no data!");
    }

    // The filename comes from the attachment name, and the response is marked inline so it can be
    // shown directly.
    HttpResponseMessage response = ResponseHelper.RespondBinaryData(
      data: buffer,
      filename: trailerImage.AttachmentName,
      mimeTypeResolver: _mimeTypeResolver,
      contentDisposition: ContentDisposition.Inline
    );

    return Task.FromResult(response);
  }

  public Task<SellenorListTotal<TrailerImage>> GetAllAsync(
    PagedTrailerImageRequest? request = null,
    CancellationToken cancellationToken = default
  )
  {
    // A null request falls back to an empty filter, so every readable image is loaded before
    // paging.
    TrailerImageFilter trailerImageFilter = request?.Filter ?? new TrailerImageFilter();
    SellenorDBSelector selector = trailerImageFilter.ApplySelector();

    SellenorList<TrailerImage> trailerImages = _trailerImageService.GetFiltered(selector, parameters =>
    {
      parameters.ReferenceResolving = PreloadedReferences;
      parameters.AccessRight = AccessRightViewable.MemberSchema.View;
      parameters.AlwaysDenyAccess = DenyInvisibleCategories;
      parameters.GenericGetCheckEntity = GenericGetCheckFunctions;
    });

    // Category and free-text filtering run in memory after the database query, and paging then
    // sorts by the key from TrailerImageHelper.GetSortingString.
    return Task.FromResult(
      request.ApplyPaging(
        TrailerImageHelper.GetSortingString,
        trailerImageFilter.FilterAfter(trailerImages.Entities)
      )
    );
  }

  public Task<TrailerImage> GetAsync(long id, CancellationToken cancellationToken = default)
  {
    return Task.FromResult(_trailerImageService.GetSingle(id, parameters =>
    {
      parameters.ReferenceResolving = PreloadedReferences;
      parameters.AccessRight = AccessRightViewable.MemberSchema.View;
      parameters.AlwaysDenyAccess = DenyInvisibleCategories;
      parameters.GenericGetCheckEntity = GenericGetCheckFunctions;
    }));
  }

  public Task<TrailerImage> GetTemplateAsync(string schemaname, CancellationToken cancellationToken = default)
  {
    // The schema name is checked against the TrailerImage schema and resolved to a schema object
    // before the QR code rule is applied.
    _schemaChecker.CheckSchema(schemaname, TC.TrailerImage.ClassSchema, out SellenorRFLSchema schema);
    if (DenyTrailerImageQrCode(schema))
    {
      throw new ExceptionForbidden($"Template for schema {schema.ClassName} are not available!");
    }

    // The template lives in a fresh memory context, so it is never saved by this call.
    return Task.FromResult(new TrailerImage(TC.Poco.Services.CreateEntityBySchema<TC.TrailerImage>(TC.Poco.Services.CreateMemoryContext(), schema), true));
  }

  public Task<TrailerImage> CreateAsync(
    string? schemaname,
    TrailerImage image,
    CancellationToken cancellationToken = default
  )
  {
    return Task.FromResult(_trailerImageService.CreateSingle(schemaname, image, parameters =>
    {
      // Before saving, the new image's display name is checked for an existing entity with the
      // same name, and a reference is created for the image's schema.
      parameters.AfterEntityExport = trailerImage =>
      {
        trailerImage.DBContext.CheckForExistingEntity(
          new SellenorDBField(TC.TrailerImage.MemberSchema.DisplayName, trailerImage.DisplayName)
        );
        trailerImage.Reference = TrailerImage.CreateReference(trailerImage.Schema);
      };
      parameters.ReferenceResolving = PreloadedReferences;
      parameters.AfterReferencedObjects = trailerImage =>
      {
        // The default-image check must run first, because SetImageData reads DefaultImage.Data on
        // personal images and would otherwise fail on null.
        CheckIfDefaultImageIsMissing(trailerImage);
        if (DenyInvisibleCategories(trailerImage))
        {
          throw new ExceptionForbidden($"Cannot add image to category '{trailerImage.ImageCategory.DisplayName}'");
        }

        SetImageData(trailerImage);
      };
      // Forbids creating QR code images through this endpoint regardless of the schema name given.
      parameters.DisallowedSchemata = new[] { TrailerImageQRCode.ClassSchema };
    }));
  }

  public Task<TrailerImage> UpdateAsync(long id, TrailerImage image, CancellationToken cancellationToken = default)
  {
    return Task.FromResult(_trailerImageService.UpdateSingle(id, image, parameters =>
    {
      parameters.ReferenceResolving = PreloadedReferences;
      parameters.AccessRight = AccessRightEditable.MemberSchema.Edit;
      // Beyond category visibility, any QR code image is refused for editing.
      parameters.AlwaysDenyAccess = trailerImage => DenyInvisibleCategories(trailerImage)
                                                    || DenyTrailerImageQrCode(trailerImage.Schema);
      parameters.GenericGetCheckEntity = GenericGetCheckFunctions;
      parameters.AfterEntityExport = trailerImage =>
      {
        // Update also passes the entity's ObjectID to the duplicate-name check, which create does
        // not.
        trailerImage.DBContext.CheckForExistingEntity(
          new SellenorDBField(TC.TrailerImage.MemberSchema.DisplayName, trailerImage.DisplayName),
          trailerImage.ObjectID
        );
      };
      parameters.AfterReferencedObjects = trailerImage =>
      {
        CheckIfDefaultImageIsMissing(trailerImage);
        if (DenyInvisibleCategories(trailerImage))
        {
          throw new ExceptionForbidden($"Cannot add image to category '{trailerImage.ImageCategory.DisplayName}'");
        }

        SetImageData(trailerImage);
      };
    }));
  }

  public Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids, CancellationToken cancellationToken = default)
  {
    return Task.FromResult(_trailerImageService.DeleteMulti(ids, parameters =>
    {
      // Deletion is refused while any trailer document still uses the image.
      parameters.BeforeDelete = CheckReferences;
      parameters.ReferenceResolving = PreloadedReferences;
      parameters.AccessRight = AccessRightRemovable.MemberSchema.Delete;
      parameters.AlwaysDenyAccess = trailerImage => DenyInvisibleCategories(trailerImage)
                                                    || DenyTrailerImageQrCode(trailerImage.Schema);
      parameters.GenericGetCheckEntity = GenericGetCheckFunctions;
    }));
  }

  public Task DeleteAsync(long id, CancellationToken cancellationToken = default)
  {
    _trailerImageService.DeleteSingle(id, parameters =>
    {
      parameters.BeforeDelete = CheckReferences;
      parameters.ReferenceResolving = PreloadedReferences;
      parameters.AccessRight = AccessRightRemovable.MemberSchema.Delete;
      parameters.AlwaysDenyAccess = trailerImage => DenyInvisibleCategories(trailerImage)
                                                    || DenyTrailerImageQrCode(trailerImage.Schema);
      parameters.GenericGetCheckEntity = GenericGetCheckFunctions;
    });

    return Task.CompletedTask;
  }


  /// <summary>
  /// Combines the current user, the personal resolver and every TrailerDataSource loaded from the
  /// entity's context into one resolver.
  /// </summary>
  private ITextResolver GetResolver(SellenorDBContext context)
  {
    context.LoadEntities<TrailerDataSource>(out SellenorDBCollection<TrailerDataSource> dataSources);
    User user = _currentUserService.GetCurrentUser();
    ITextResolver personalResolver = _textResolverFactory.GetPersonalResolver();
    return _textResolverCombiner.Combine(user, personalResolver, dataSources);
  }

  /// <summary>
  /// Used only by GetDataAsync instead of PreloadedReferences. It adds dependencies for both
  /// TrailerImage and TrailerDataSource and registers the TrailerDataSource schema with the empty
  /// selector, matching what GetResolver later loads from the context.
  /// </summary>
  private BulkLoaderRemoting CreateBulkLoader()
  {
    BulkLoaderRemoting bulkLoader = new()
    {
      Dependencies =
      {
        _objectDependencies.ForSchema<TC.TrailerImage>(),
        _objectDependencies.ForSchema<TrailerDataSource>()
      }
    };
    bulkLoader.Add(TC.TrailerDataSource.ClassSchema, SellenorDBSelector.EmptyDBSelector);
    return bulkLoader;
  }


  private static void CheckReferences(TC.TrailerImage trailerImage)
  {
    // The message reports the count, so an image used in 3 trailer documents names "3" as the
    // reason.
    if (trailerImage.Trailers.Count > 0)
    {
      throw new ExceptionPreconditionFailed(
        $"Could not delete trailer image '{trailerImage.DisplayName}'. It is used in {trailerImage.Trailers.Count} trailer document(s)");
    }
  }

  /// <summary>
  /// Returns true when access must be denied. An image without a category is never denied on this
  /// ground.
  /// </summary>
  private bool DenyInvisibleCategories(TC.TrailerImage trailerImage)
  {
    TrailerImageCategory category = trailerImage.ImageCategory;
    if (category is null)
    {
      return false;
    }

    return !_controllerServicesAccessChecker.HasPermissionAndAccessBySchemaElement(category,
      PermissionViewable.MemberSchema.View, AccessRightViewable.MemberSchema.View);
  }

  /// <summary>
  /// Registered only for the QR code schema, so the cast holds for every entity it receives. The
  /// access right is left at default, and the result is whether the user may view the attached
  /// text.
  /// </summary>
  private bool TrailerAttaForTrailerImageQr(TC.TrailerImage img, out AccessRight? ar)
  {
    TrailerAttaText? data = ((TrailerImageQRCode)img).ImageData;
    // A QR code image without attached text is treated as a server-side configuration error, not
    // as a denial.
    if (data is null)
    {
      throw new ExceptionServerError(
        $"QR code image '{img.DisplayName}' has no associated attachment! BAD CONFIGURATION.");
    }
    ar = default;
    return _controllerServicesAccessChecker.HasPermissionAndAccessBySchemaElement(data, PermissionViewable.MemberSchema.View, AccessRightViewable.MemberSchema.View);
  }

  private static bool DenyTrailerImageQrCode(SellenorRFLSchema schema) => schema.IsRFLType(TrailerImageQRCode.ClassSchema);

  /// <summary>
  /// Only personal images need a default. Every other type passes without a check.
  /// </summary>
  private static void CheckIfDefaultImageIsMissing(TC.TrailerImage trailerImage)
  {
    if (trailerImage is not TrailerImagePersonal personalImage)
    {
      return;
    }
    if (personalImage.DefaultImage is not null)
    {
      return;
    }
    throw new ExceptionPreconditionFailed("Personal image MUST have default assigned.");
  }


  /// <summary>
  /// Personal images take their bytes from the default image and keep their existing format. All
  /// other images must decode as JPEG, GIF or PNG, and that format is written to ImageFormat.
  /// </summary>
  private static void SetImageData(TC.TrailerImage trailerImage)
  {
    bool dataRequiredFromBase = true;
    byte[] buffer;
    if (trailerImage is TrailerImagePersonal personalImage)
    {
      buffer = personalImage.DefaultImage.Data;
      dataRequiredFromBase = false;
    }
    else
    {
      buffer = trailerImage.Data;
    }

    if (buffer is null)
    {
      throw new ExceptionPreconditionFailed("Image must have Data.");
    }

    using Stream stream = new MemoryStream(buffer);
    using Image image = Image.FromStream(stream);
    if (dataRequiredFromBase)
    {
      if (ImageFormat.Jpeg.Equals(image.RawFormat))
      {
        trailerImage.ImageFormat = (long)Convert.ToUInt32(Root.TrailerImageFormat.JPG);
      }
      else if (ImageFormat.Gif.Equals(image.RawFormat))
      {
        trailerImage.ImageFormat = (long)Convert.ToUInt32(Root.TrailerImageFormat.GIF);
      }
      else if (ImageFormat.Png.Equals(image.RawFormat))
      {
        trailerImage.ImageFormat = (long)Convert.ToUInt32(Root.TrailerImageFormat.PNG);
      }
      else
      {
        throw new ExceptionPreconditionFailed("Image must be GIF, JPEG or PNG format.");
      }
    }

    trailerImage.Height = image.Height;
    trailerImage.Width = image.Width;
    // Size is the byte length of the buffer, not a pixel count.
    trailerImage.Size = buffer.Length;
  }
}

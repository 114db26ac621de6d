/*
 * Provides listing, reading, templating, creation, update and deletion of Clerk images, plus
 * access to their raw bytes, through a generic controller service, wrapping each synchronous
 * result in a completed task. Each call configures the service through a callback that sets
 * reference resolving and, for every operation except create, an access right. Create and update
 * hook into the save pipeline: after export they enforce a unique display name, and once
 * referenced objects are loaded SetImageData validates the bytes and derives format, dimensions
 * and size. Deletes first run CheckReferences, which refuses images still used by notifications.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Clerk;
using Clerk.Poco;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;
using ObjAccess;
using TC.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.ClerkModule
{
	public class ClerkImagesService : IClerkImagesService
	{
		private readonly IControllerServices<Clerk.Poco.Image, Clerk.Image> _clerkImageService;
		private readonly ISchemaChecker _schemaChecker;

		public ClerkImagesService(IControllerServices<Clerk.Poco.Image, Clerk.Image> clerkImageService, ISchemaChecker schemaChecker)
		{
			_clerkImageService = clerkImageService;
			_schemaChecker = schemaChecker;
		}

		/// <summary>
		/// Only entities whose schema is exactly ImageBinary carry bytes; any other schema is
		/// answered with a bad-request exception instead of an empty array. The tuple pairs the
		/// bytes with the attachment name.
		/// </summary>
		public Task<(byte[], string)> GetData (long id, CancellationToken cancellationToken = default)
		{
			AccessRight accessRight;
			var img = _clerkImageService.GetSingle(
				id,
				p =>
				{
					p.ReferenceResolving = PreloadedReferences();
					p.AccessRight = AccessRightViewable.MemberSchema.View;
				},
				out accessRight);

			byte[] data;
			if (img.Schema == ImageBinary.ClassSchema)
				data = ((ImageBinary) img).Data;
			else
				throw new ExceptionBadRequest($"Schema '{img.Schema}' has no data!");

			return Task.FromResult((data, img.AttachmentName));
		}

		public Task<SellenorList<Clerk.Poco.Image>> GetAllAsync(CancellationToken cancellationToken = default)
		{
			return Task.FromResult(_clerkImageService.GetAll(p =>
			{
				p.ReferenceResolving = PreloadedReferences();
				p.AccessRight = AccessRightViewable.MemberSchema.View;
			}));
		}

		public Task<Clerk.Poco.Image> GetAsync(long id, CancellationToken cancellationToken = default)
		{
			return Task.FromResult(_clerkImageService.GetSingle(id, p =>
			{
				p.ReferenceResolving = PreloadedReferences();
				p.AccessRight = AccessRightViewable.MemberSchema.View;
			}));
		}

		/// <summary>
		/// The schema checker resolves the name against the Image class schema before an unsaved
		/// entity is built in a memory context. Binary templates get an empty byte array rather
		/// than null data.
		/// </summary>
		public Task<Clerk.Poco.Image> GetTemplateAsync(string schemaname, CancellationToken cancellationToken = default)
		{
			_schemaChecker.CheckSchema(schemaname, Clerk.Image.ClassSchema, out var schema);

			var img = Clerk.Poco.Services.CreateEntityBySchema<Clerk.Image>(TC.Poco.Services.CreateMemoryContext(), schema);
			PrepareTemplate(img);

			return Task.FromResult(new Clerk.Poco.Image(img, true));
		}

		public Task<Clerk.Poco.Image> CreateAsync(string schemaname, Clerk.Poco.Image image, CancellationToken cancellationToken = default)
		{
			return Task.FromResult(_clerkImageService.CreateSingle(
				schemaname,
				image,
				p =>
				{
					// Runs after the incoming data is exported onto the entity. The bare Image
					// schema is rejected, so only derived schemas can be created. Another entity
					// with the same display name blocks creation, and a fresh reference is built
					// from the entity's schema.
					p.AfterEntityExport = img =>
					{
						if (img.Schema == Clerk.Image.ClassSchema)
							throw new ExceptionBadRequest("Cannot create entity of schema '" + img.Schema.ClassName + "'");

						img.DBContext.CheckForExistingEntity(new SellenorDBField(Clerk.Image.MemberSchema.DisplayName, img.DisplayName));

						img.Reference = Clerk.Poco.Image.CreateReference(img.Schema);
					};
					p.ReferenceResolving = PreloadedReferences();
					p.AfterReferencedObjects = SetImageData;
				}));
		}

		public Task<Clerk.Poco.Image> UpdateAsync(long id, Clerk.Poco.Image image, CancellationToken cancellationToken = default)
		{
			return Task.FromResult(_clerkImageService.UpdateSingle(
				id,
				image,
				p =>
				{
					p.ReferenceResolving = PreloadedReferences();
					p.AccessRight = AccessRightEditable.MemberSchema.Edit;
					p.AfterEntityExport = e =>
					{
						// Unlike create, this passes the entity's own ObjectID along with the
						// display name.
						e.DBContext.CheckForExistingEntity(new SellenorDBField(Clerk.Image.MemberSchema.DisplayName, e.DisplayName),
							e.ObjectID);
					};
					p.AfterReferencedObjects = SetImageData;
				}));
		}

		public Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids, CancellationToken cancellationToken = default)
		{
			return Task.FromResult(_clerkImageService.DeleteMulti(ids, p =>
			{
				p.BeforeDelete = CheckReferences;
				p.ReferenceResolving = PreloadedReferences();
				p.AccessRight = AccessRightRemovable.MemberSchema.Delete;
			}));
		}

		public Task DeleteAsync(long id, CancellationToken cancellationToken = default)
		{
			_clerkImageService.DeleteSingle(id, p =>
			{
				p.BeforeDelete = CheckReferences;
				p.ReferenceResolving = PreloadedReferences();
				p.AccessRight = AccessRightRemovable.MemberSchema.Delete;
			});

			return Task.CompletedTask;
		}

		/// <summary>
		/// Builds a new instance on each call, mapping the Image schema to a list holding the
		/// notification template schema. The list is added to ReferencedSchemataToAdd for that key.
		/// </summary>
		private static ReferenceResolving PreloadedReferences()
		{
			var p = new ReferenceResolving();
			var myKey = Clerk.Image.ClassSchema;
			p.ReferencedSchemataToAdd[myKey] = new List<SellenorRFLSchema>()
			{
				Clerk.NotificationTpl.ClassSchema
			};

			return p;
		}

		private static void PrepareTemplate(Clerk.Image img)
		{
			if (img is ImageBinary imgBin)
				imgBin.Data = Array.Empty<byte>();
		}

		/// <summary>
		/// Shared by create and update. Non-binary images fail as not implemented and null data as
		/// a failed precondition. The bytes are decoded with System.Drawing, whose FromStream
		/// throws on data it cannot read as an image, including the empty array a template starts
		/// with.
		/// </summary>
		private static void SetImageData(Clerk.Image img)
		{
			ImageBinary imgBin;

			if ((imgBin = img as ImageBinary) == null)
			{
				throw new ExceptionNotImplemented($"Image type '{img.ClassName}' is not implemented.");
			}

			var data = imgBin.Data;
			if (data == null)
			{
				throw new ExceptionPreconditionFailed("Image must have Data.");
			}

			// GDI+ needs the source stream open while the decoded image is in use, so both are
			// disposed together at the end of this block.
			using (var dataStream = new MemoryStream(data))
			using (var byteImg = System.Drawing.Image.FromStream(dataStream))
			{
				// RawFormat is mapped to the matching NotificationImageFormat value and stored as
				// an unsigned integer; any format other than JPEG, GIF or PNG is rejected.
				if (ImageFormat.Jpeg.Equals(byteImg.RawFormat)) img.ImageFormat = Convert.ToUInt32(Clerk.Root.NotificationImageFormat.JPG);
				else if (ImageFormat.Gif.Equals(byteImg.RawFormat)) img.ImageFormat = Convert.ToUInt32(Clerk.Root.NotificationImageFormat.GIF);
				else if (ImageFormat.Png.Equals(byteImg.RawFormat)) img.ImageFormat = Convert.ToUInt32(Clerk.Root.NotificationImageFormat.PNG);
				else throw new ExceptionPreconditionFailed("Image must be GIF, JPEG or PNG format.");

				// For example, a 2048-byte PNG of 40 by 20 pixels ends with Width 40, Height 20
				// and Size 2048, since Size is the byte count and not the pixel count.
				img.Height = byteImg.Height;
				img.Width = byteImg.Width;
				imgBin.Size = imgBin.Data.LongLength;
			}
		}

		/// <summary>
		/// Used as the BeforeDelete hook by both delete paths, so one image still referenced by a
		/// notification stops the delete with a message stating how many notifications use it.
		/// </summary>
		private static void CheckReferences(Clerk.Image img)
		{
			if (img.Notifications.Count > 0)
				throw new ExceptionPreconditionFailed($"Could not delete Clerk image '{img.DisplayName}'. It is used in {img.Notifications.Count} notification(s)");
		}
	}
}

/*
 * Pairs a stored DirectoryUser with its text resolver. SetPhoto wraps the current resolver in a
 * TextResolverMap holding the base64 "thumbnailPhoto", so other keys still reach the previous
 * resolver.
 */
using System;
using MelvoRa.Cymerel.Resolver;
using MelvoRa.Msx.Directory;

namespace MelvoRa.Msx.Directory.Azure
{
	public class UserWithResolver
	{
		public void SetPhoto(byte[] data)
		{
			if (data == null || data.Length == 0)
			{
				return;
			}

			var parent = TextResolver;
			TextResolver = new TextResolverMap(parent);

			TextResolver.Set("thumbnailPhoto", Convert.ToBase64String(data), false);
		}

		public ObjAccess.DirectoryUser User { get; internal set; }
		public ITextResolver TextResolver { get; internal set; }
	}

}

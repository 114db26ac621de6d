/*
 * Builds a serializable list of attachment id/name pairs from CSV text. AttachmentList decodes the
 * text through StringTools.DecodeCsv, then splits each returned entry on semicolons and keeps the
 * first two parts as id and name; null or blank text leaves the list empty.
 */
using System.Diagnostics;
using System.Collections.Generic;
using System.Runtime.Serialization;

using MelvoRa.Cymerel.Util;
using MelvoRa.Msx.Frontend.Serializing;

using Newtonsoft.Json;
using System;
using static MelvoRa.Msx.Frontend.Serializing.ItemIdentifier;

namespace MelvoRa.Msx.Frontend.Serializing
{
	[DataContract]
	[DebuggerDisplay( "{GetType().Name,nq}: {Name_,nq} ({Id_,nq})" )]
	public class Attachment
	{
		[DataMember( Name = "Id" )]
		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private string Id_;

		[DataMember( Name = "Name" )]
		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private string Name_;

		public Attachment( string id, string name )
		{
			Id_ = id;
			Name_ = name;
		}
	}

	[DataContract]
	public class AttachmentList
	{
		[DataMember( Name = "Attachments" )]
		private List<Attachment> Attachments_ = new List<Attachment>();

		public AttachmentList( string csv )
		{
			if (!String.IsNullOrWhiteSpace( csv ))
			{
				List<string> fields = StringTools.DecodeCsv( csv, skipFirstRecord: true );

				foreach (string fieldsPart in fields)
				{
					if (!String.IsNullOrWhiteSpace( fieldsPart ))
					{
						// Example: "a1;report.pdf;x" gives Id a1 and Name report.pdf; parts after
						// the second are ignored, and entries with only one part are dropped.
						string[] parts = fieldsPart.Split( new string[] { ";" }, StringSplitOptions.None );

						if (parts.Length >= 2)
						{
							Attachment att = new Attachment( parts[0], parts[1] );
							Attachments_.Add( att );
						}
					}
				}
			}
		}
	}
}

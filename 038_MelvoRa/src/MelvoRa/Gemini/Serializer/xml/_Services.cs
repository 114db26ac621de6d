/*
 * Writes the serializer's XML documents to strings, files or streams with one set of writer
 * settings: tab indentation, no XML declaration, and the given encoding, which falls back to UTF-8
 * without a byte order mark. It also finds or creates child elements by name and creates the
 * random version keys used by SellenorDBSerializerXML.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

using MelvoRa.Gemini;

namespace MelvoRa.Gemini.Serializer.xml
{
	public static class Services
	{
		/// <summary>
		/// A new settings object on every read, so setting Encoding on it never carries over into
		/// another call.
		/// </summary>
		private static XmlWriterSettings Settings => new XmlWriterSettings
		{
			CloseOutput = false,
			Indent = true,
			IndentChars = "\t",
			NewLineOnAttributes = false,
			OmitXmlDeclaration = true
		};

		public static string ToString(SellenorXmlDocument doc)
		{
			return ToString(doc.Document, doc.Encoding);
		}

		public static string ToString(XmlDocument doc, Encoding encoding)
		{
			var builder = new StringBuilder();
			XmlWriterSettings settings = Settings;
			settings.Encoding = encoding ?? SellenorDBSerializerXML.DefaultEncoding;
			using (XmlWriter xw = XmlWriter.Create(builder, settings))
			{
				doc.WriteTo(xw);
				xw.Flush();
			}
			return builder.ToString();
		}

		public static void ToFile(SellenorXmlDocument doc, string filename)
		{
			ToFile(doc.Document, filename, doc.Encoding);
		}

		public static void ToFile(XmlDocument doc, string filename, Encoding encoding)
		{
			// FileMode.Create overwrites an existing file, and FileShare.None blocks other access
			// while writing.
			using (FileStream stream = File.Open(filename, FileMode.Create, FileAccess.Write, FileShare.None))
			{
				ToStream(doc, stream, encoding);
				stream.Flush();
			}
		}

		public static void ToStream(SellenorXmlDocument doc, Stream stream)
		{
			ToStream(doc.Document, stream, doc.Encoding);
		}

		public static void ToStream(XmlDocument doc, Stream stream, Encoding encoding)
		{
			XmlWriterSettings settings = Settings;
			// A null encoding is replaced by the default, as in ToString.
			settings.Encoding = encoding ?? SellenorDBSerializerXML.DefaultEncoding;
			using (XmlWriter xw = XmlWriter.Create(stream, settings))
			{
				doc.WriteTo(xw);
				xw.Flush();
			}
		}

		/// <summary>
		/// Returns the first child element whose name matches exactly; otherwise it creates one,
		/// appends it last and returns it, so repeated calls with one name share one element.
		/// </summary>
		public static XmlElement GrantChildNode(XmlElement parent, string name)
		{
			foreach (XmlNode node in parent.ChildNodes)
			{
				if (node.Name == name && node.NodeType == XmlNodeType.Element)
				{
					return (XmlElement) node;
				}
			}
			XmlElement elem = parent.OwnerDocument.CreateElement(name);
			parent.AppendChild(elem);
			return elem;
		}

		internal static string CreateDataVersionKey()
		{
			// 16 random bytes become 32 upper-case hex characters once BitConverter's dashes are
			// removed.
			var bytes = new byte[16];

			using (RandomNumberGenerator provider = RandomNumberGenerator.Create())
			{
				provider.GetBytes(bytes);
				return BitConverter.ToString(bytes).Replace("-", string.Empty);
			}
		}
	}
}

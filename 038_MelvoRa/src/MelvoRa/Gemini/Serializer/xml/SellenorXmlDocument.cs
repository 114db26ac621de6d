using System.Text;
using System.Xml;

namespace MelvoRa.Gemini.Serializer.xml
{
	/// <summary>
	/// Encapsulates a XmlDocument and its intended encoding
	/// </summary>
	public class SellenorXmlDocument
	{
		/// <summary>
		/// Keeps the encoding with the document so the string, stream and file writers can reuse
		/// it.
		/// </summary>
		internal SellenorXmlDocument(XmlDocument doc, Encoding enc)
		{
			Document = doc;
			Encoding = enc;
		}

		public XmlDocument Document { get; }

		public Encoding Encoding { get; }
	}
}

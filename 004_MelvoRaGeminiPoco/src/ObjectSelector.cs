using System.Diagnostics;
using System.Net;
using System.Reflection;

using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace MelvoRa.Gemini.Poco
{
	/// <summary>
	/// Provides functionalities for selecting a Gemini object based on the related Poco object
	/// </summary>
	public class ObjectSelector
	{
		/// <summary>
		/// Name of property in the Poco (default: input of SchemaElement)
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _pocoPropertyName;

		/// <summary>
		/// Falls back to the schema element's name, so SE must be set when no name is given.
		/// Otherwise the getter throws.
		/// </summary>
		public string PocoPropertyName
		{
			get => _pocoPropertyName ?? SE.Name;
			set => _pocoPropertyName = value;
		}

		/// <summary>
		/// Gemini schema element of the property to access
		/// </summary>
		public SellenorRFLSchemaElement SE { get; set; } = null;


		/// <summary>
		/// Gets the data for the input poco.
		/// </summary>
		/// <param name="poco">Poco.</param>
		/// <param name="data">Value of the selected field.</param>
		public void GetData(IPocoEntity poco, out object data)
		{
			// Get poco property
			var fType = poco.GetType();
			// Only public fields are found here. A Poco member declared as a property yields null
			// and ends in the fatal error below.
			var method = PocoPropertyName;
			var f = fType.GetField(method);

			if (f == null)
			{
				var errorMsg = "FATAL: Field '" + method + "' not found in Poco of type '" + fType.Name + "'.";
				throw new PocoException(HttpStatusCode.InternalServerError, errorMsg);
			}

			data = f.GetValue(poco);
		}
	}
}

using Newtonsoft.Json;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.json;
using ObjAccess;
using ObjAccess.Poco;

namespace MelvoRa.Msx.Frontend.Serializing
{
	////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// UploadConfigurationRequest - request for updating configuration base on an uploaded file containing persistent client configuration data
	//////
	public class UploadConfigurationRequest
	{
		/// <summary>
		/// UploadConfigurationRequest - CTOR
		//////
		public UploadConfigurationRequest(byte[] data)
		{
			// Stores the reference as given, so later changes to the caller's array show through
			// Data.
			Data = data;
		}

		//------------------------------------------------------------------------
		/// <summary>
		/// Data - the configuration file's binary content
		//////
		public byte[] Data { get; private set; }
	}; // class UploadConfigurationRequest
} // namespace MelvoRa.Msx.Frontend.Serializing

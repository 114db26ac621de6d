using MelvoRa.Gemini.ToolConfiguration;
using TokenType = ObjAccess.Root.TokenType;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations {

/// <summary>
/// callback to retrieve information about user (only one callback available, covering all different user alternatives)
/// </summary>
public delegate bool NeedsUpdateCallback(TokenType tokenType, string identifier, DatabaseConnection dbConnection, string allAccessPassword);

}

using System.Net;

namespace MelvoRa.Gemini.Poco
{
	public partial class Services
	{
		/// <summary>
		/// Creates the entity a Poco is exported into, marked as creating. A schema name selects
		/// that class (derived from TGemini); without one the entity is a TGemini.
		/// </summary>
		private static TGemini CreateEntity<TGemini>( SellenorDBContext context, string schemaName ) where TGemini : SellenorDBEntity, new()
		{
			TGemini entity;
			if ( schemaName == null )
			{
				entity = Contexts.CreateInstance<TGemini>( context );
			}
			else if ( context.SchemaSet != null && context.SchemaSet.FindSchemaByClassName( schemaName, out SellenorRFLSchema schema ) )
			{
				entity = (TGemini)context.CreateInstanceBySchema( schema );
			}
			else
			{
				throw new PocoException( HttpStatusCode.BadRequest, "Unknown schema " + schemaName + "." );
			}
			entity.SetCreating();
			return entity;
		}
	}
}

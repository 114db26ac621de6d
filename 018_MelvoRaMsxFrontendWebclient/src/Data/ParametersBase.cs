using System.Collections.Generic;
using MelvoRa.Gemini;
using ObjAccess;

namespace MelvoRa.Msx.Frontend.Webclient.Data
{
	/// <summary>
	/// Per-entity-type settings for access checks; every property is optional and may stay null.
	/// </summary>
	public abstract class ParametersBase<TGeminiType> where TGeminiType : SellenorDBEntity, new()
	{
		/// <summary>
		/// Always allow access for the following object.
		/// </summary>
		public System.Func<TGeminiType, bool>? AlwaysAllowAccess { get; set; }
		/// <summary>
		/// Always deny access for the following object.
		/// </summary>
		public System.Func<TGeminiType, bool>? AlwaysDenyAccess { get; set; }
		/// <summary>
		/// Looks up, per schema, the function that picks the entity whose access right is checked.
		/// </summary>
		public class GenericGetCheckEntityMap : Dictionary<SellenorRFLSchema, GetCheckEntityFunc>
		{
			
		}
		public GenericGetCheckEntityMap? GenericGetCheckEntity { get; set; }

		public ReferenceResolving? ReferenceResolving { get; set; }

		public SellenorRFLSchemaElement? AccessRight
		{
			get;
			set;
		}

		/// <summary>
		/// Returns whether a check entity applies and hands out the right through accessRight,
		/// which may be null.
		/// </summary>
		public delegate bool GetCheckEntityFunc(TGeminiType entity, out AccessRight? accessRight);
	}
}

/*
 * Maps a History entity of the TNT model to and from a JSON-serializable plain object with six
 * scalar members. FillAutomatically copies values from the entity into the fields after the base
 * fill, and ExportToGeminiObject copies them back after the base export. Each direction can be
 * switched off per member through its own ignore flag. History has no links to other objects and
 * no encrypted members, so the protection hooks are empty and ExportReferencedObjects only
 * delegates to the base class.
 */
using System;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MemberSchema = TNT.History.MemberSchema;

#pragma warning disable 0108
#pragma warning disable 1998

namespace TNT.Poco
{
	public class History : SellenorDBEntityTenant
	{
		#region used for checks
		#region members
		
		/// <summary>
		/// Reference form of a History, used where it is linked rather than embedded; it adds
		/// nothing beyond the base reference fill. The cast throws InvalidCastException if the
		/// entity is not a TNT.History.
		/// </summary>
		public new class ReferenceObject : SellenorDBEntityTenant.ReferenceObject
		{
			protected override void FillAutomatically(SellenorDBEntity e)
			{
				var p = (TNT.History)e;
				base.FillAutomatically(p);
			}
		}
		#endregion
		#endregion
		

		#region members
		
		/// <summary>
		/// Null members are left out of the JSON, so a field the fill left null looks the same to a
		/// reader as one that was never set.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
		public long? Type;
		[Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
		public long? Action;
		[Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
		public bool? Successful;
		[Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
		public string TenantId;
		[Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
		public string DataStr;
		[Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
		public string DataXml;
		#endregion
		
		#region FillAutomatically
		
	    /// <summary>
	    /// Runs the base fill first, then copies each member whose Gemini2Poco flag is false;
	    /// values are copied as they are, so a null on the entity becomes null here.
	    /// </summary>
	    protected override void FillAutomatically(SellenorDBEntity e, bool noid)
		{
			var p = (TNT.History)e;
			
			base.FillAutomatically(p, noid);
			
			if (!Type_Gemini2Poco_Ignore)
			{
				Type = p.Type;
			}
			if (!Action_Gemini2Poco_Ignore)
			{
				Action = p.Action;
			}
			if (!Successful_Gemini2Poco_Ignore)
			{
				Successful = p.Successful;
			}
			if (!TenantId_Gemini2Poco_Ignore)
			{
				TenantId = p.TenantId;
			}
			if (!DataStr_Gemini2Poco_Ignore)
			{
				DataStr = p.DataStr;
			}
			if (!DataXml_Gemini2Poco_Ignore)
			{
				DataXml = p.DataXml;
			}
		}
		#endregion
		
		#region dataprotection
		/// <summary>
		/// Both protection hooks do nothing for History, since none of its members has an encrypted
		/// form.
		/// </summary>
		protected override void ProtectAutomatically(IDataProtector dataProtector)
		{		
		}

		protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{		
		}
		#endregion

		#region Selection: First pass to split input (4 methods)
		/// <summary>
		/// These flags start false, so every member is copied on fill unless a caller sets them;
		/// JsonIgnore keeps them out of serialized output.
		/// </summary>
		[Newtonsoft.Json.JsonIgnore]
		protected bool Type_Gemini2Poco_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool Action_Gemini2Poco_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool Successful_Gemini2Poco_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool TenantId_Gemini2Poco_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool DataStr_Gemini2Poco_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool DataXml_Gemini2Poco_Ignore { get; set; }
		/// <summary>
		/// Turns off all six entity-to-object copies, after which FillAutomatically fills only what
		/// the base class fills; single flags can then be set false again to copy a chosen subset.
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
			Type_Gemini2Poco_Ignore = true;
			Action_Gemini2Poco_Ignore = true;
			Successful_Gemini2Poco_Ignore = true;
			TenantId_Gemini2Poco_Ignore = true;
			DataStr_Gemini2Poco_Ignore = true;
			DataXml_Gemini2Poco_Ignore = true;
		}
		
		[Newtonsoft.Json.JsonIgnore]
		protected bool Type_Poco2Gemini_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool Action_Poco2Gemini_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool Successful_Poco2Gemini_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool TenantId_Poco2Gemini_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool DataStr_Poco2Gemini_Ignore { get; set; }
		[Newtonsoft.Json.JsonIgnore]
		protected bool DataXml_Poco2Gemini_Ignore { get; set; }
		protected void DeactivateAllPoco2Gemini()
		{
			Type_Poco2Gemini_Ignore = true;
			Action_Poco2Gemini_Ignore = true;
			Successful_Poco2Gemini_Ignore = true;
			TenantId_Poco2Gemini_Ignore = true;
			DataStr_Poco2Gemini_Ignore = true;
			DataXml_Poco2Gemini_Ignore = true;
		}
		#endregion
		#region Export: second pass to split input (2 methods)
		/// <summary>
		/// Writes back only members whose Poco2Gemini flag is false and which hold a value, so a
		/// null field leaves the entity's current value untouched and this method cannot set a
		/// member to null. With Action null and Successful false, the entity keeps its old Action
		/// and gets Successful set to false.
		/// </summary>
		public override void ExportToGeminiObject(SellenorDBEntity entity)
		{
			var e = (TNT.History)entity;

			base.ExportToGeminiObject(e);
			
			if (!Type_Poco2Gemini_Ignore)
			{
				if (Type.HasValue)
				{
					e.Type = Type.Value;
				}
			}
			if (!Action_Poco2Gemini_Ignore)
			{
				if (Action.HasValue)
				{
					e.Action = Action.Value;
				}
			}
			if (!Successful_Poco2Gemini_Ignore)
			{
				if (Successful.HasValue)
				{
					e.Successful = Successful.Value;
				}
			}
			if (!TenantId_Poco2Gemini_Ignore)
			{
				if (TenantId != null)
				{
					e.TenantId = TenantId;
				}
			}
			if (!DataStr_Poco2Gemini_Ignore)
			{
				if (DataStr != null)
				{
					e.DataStr = DataStr;
				}
			}
			if (!DataXml_Poco2Gemini_Ignore)
			{
				if (DataXml != null)
				{
					e.DataXml = DataXml;
				}
			}
		}
		

		// Export referenced objects.
		public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
		{
			var e = (TNT.History)entity;

			// History has no links of its own, so only what the base class exports is handled
			// here.
			base.ExportReferencedObjects(ctx, e);
		}
		#endregion
	}
}
#pragma warning restore 0108
#pragma warning restore 1998

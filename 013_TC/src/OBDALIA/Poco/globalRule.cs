using TC;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using pdb = MelvoRa.Gemini;

namespace OBDALIA.Poco
{
    using TC.Poco;
	/// <summary>
	/// POCO class for storing a Global Condition to db (AKA rule)
	/// </summary>
	public class GlobalRule : SellenorDBEntityTC
	{
		/// <summary>
		/// Display name of the rule
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string DisplayName;

		/// <summary>
		/// Embedded condition of the rule
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public ConditionBase Condition;

		/// <summary>
		/// Reference to the condition of the rule
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public ConditionBase.ReferenceObject Condition_Ref;

		/// <summary>
		/// Embedded conditions referencing this rule
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<ConditionBase> REVERSEREF_CndGlobalRule_Rule;

		/// <summary>
		/// References to the conditions referencing this rule
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<ConditionBase.ReferenceObject> REVERSEREF_CndGlobalRule_Rule_Ref;

		/// <summary>
		/// Default constructor for GlobalRule
		/// </summary>
		public GlobalRule()
		{
			// import references
			ImportReferenceHandling[TC.GlobalRule.MemberSchema.Condition] = new ImportInfo();

			// export references
			ExportReferenceHandling[TC.GlobalRule.MemberSchema.Condition] = new ExportInfo()
			{
				DeleteUnused = true,
				CreateMissing = true,
				ExportData = true,
			};
		}

		/// <summary>
		/// see comment on method definition in ConditionBase
		/// </summary>
		public void MustConsiderSchemaName()
		{
			// Marks only the embedded condition tree. A condition held as Condition_Ref is not
			// touched, and with no embedded Condition nothing is marked.
			this.SetUseSchemaNameOnCreation(this.Condition);
		}

		/// <summary>
		/// see comment on method definition in ConditionBase
		/// </summary>
		private void SetUseSchemaNameOnCreation(ConditionBase conditionBase)
		{
			if (this.Condition != null)
			{
				// Each call sets the flag on the embedded root and on every direct child of the
				// node passed in, then recurses into that child, so the whole nested tree ends up
				// marked. Each visited node's Conditions is enumerated, so it must not be null.
				this.Condition._UseSchemaNameOnCreation = true;
				foreach (ConditionBase c in conditionBase.Conditions)
				{
					c._UseSchemaNameOnCreation = true;
					this.SetUseSchemaNameOnCreation(c);
				}
			}

		}

		/// <summary>
		/// Copying all values from the DatabaseEntity to this instance.
		/// </summary>
		/// <param name="e"></param>
        /// <param name="noid"></param>
        protected override void FillAutomatically(pdb.SellenorDBEntity e, bool noid)
		{
			// The cast throws InvalidCastException unless the entity is a TC.GlobalRule.
			// Base fields are filled before the members of this class.
			var t = (TC.GlobalRule)e;
			base.FillAutomatically(t, noid);

            if (!DisplayName_Gemini2Poco_Ignore)
            	DisplayName = t.DisplayName;
            // The key's presence decides whether the member is imported at all. A null value reads
            // only a reference, and a non-null ImportInfo embeds the condition with those
            // settings. A null condition on the entity leaves both fields null, so neither appears
            // in JSON.
            if (ImportReferenceHandling.ContainsKey(TC.GlobalRule.MemberSchema.Condition))
            {
            	if (t.Condition != null)
			    {
				    var rsi = ImportReferenceHandling[TC.GlobalRule.MemberSchema.Condition];
				    if (rsi == null)
				    {
				    	Condition_Ref = new ConditionBase.ReferenceObject();
				    	Condition_Ref.Fill(t.Condition);
				    }
				    else
				    {
				    	Condition = new ConditionBase();
				    	Condition.FillEmbedded(t.Condition, noid, rsi);
				    }
				}
			}
            // The constructor registers only Condition, so reverse references are read only when
            // this key has been added to the map.
            if (ImportReferenceHandling.ContainsKey(TC.GlobalRule.MemberSchema.REVERSEREF_CndGlobalRule_Rule))
            {
				var c = t.REVERSEREF_CndGlobalRule_Rule;
                // An empty collection leaves both lists null rather than empty. JSON then omits
                // them, and ExportReferencedObjects writes nothing for this member.
                if (c.Count > 0)
		        {
				    var rsi = ImportReferenceHandling[TC.GlobalRule.MemberSchema.REVERSEREF_CndGlobalRule_Rule];
				    if (rsi == null)
				    {
				    	REVERSEREF_CndGlobalRule_Rule_Ref = new List<ConditionBase.ReferenceObject>();
					    foreach (TC.CndGlobalRule s in c)
					    {
					    	ConditionBase.ReferenceObject o = new ConditionBase.ReferenceObject();
						    o.Fill(s);
						    REVERSEREF_CndGlobalRule_Rule_Ref.Add(o);
					    }
				    }
				    else
				    {
				    	REVERSEREF_CndGlobalRule_Rule = new List<ConditionBase>();
					    foreach (TC.CndGlobalRule s in c)
					    {
					    	ConditionBase o = new ConditionBase();
						    o.FillEmbedded(s, noid, rsi);
						    REVERSEREF_CndGlobalRule_Rule.Add(o);
					    }
				    }
				}
			}
		}
		/// <summary>
		/// Protect all protectable references automatically, where export is configured
        /// </summary>
        /// <param name="dataProtector"></param>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
		{
			// The import map takes precedence. If it holds the key with a null value (reference
			// mode), nothing is protected even when the export map would embed. The export map is
			// consulted only when the key is absent from the import map. Only embedded objects are
			// protected; the _Ref members are never touched.
			if (ImportReferenceHandling.ContainsKey(TC.GlobalRule.MemberSchema.Condition))
			{
				if (ImportReferenceHandling[TC.GlobalRule.MemberSchema.Condition] != null)
				{
					this.Condition?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.GlobalRule.MemberSchema.Condition) && ExportReferenceHandling[TC.GlobalRule.MemberSchema.Condition] != null)
			{
				this.Condition?.Protect(dataProtector);
			}
			// The list is null unless it was embedded. The same import-before-export precedence
			// applies, and null elements are skipped.
			if (this.REVERSEREF_CndGlobalRule_Rule != null)
			{
				if (ImportReferenceHandling.ContainsKey(TC.GlobalRule.MemberSchema.REVERSEREF_CndGlobalRule_Rule))
				{
					if (ImportReferenceHandling[TC.GlobalRule.MemberSchema.REVERSEREF_CndGlobalRule_Rule] != null)
					{
						foreach (var _x in this.REVERSEREF_CndGlobalRule_Rule)
						{
							_x?.Protect(dataProtector);
						}
					}
				}
				else if (ExportReferenceHandling.ContainsKey(TC.GlobalRule.MemberSchema.REVERSEREF_CndGlobalRule_Rule) && ExportReferenceHandling[TC.GlobalRule.MemberSchema.REVERSEREF_CndGlobalRule_Rule] != null)
				{
					foreach (var _x in this.REVERSEREF_CndGlobalRule_Rule)
					{
						_x?.Protect(dataProtector);
					}
				}
			}
		}

		/// <summary>
		/// Unprotect all protectable references automatically, where export is configured
        /// </summary>
        /// <param name="dataProtector"></param>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{
			// This must choose exactly the same branches as ProtectAutomatically. Otherwise a
			// member protected on the way out would stay protected after the round trip.
			if (ImportReferenceHandling.ContainsKey(TC.GlobalRule.MemberSchema.Condition))
			{
				if (ImportReferenceHandling[TC.GlobalRule.MemberSchema.Condition] != null)
				{
					this.Condition?.Unprotect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.GlobalRule.MemberSchema.Condition) && ExportReferenceHandling[TC.GlobalRule.MemberSchema.Condition] != null)
			{
				this.Condition?.Unprotect(dataProtector);
			}
			if (this.REVERSEREF_CndGlobalRule_Rule != null)
			{
				if (ImportReferenceHandling.ContainsKey(TC.GlobalRule.MemberSchema.REVERSEREF_CndGlobalRule_Rule))
				{
					if (ImportReferenceHandling[TC.GlobalRule.MemberSchema.REVERSEREF_CndGlobalRule_Rule] != null)
					{
						foreach (var _x in this.REVERSEREF_CndGlobalRule_Rule)
						{
							_x?.Unprotect(dataProtector);
						}
					}
				}
				else if (ExportReferenceHandling.ContainsKey(TC.GlobalRule.MemberSchema.REVERSEREF_CndGlobalRule_Rule) && ExportReferenceHandling[TC.GlobalRule.MemberSchema.REVERSEREF_CndGlobalRule_Rule] != null)
				{
					foreach (var _x in this.REVERSEREF_CndGlobalRule_Rule)
					{
						_x?.Unprotect(dataProtector);
					}
				}
			}
		}

		/// <summary>
		/// Set if DisplayName is being ignored when GEMINI -&gt; POCO.
		/// If true, this member would be ignored when importing from Gemini to POCO
		/// </summary>
		[JsonIgnore]
		protected bool DisplayName_Gemini2Poco_Ignore { get; set; }

		/// <summary>
		/// *ALL* Fields and Lists, including overriden ones, are disabled.
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
            DisplayName_Gemini2Poco_Ignore = true;
		}

		/// <summary>
		/// Set if DisplayName is being ignored when POCO -&gt; GEMINI
		/// If true, this member would be ignored when exporting from POCO to Gemini
		/// </summary>
		[JsonIgnore]
		protected bool DisplayName_Poco2Gemini_Ignore { get; set; }

		/// <summary>
		/// *ALL* Fields and Lists, including overriden ones, are disabled.
		/// </summary>
		protected void DeactivateAllPoco2Gemini()
		{
            DisplayName_Poco2Gemini_Ignore = true;
		}

		/// <summary>
		/// Copying all value from this instance to the given Gemini DatabaseObject.
		/// </summary>
		/// <param name="entity">The target instance</param>	
		public override void ExportToGeminiObject(pdb.SellenorDBEntity entity)
		{
			var pDBobject = (TC.GlobalRule)entity;
			base.ExportToGeminiObject(pDBobject);

            // A null DisplayName leaves the target's value unchanged, so the value cannot be
            // cleared by sending null.
            if (!this.DisplayName_Poco2Gemini_Ignore && this.DisplayName != null)
            	pDBobject.DisplayName = this.DisplayName;
		}

		/// <summary>
		/// Exports all referenced objects, which should be part of a cascade together with this one, 
		/// represented by an instance of POCO Class.
		/// </summary>
		/// <param name="ctx">DataBase Context for operation</param>
        /// <param name="entity">The target GEMINI entity referencing this POCO instance.</param>	
		public override void ExportReferencedObjects(pdb.SellenorDBContext ctx, pdb.SellenorDBEntity entity)
		{
			var pDBobject = (TC.GlobalRule)entity;
			base.ExportReferencedObjects(ctx, pDBobject);

        	// A null ExportInfo links an existing condition through Condition_Ref. A non-null one
        	// writes the embedded Condition with its settings; the constructor sets DeleteUnused,
        	// CreateMissing and ExportData. The change log entry is recorded before the link is
        	// applied. If the field for the chosen mode is null, nothing is written.
        	if (ExportReferenceHandling.ContainsKey(TC.GlobalRule.MemberSchema.Condition))
        	{
				var ri = ExportReferenceHandling[TC.GlobalRule.MemberSchema.Condition];
				if (ri == null)
				{
        			if (Condition_Ref != null)
        			{
            			Services.SetChangeLogReference<GlobalRule, ConditionBase.ReferenceObject>(this, TC.GlobalRule.MemberSchema.Condition, Condition_Ref);
						Services.SetSingleReference<ConditionBase.ReferenceObject, CndLogical>(ctx, this.Condition_Ref, pDBobject, TC.GlobalRule.MemberSchema.Condition);
					}
				}
				else
				{
        			if (Condition != null)
        			{
            			Services.SetChangeLogObject<GlobalRule, ConditionBase>(this, TC.GlobalRule.MemberSchema.Condition, Condition, ri.LogAsReference);
						Services.SetSingleObject<ConditionBase, CndLogical>(ctx, this.Condition, pDBobject, TC.GlobalRule.MemberSchema.Condition, this.IsCreating(pDBobject), ri);
					}
				}
			}
			
        	// This follows the same null-ExportInfo rule for choosing reference or embedded mode,
        	// with CndGlobalRule as the target type.
        	if (ExportReferenceHandling.ContainsKey(TC.GlobalRule.MemberSchema.REVERSEREF_CndGlobalRule_Rule))
        	{
				var ri = ExportReferenceHandling[TC.GlobalRule.MemberSchema.REVERSEREF_CndGlobalRule_Rule];
				if (ri == null)
				{
        			if (REVERSEREF_CndGlobalRule_Rule_Ref != null)
        			{
            			Services.SetChangeLogReference<GlobalRule, ConditionBase.ReferenceObject>(this, TC.GlobalRule.MemberSchema.REVERSEREF_CndGlobalRule_Rule, REVERSEREF_CndGlobalRule_Rule_Ref);
						Services.SetMultiReference<ConditionBase.ReferenceObject, CndGlobalRule>(ctx, this.REVERSEREF_CndGlobalRule_Rule_Ref, pDBobject, TC.GlobalRule.MemberSchema.REVERSEREF_CndGlobalRule_Rule);
					}
				}
				else
				{
        			if (REVERSEREF_CndGlobalRule_Rule != null)
        			{
            			Services.SetChangeLogObject<GlobalRule, ConditionBase>(this, TC.GlobalRule.MemberSchema.REVERSEREF_CndGlobalRule_Rule, this.REVERSEREF_CndGlobalRule_Rule, ri.LogAsReference);
						Services.SetMultiObject<ConditionBase, CndGlobalRule>(ctx, this.REVERSEREF_CndGlobalRule_Rule, pDBobject, TC.GlobalRule.MemberSchema.REVERSEREF_CndGlobalRule_Rule, this.IsCreating(pDBobject), ri);
					}
				}
			}
		}
		/// <summary>
		/// Class for referencing a GlobalRule object.
		/// </summary>
		public new class ReferenceObject : SellenorDBEntityTC.ReferenceObject
		{
			/// <summary>
			/// Fill all information, independently of any settings, ignoring any display names.
			/// </summary>
			/// <param name="e"></param>
			protected override void FillAutomatically(pdb.SellenorDBEntity e)
			{
				var t = (TC.GlobalRule)e;
				base.FillAutomatically(t);

				// DisplayName is copied unconditionally; the outer class's
				// DisplayName_Gemini2Poco_Ignore flag does not apply here.
				this.DisplayName = t.DisplayName;
			}
		}
	}
}

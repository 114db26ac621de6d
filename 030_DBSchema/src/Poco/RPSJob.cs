using System;
using System.Collections.Generic;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini;
using DBSchema;
using DBSchema.Poco;

using Newtonsoft.Json;

namespace DBSchema.Poco
{
	/// <summary>
	/// Job statistics.<p>Dieses Objekt wird verwendet um die Ergebnisse einer Auswertung eines Jobs zusammenzufassen. Die Klasse steht stellvertretend für alle Klassen mit dem Prefix [RPS], da diese RPSStatistik, RPSDeliveries, RPSMessages und RPSUserFeedbacks genutzt werden um Statistiken zu modellieren.</p>
	/// </summary>
	public class RPSJob:SellenorDBEntity
	{

		// --- object attributes ---

		#region Count
		/// <summary>
		/// Anzahl
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public Int64? Count;

		/// <summary>
		/// Ignore property RPSJob.Count when mapping Gemini object to Gemini POCO.
		/// </summary>
		[JsonIgnore]
		protected bool Count_Gemini2Poco_Ignore {get;set;}

		/// <summary>
		/// Ignore property RPSJob.Count when mapping Gemini POCO to Gemini object.
		/// </summary>
		[JsonIgnore]
		protected bool Count_Poco2Gemini_Ignore {get;set;}
		#endregion

		#region Duration
		/// <summary>
		/// Dauer
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public Double? Duration;

		/// <summary>
		/// Ignore property RPSJob.Duration when mapping Gemini object to Gemini POCO.
		/// </summary>
		[JsonIgnore]
		protected bool Duration_Gemini2Poco_Ignore {get;set;}

		/// <summary>
		/// Ignore property RPSJob.Duration when mapping Gemini POCO to Gemini object.
		/// </summary>
		[JsonIgnore]
		protected bool Duration_Poco2Gemini_Ignore {get;set;}
		#endregion

		#region JobType
		/// <summary>
		/// JobType
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public Int64? JobType;

		/// <summary>
		/// Ignore property RPSJob.JobType when mapping Gemini object to Gemini POCO.
		/// </summary>
		[JsonIgnore]
		protected bool JobType_Gemini2Poco_Ignore {get;set;}

		/// <summary>
		/// Ignore property RPSJob.JobType when mapping Gemini POCO to Gemini object.
		/// </summary>
		[JsonIgnore]
		protected bool JobType_Poco2Gemini_Ignore {get;set;}
		#endregion

		#region Recipients
		/// <summary>
		/// Empfänger
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public Int64? Recipients;

		/// <summary>
		/// Ignore property RPSJob.Recipients when mapping Gemini object to Gemini POCO.
		/// </summary>
		[JsonIgnore]
		protected bool Recipients_Gemini2Poco_Ignore {get;set;}

		/// <summary>
		/// Ignore property RPSJob.Recipients when mapping Gemini POCO to Gemini object.
		/// </summary>
		[JsonIgnore]
		protected bool Recipients_Poco2Gemini_Ignore {get;set;}
		#endregion

		#region Actions
		/// <summary>
		/// Aktionen
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<RPSAction> Actions;

		/// <summary>
		/// List of references to collection Actions.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<RPSAction.ReferenceObject> Actions_Ref;
		#endregion

		#region Analyses
		/// <summary>
		/// Analysen
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<RPSAnalyse> Analyses;

		/// <summary>
		/// List of references to collection Analyses.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<RPSAnalyse.ReferenceObject> Analyses_Ref;
		#endregion

		#region BEJob
		/// <summary>
		/// Backendjobref
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public RPBEJob BEJob;

		/// <summary>
		/// Reference to single object BEJob.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public RPBEJob.ReferenceObject BEJob_Ref;
		#endregion

		#region Summary
		/// <summary>
		/// Zusammenfassung
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public RPSSummary Summary;

		/// <summary>
		/// Reference to optional object Summary.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public RPSSummary.ReferenceObject Summary_Ref;
		#endregion


		// --- Automatic Mapping ---

		#region FillAutomatically
		protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
		{
			// cast parameter e to DBSchema.RPSJob object
			DBSchema.RPSJob src = (DBSchema.RPSJob)e;

			// The base fill runs first, so the fields copied here are written after it.
			base.FillAutomatically(src, noid);
			#pragma warning disable 168, 219

			// per-property: Count
			if(!this.Count_Gemini2Poco_Ignore)
			{
				// copy value
				this.Count = src.Count;
			}
			// per-property: Duration
			if(!this.Duration_Gemini2Poco_Ignore)
			{
				// copy value
				this.Duration = src.Duration;
			}
			// per-property: JobType
			if(!this.JobType_Gemini2Poco_Ignore)
			{
				// copy value
				this.JobType = src.JobType;
			}
			// per-property: Recipients
			if(!this.Recipients_Gemini2Poco_Ignore)
			{
				// copy value
				this.Recipients = src.Recipients;
			}
			// per-property collection import type: Actions
			if (ImportReferenceHandling.ContainsKey(DBSchema.RPSJob.MemberSchema.Actions))
			{
				// cast to source collection
				MelvoRa.Gemini.SellenorDBCollection<DBSchema.RPSAction> srcCollection = src.Actions;
				// An empty source collection leaves Actions and Actions_Ref untouched, so they
				// stay null on a fresh object rather than becoming empty lists.
				if (srcCollection.Count != 0)
				{
					// A null ImportInfo under a present key means import as references into
					// Actions_Ref; a non-null one embeds full copies into Actions. A missing key
					// imports neither, so both lists stay as they were.
					ImportInfo ii = ImportReferenceHandling[DBSchema.RPSJob.MemberSchema.Actions];

					// check whether to import as references or as objects
					if (ii == null)
					{
						// initialize target reference collection
						this.Actions_Ref = new List<RPSAction.ReferenceObject>();
						foreach (DBSchema.RPSAction srcObject in srcCollection)
						{
							// append a new object to reference collection
							RPSAction.ReferenceObject targetObject = new RPSAction.ReferenceObject ();
							// A reference entry is filled from the source object but does not
							// receive noid or an ImportInfo.
							targetObject.Fill(srcObject); // call Fill method for RPSAction.ReferenceObject object
							this.Actions_Ref.Add( targetObject ); // add element to reference collection
						}
					}
					else
					{

						// initialize target collection
						this.Actions = new List<RPSAction>();
						foreach (DBSchema.RPSAction srcObject in srcCollection)
						{
							// append a new object to target collection
							RPSAction targetObject = new RPSAction ();
							// Passing ii on lets the embedded RPSAction apply the nested import
							// rules to its own members.
							targetObject.FillEmbedded(srcObject, noid, ii); // call FillEmbedded method for RPSAction object
							this.Actions.Add( targetObject ); // add element to target collection
						}
					}
				}
			}
			// per-property collection import type: Analyses
			if (ImportReferenceHandling.ContainsKey(DBSchema.RPSJob.MemberSchema.Analyses))
			{
				// cast to source collection
				MelvoRa.Gemini.SellenorDBCollection<DBSchema.RPSAnalyse> srcCollection = src.Analyses;
				// An empty source collection assigns neither Analyses nor Analyses_Ref, so they
				// stay null rather than empty.
				if (srcCollection.Count != 0)
				{
					// Same rule as Actions: null ImportInfo fills Analyses_Ref, non-null fills
					// Analyses with embedded copies that receive noid and the ImportInfo.
					ImportInfo ii = ImportReferenceHandling[DBSchema.RPSJob.MemberSchema.Analyses];

					// check whether to import as references or as objects
					if (ii == null)
					{
						// initialize target reference collection
						this.Analyses_Ref = new List<RPSAnalyse.ReferenceObject>();
						foreach (DBSchema.RPSAnalyse srcObject in srcCollection)
						{
							// append a new object to reference collection
							RPSAnalyse.ReferenceObject targetObject = new RPSAnalyse.ReferenceObject ();
							targetObject.Fill(srcObject); // call Fill method for RPSAnalyse.ReferenceObject object
							this.Analyses_Ref.Add( targetObject ); // add element to reference collection
						}
					}
					else
					{

						// initialize target collection
						this.Analyses = new List<RPSAnalyse>();
						foreach (DBSchema.RPSAnalyse srcObject in srcCollection)
						{
							// append a new object to target collection
							RPSAnalyse targetObject = new RPSAnalyse ();
							targetObject.FillEmbedded(srcObject, noid, ii); // call FillEmbedded method for RPSAnalyse object
							this.Analyses.Add( targetObject ); // add element to target collection
						}
					}
				}
			}
			// per-property single object import: BEJob
			if (ImportReferenceHandling.ContainsKey(DBSchema.RPSJob.MemberSchema.BEJob))
			{
				// copy value
				DBSchema.RPBEJob contained = src.BEJob;
				// A null source BEJob leaves both BEJob and BEJob_Ref unassigned.
				if(contained != null) // embed contained only if != null
				{
					// Null ImportInfo fills only BEJob_Ref; otherwise only BEJob is filled.
					// Exactly one of the two is assigned per import.
					ImportInfo importInfo = ImportReferenceHandling[DBSchema.RPSJob.MemberSchema.BEJob];
					if (importInfo == null)
					{
						// initialize target reference object
						this.BEJob_Ref = new RPBEJob.ReferenceObject ();
						this.BEJob_Ref.Fill(contained); // call Fill method for RPBEJob.ReferenceObject object
					}
					else
					{
						// initialize target object
						this.BEJob = new RPBEJob ();
						this.BEJob.FillEmbedded(contained, noid, importInfo);
					}
				}
			}
			// per-property single object import: Summary
			if (ImportReferenceHandling.ContainsKey(DBSchema.RPSJob.MemberSchema.Summary))
			{
				// copy value
				DBSchema.RPSSummary contained = src.Summary;
				// A null source Summary leaves both Summary and Summary_Ref unassigned.
				if(contained != null) // embed contained only if != null
				{
					// Null ImportInfo fills only Summary_Ref; otherwise Summary is embedded with
					// the same noid and ImportInfo.
					ImportInfo importInfo = ImportReferenceHandling[DBSchema.RPSJob.MemberSchema.Summary];
					if (importInfo == null)
					{
						// initialize target reference object
						this.Summary_Ref = new RPSSummary.ReferenceObject ();
						this.Summary_Ref.Fill(contained); // call Fill method for RPSSummary.ReferenceObject object
					}
					else
					{
						// initialize target object
						this.Summary = new RPSSummary ();
						this.Summary.FillEmbedded(contained, noid, importInfo);
					}
				}
			}
		}
		#endregion

		#region ProtectAutomatically
		/// <summary>
		/// Data protection for all properties which cary a [Protect] attribute.
		/// </summary>
		/// <param name="dataProtector">IDataProtector</param>
		protected override void ProtectAutomatically(IDataProtector dataProtector)
		{
			#pragma warning disable 168, 219
			// Protection only reaches embedded objects; reference lists such as Actions_Ref are
			// never protected here.
			if (this.Actions != null)
			{
				// Import handling takes precedence: when the key is present for import, the export
				// map is not consulted even if the import entry is null.
				if (ImportReferenceHandling.ContainsKey(DBSchema.RPSJob.MemberSchema.Actions))
				{
					// A null entry marks reference mode, in which nothing is embedded and so
					// nothing is protected.
					if (ImportReferenceHandling[DBSchema.RPSJob.MemberSchema.Actions] != null)
					{
						foreach (RPSAction entity in this.Actions)
						{
							// Null list elements are skipped instead of throwing.
							if (entity != null)
							{
								entity.Protect(dataProtector);
							}
						}
					}
				}
				else if (ExportReferenceHandling.ContainsKey(DBSchema.RPSJob.MemberSchema.Actions))
				{
					if (ExportReferenceHandling[DBSchema.RPSJob.MemberSchema.Actions] != null)
					{
						foreach (RPSAction entity in this.Actions)
						{
							if (entity != null)
							{
								entity.Protect(dataProtector);
							}
						}
					}
				}
			}
			if (this.Analyses != null)
			{
				if (ImportReferenceHandling.ContainsKey(DBSchema.RPSJob.MemberSchema.Analyses))
				{
					if (ImportReferenceHandling[DBSchema.RPSJob.MemberSchema.Analyses] != null)
					{
						foreach (RPSAnalyse entity in this.Analyses)
						{
							if (entity != null)
							{
								entity.Protect(dataProtector);
							}
						}
					}
				}
				else if (ExportReferenceHandling.ContainsKey(DBSchema.RPSJob.MemberSchema.Analyses))
				{
					if (ExportReferenceHandling[DBSchema.RPSJob.MemberSchema.Analyses] != null)
					{
						foreach (RPSAnalyse entity in this.Analyses)
						{
							if (entity != null)
							{
								entity.Protect(dataProtector);
							}
						}
					}
				}
			}
			// BEJob is checked for null after the mode test, so a reference-mode job with a
			// leftover BEJob object is not protected.
			if (ImportReferenceHandling.ContainsKey(DBSchema.RPSJob.MemberSchema.BEJob))
			{
				if (ImportReferenceHandling[DBSchema.RPSJob.MemberSchema.BEJob] != null)
				{
					RPBEJob entity = this.BEJob;
					if (entity != null)
					{
						entity.Protect(dataProtector);
					}
				}
			}
			else if (ExportReferenceHandling.ContainsKey(DBSchema.RPSJob.MemberSchema.BEJob))
			{
				if (ExportReferenceHandling[DBSchema.RPSJob.MemberSchema.BEJob] != null)
				{
					RPBEJob entity = this.BEJob;
					if(entity != null)
					{
						entity.Protect(dataProtector);
					}
				}
			}
			if (ImportReferenceHandling.ContainsKey(DBSchema.RPSJob.MemberSchema.Summary))
			{
				if (ImportReferenceHandling[DBSchema.RPSJob.MemberSchema.Summary] != null)
				{
					RPSSummary entity = this.Summary;
					if (entity != null)
					{
						entity.Protect(dataProtector);
					}
				}
			}
			else if (ExportReferenceHandling.ContainsKey(DBSchema.RPSJob.MemberSchema.Summary))
			{
				if (ExportReferenceHandling[DBSchema.RPSJob.MemberSchema.Summary] != null)
				{
					RPSSummary entity = this.Summary;
					if(entity != null)
					{
						entity.Protect(dataProtector);
					}
				}
			}
		}
		#endregion

		#region UnprotectAutomatically
		/// <summary>
		/// Data unprotection for all properties which cary a [Protect] attribute.
		/// </summary>
		/// <param name="dataProtector">IDataProtector</param>
		protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{
			#pragma warning disable 168, 219
			// Unprotect mirrors ProtectAutomatically branch for branch, so a member protected
			// under one mapping state is only unprotected under the same state.
			if (this.Actions != null)
			{
				// As in protection, an import key wins over an export key for the same member.
				if (ImportReferenceHandling.ContainsKey(DBSchema.RPSJob.MemberSchema.Actions))
				{
					if (ImportReferenceHandling[DBSchema.RPSJob.MemberSchema.Actions] != null)
					{
						foreach (RPSAction entity in this.Actions)
						{
							if (entity != null)
							{
								entity.Unprotect(dataProtector);
							}
						}
					}
				}
				else if (ExportReferenceHandling.ContainsKey(DBSchema.RPSJob.MemberSchema.Actions))
				{
					if (ExportReferenceHandling[DBSchema.RPSJob.MemberSchema.Actions] != null)
					{
						foreach (RPSAction entity in this.Actions)
						{
							if (entity != null)
							{
								entity.Unprotect(dataProtector);
							}
						}
					}
				}
			}
			if (this.Analyses != null)
			{
				if (ImportReferenceHandling.ContainsKey(DBSchema.RPSJob.MemberSchema.Analyses))
				{
					if (ImportReferenceHandling[DBSchema.RPSJob.MemberSchema.Analyses] != null)
					{
						foreach (RPSAnalyse entity in this.Analyses)
						{
							if (entity != null)
							{
								entity.Unprotect(dataProtector);
							}
						}
					}
				}
				else if (ExportReferenceHandling.ContainsKey(DBSchema.RPSJob.MemberSchema.Analyses))
				{
					if (ExportReferenceHandling[DBSchema.RPSJob.MemberSchema.Analyses] != null)
					{
						foreach (RPSAnalyse entity in this.Analyses)
						{
							if (entity != null)
							{
								entity.Unprotect(dataProtector);
							}
						}
					}
				}
			}
			// Same precedence and null handling as for BEJob in ProtectAutomatically.
			if (ImportReferenceHandling.ContainsKey(DBSchema.RPSJob.MemberSchema.BEJob))
			{
				if (ImportReferenceHandling[DBSchema.RPSJob.MemberSchema.BEJob] != null)
				{
					RPBEJob entity = this.BEJob;
					if (entity != null)
					{
						entity.Unprotect(dataProtector);
					}
				}
			}
			else if (ExportReferenceHandling.ContainsKey(DBSchema.RPSJob.MemberSchema.BEJob))
			{
				if (ExportReferenceHandling[DBSchema.RPSJob.MemberSchema.BEJob] != null)
				{
					RPBEJob entity = this.BEJob;
					if(entity != null)
					{
						entity.Unprotect(dataProtector);
					}
				}
			}
			// Same precedence and null handling as for Summary in ProtectAutomatically.
			if (ImportReferenceHandling.ContainsKey(DBSchema.RPSJob.MemberSchema.Summary))
			{
				if (ImportReferenceHandling[DBSchema.RPSJob.MemberSchema.Summary] != null)
				{
					RPSSummary entity = this.Summary;
					if (entity != null)
					{
						entity.Unprotect(dataProtector);
					}
				}
			}
			else if (ExportReferenceHandling.ContainsKey(DBSchema.RPSJob.MemberSchema.Summary))
			{
				if (ExportReferenceHandling[DBSchema.RPSJob.MemberSchema.Summary] != null)
				{
					RPSSummary entity = this.Summary;
					if(entity != null)
					{
						entity.Unprotect(dataProtector);
					}
				}
			}
		}
		#endregion

		// --- ExportTools ---

		#region FilterExportMembers
		/// <summary>
		/// Filter which members shall be exported
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
			#pragma warning disable 168, 219
			#region Count
			// per-property: Count
			this.Count_Gemini2Poco_Ignore = true;
			#endregion

			#region Duration
			// per-property: Duration
			this.Duration_Gemini2Poco_Ignore = true;
			#endregion

			#region JobType
			// per-property: JobType
			this.JobType_Gemini2Poco_Ignore = true;
			#endregion

			#region Recipients
			// per-property: Recipients
			this.Recipients_Gemini2Poco_Ignore = true;
			#endregion
			
		}
		#endregion

		// --- POCO -> Gemini ---
		#region FilterExportMembers
		/// <summary>
		/// Filter which members shall be exported
		/// </summary>
		protected void DeactivateAllPoco2Gemini()
		{
			#pragma warning disable 168, 219
			#region Count
			// per-property: Count
			this.Count_Poco2Gemini_Ignore = true;
			#endregion

			#region Duration
			// per-property: Duration
			this.Duration_Poco2Gemini_Ignore = true;
			#endregion

			#region JobType
			// per-property: JobType
			this.JobType_Poco2Gemini_Ignore = true;
			#endregion

			#region Recipients
			// per-property: Recipients
			this.Recipients_Poco2Gemini_Ignore = true;
			#endregion
			
		}
		#endregion

		// --- ExportToGeminiObject ---
		#region ExportToGeminiObject

		/// <summary>
		/// Export all scalar and enum properties to corresponding Gemini object.<p> Does not export references and reference collections; see <see cref="ExportReferencedObjects"/>.</p>
		/// </summary>
		/// <param name="entity">destination Gemini object</param>
		public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
		{
			#pragma warning disable 168, 219
			// cast parameter entity to DBSchema.RPSJob object
			DBSchema.RPSJob target = (DBSchema.RPSJob)entity;

			// The base export runs before the scalar fields are written.
			base.ExportToGeminiObject(target);

			#region Count
			// per-property: Count
			if(!this.Count_Poco2Gemini_Ignore)
			{
				// A null Count leaves the target's current value unchanged, so it cannot clear a
				// stored Count.
				if(this.Count.HasValue) // only assign non-null value
				{
					target.Count = this.Count.Value;
				}
			}
			#endregion

			#region Duration
			// per-property: Duration
			if(!this.Duration_Poco2Gemini_Ignore)
			{
				// A null Duration leaves the target's Duration unchanged.
				if(this.Duration.HasValue) // only assign non-null value
				{
					target.Duration = this.Duration.Value;
				}
			}
			#endregion

			#region JobType
			// per-property: JobType
			if(!this.JobType_Poco2Gemini_Ignore)
			{
				// A null JobType leaves the target's JobType unchanged.
				if(this.JobType.HasValue) // only assign non-null value
				{
					target.JobType = this.JobType.Value;
				}
			}
			#endregion

			#region Recipients
			// per-property: Recipients
			if(!this.Recipients_Poco2Gemini_Ignore)
			{
				// A null Recipients leaves the target's Recipients unchanged.
				if(this.Recipients.HasValue) // only assign non-null value
				{
					target.Recipients = this.Recipients.Value;
				}
			}
			#endregion
		}
		#endregion

		// --- ExportReferencedObjects ---
		#region ExportReferencedObjects

		/// <summary>
		/// Export all references and multi references/collections to Gemini DBContext. Will invoke ExportToGeminiObject for all embedded element member objects.
		/// </summary>
		/// <param name="ctx">target Gemini DBContext</param>
		/// <param name="entity">destination Gemini object</param>
		public override void ExportReferencedObjects(SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
		{
			// cast parameter entity to DBSchema.RPSJob object
			DBSchema.RPSJob target = (DBSchema.RPSJob)entity;
			// base call for handling of referenced objects
			base.ExportReferencedObjects(ctx, target);

			#region Actions
			// export multi object collection member Actions
			if (ExportReferenceHandling.ContainsKey( DBSchema.RPSJob.MemberSchema.Actions))
			{
				// A non-null ExportInfo exports the embedded Actions list; a null one exports
				// Actions_Ref. A missing key exports nothing for this member.
				ExportInfo ei = ExportReferenceHandling[DBSchema.RPSJob.MemberSchema.Actions];
				// The change log is recorded before the collection is synchronised, and both
				// receive the same list.
				if (ei != null)
				{
					// A null Actions list skips the export entirely, including the change log, so
					// the target collection is left as it is.
					if(this.Actions != null)
					{
						// provide log data for Gemini Changelog mechanism
						Services.SetChangeLogObject<RPSJob, RPSAction>(this, DBSchema.RPSJob.MemberSchema.Actions, this.Actions, ei.LogAsReference);
						// in case of an embedded collection: Synchronize the collections
						Services.SetMultiObject<RPSAction, DBSchema.RPSAction>(ctx, this.Actions, target, DBSchema.RPSJob.MemberSchema.Actions, this.IsCreating(target), ei); // insert, bypass reference
					}
				}
				else // is reference
				{
					// In reference mode a null Actions_Ref leaves the target's collection
					// unchanged.
					if(this.Actions_Ref != null)
					{
						Services.SetChangeLogReference<RPSJob, RPSAction.ReferenceObject>(this, DBSchema.RPSJob.MemberSchema.Actions, this.Actions_Ref);
						// The change log for references is written before the references are set
						// on the target.
						Services.SetMultiReference<RPSAction.ReferenceObject, DBSchema.RPSAction>(ctx, this.Actions_Ref, target, DBSchema.RPSJob.MemberSchema.Actions);
					}
				}
			}
			#endregion

			#region Analyses
			// export multi object collection member Analyses
			if (ExportReferenceHandling.ContainsKey( DBSchema.RPSJob.MemberSchema.Analyses))
			{
				// Same rule as Actions: non-null ExportInfo exports Analyses as objects, null
				// exports Analyses_Ref.
				ExportInfo ei = ExportReferenceHandling[DBSchema.RPSJob.MemberSchema.Analyses];
				if (ei != null)
				{
					// A null Analyses list skips both logging and synchronisation.
					if(this.Analyses != null)
					{
						// provide log data for Gemini Changelog mechanism
						Services.SetChangeLogObject<RPSJob, RPSAnalyse>(this, DBSchema.RPSJob.MemberSchema.Analyses, this.Analyses, ei.LogAsReference);
						// in case of an embedded collection: Synchronize the collections
						Services.SetMultiObject<RPSAnalyse, DBSchema.RPSAnalyse>(ctx, this.Analyses, target, DBSchema.RPSJob.MemberSchema.Analyses, this.IsCreating(target), ei); // insert, bypass reference
					}
				}
				else // is reference
				{
					// A null Analyses_Ref leaves the target collection unchanged.
					if(this.Analyses_Ref != null)
					{
						Services.SetChangeLogReference<RPSJob, RPSAnalyse.ReferenceObject>(this, DBSchema.RPSJob.MemberSchema.Analyses, this.Analyses_Ref);
						Services.SetMultiReference<RPSAnalyse.ReferenceObject, DBSchema.RPSAnalyse>(ctx, this.Analyses_Ref, target, DBSchema.RPSJob.MemberSchema.Analyses);
					}
				}
			}
			#endregion

			#region BEJob
			// export single object member BEJob
			if (ExportReferenceHandling.ContainsKey( DBSchema.RPSJob.MemberSchema.BEJob))
			{
				// Non-null ExportInfo exports the embedded BEJob; null exports BEJob_Ref instead.
				ExportInfo ei = ExportReferenceHandling[DBSchema.RPSJob.MemberSchema.BEJob];
				if (ei != null)
				{
					// A null BEJob skips the export, so it does not clear the target's BEJob.
					if(this.BEJob != null)
					{
						// provide log data for Gemini Changelog mechanism
						Services.SetChangeLogObject<RPSJob, RPBEJob>(this, DBSchema.RPSJob.MemberSchema.BEJob, this.BEJob, ei.LogAsReference);
						// IsCreating(target) is passed so the service can tell a new target from
						// an existing one.
						Services.SetSingleObject<RPBEJob, DBSchema.RPBEJob>(ctx, this.BEJob, target, DBSchema.RPSJob.MemberSchema.BEJob, this.IsCreating(target), ei);
					}
				}
				else // is reference
				{
					// A null BEJob_Ref leaves the target's BEJob reference unchanged.
					if(this.BEJob_Ref != null)
					{
						Services.SetChangeLogReference<RPSJob, RPBEJob.ReferenceObject>(this, DBSchema.RPSJob.MemberSchema.BEJob, this.BEJob_Ref);
						Services.SetSingleReference<RPBEJob.ReferenceObject, DBSchema.RPBEJob>(ctx, this.BEJob_Ref, target, DBSchema.RPSJob.MemberSchema.BEJob);
					}
				}
			}
			#endregion

			#region Summary
			// export single object member Summary
			if (ExportReferenceHandling.ContainsKey( DBSchema.RPSJob.MemberSchema.Summary))
			{
				// Non-null ExportInfo exports the embedded Summary; null exports Summary_Ref.
				ExportInfo ei = ExportReferenceHandling[DBSchema.RPSJob.MemberSchema.Summary];
				if (ei != null)
				{
					// A null Summary skips the export, so the target's Summary is left in place.
					if(this.Summary != null)
					{
						// provide log data for Gemini Changelog mechanism
						Services.SetChangeLogObject<RPSJob, RPSSummary>(this, DBSchema.RPSJob.MemberSchema.Summary, this.Summary, ei.LogAsReference);
						Services.SetSingleObject<RPSSummary, DBSchema.RPSSummary>(ctx, this.Summary, target, DBSchema.RPSJob.MemberSchema.Summary, this.IsCreating(target), ei);
					}
				}
				else // is reference
				{
					// A null Summary_Ref leaves the target's Summary reference unchanged.
					if(this.Summary_Ref != null)
					{
						Services.SetChangeLogReference<RPSJob, RPSSummary.ReferenceObject>(this, DBSchema.RPSJob.MemberSchema.Summary, this.Summary_Ref);
						Services.SetSingleReference<RPSSummary.ReferenceObject, DBSchema.RPSSummary>(ctx, this.Summary_Ref, target, DBSchema.RPSJob.MemberSchema.Summary);
					}
				}
			}
			#endregion

		}
		#endregion


		// --- constructor/destructor ---

		#region RPSJob
		/// <summary>
		/// Constructs a class wrapping a DBSchema.RPSJob Gemini object. Serves as container class for all POCO member properties and POCO navigational
		/// </summary>
		public RPSJob()
			:base()
		{
		}
		#endregion


		// ==========================

		// --- child classes ---

		/// <summary>
		/// ReferenceObject for target RPSJob
		/// </summary>
		///
		public new class ReferenceObject:SellenorDBEntity.ReferenceObject
		{

			// --- Automatic Mapping ---

			#region FillAutomatically
			protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e)
			{
				// cast parameter e to DBSchema.RPSJob object
				DBSchema.RPSJob src = (DBSchema.RPSJob)e;
			
				// Only base members are filled; the reference carries no RPSJob-specific fields.
				base.FillAutomatically(src);
				#pragma warning disable 168, 219
			}
			#endregion
		}
		// ==========================

	}
	// ==========================
}

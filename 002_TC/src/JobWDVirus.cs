/*
 * Defines a stored job type that holds virus-scan settings: seven scalar options, four single
 * references to ActionSequence objects kept as numeric ids, and a many-to-many link to EPAntivirus
 * scanners through UsedScanner rows. InitSchema builds one static schema per class, sets the
 * JobBase schema as its parent and fills the static MemberSchema elements that every property
 * setter passes to SetChanged. The reference properties store only ids and look up the objects
 * through Contexts with DBContext on each read. UsedScanners has no field at all and queries by
 * ObjectID. CloneRFL makes copies through the copy constructor, and CreateRFL is the factory the
 * schema uses to make empty instances.
 */
using MelvoRa.Gemini;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace TC
{
    public class JobWDVirus : JobBase
    {

      
        #region _Definitions_
        
        
            /// <summary>
            /// Outside the constructors, these fields are written only by their property setters,
            /// which report the old and new value to SetChanged first.
            /// </summary>
            [DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    		private bool m_blnCleanVirus;  
			/// <summary>
			/// The schema element for this field carries the enum type name ScanCollectionMode as a
			/// tag, but the value is stored as a long and the setter accepts any long.
			/// </summary>
			[DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    		private long m_enuScanMode;  
			[DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    		private bool m_blnSearchInArchives;  
			[DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    		private bool m_blnSearchInBody;  
			[DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    		private bool m_blnUseMD5Hash;  
			[DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    		private bool m_blnUseSHA256;  
			[DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    		private bool m_blnUseSHA512;  
			/// <summary>
			/// These four fields hold the ids of the referenced ActionSequence objects, not the
			/// objects themselves; the default constructor sets each to 0.
			/// </summary>
			[DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	        private long m_refASClean;
			[DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	        private long m_refASCustom;
			[DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	        private long m_refASDenied;
			[DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	        private long m_refASVirus;
		
		#endregion
        
        #region Schema
        
		/// <summary>
		/// One instance is shared by every JobWDVirus. It is created on the first InitSchema call,
		/// and its elements are added only when a call passes false.
		/// </summary>
		private static SellenorRFLSchema _schema;
		/// <summary>
		/// Works in two stages. The first call, with either argument, creates the schema with its
		/// keys and factory. A call with false then adds the parent and the elements once, guarded
		/// by Complete. For example, GetRFLClassSchema(true) followed by GetRFLClassSchema(false)
		/// creates the schema on the first call and fills it on the second; a third call returns at
		/// the Complete check.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if(_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL)
					, "jowdvs"
					, "JobWDVirus"
					, "urn:schemas:group-ag:content-classes:jobwdvirus"
					, "JobWDVirus"
					, typeof(JobWDVirus).Namespace);
			}
			// The related class schemas below are requested with true, which in the classes shown
			// here returns them without adding their elements.
			if(ignoreInitialization || _schema.Complete)
				return;
			
						// The parent is requested with false, so JobBase's schema is fully built
						// before this class adds its own elements.
						_schema.Parent = JobBase.GetRFLClassSchema(false);
						_schema.Tags["classkey"] = "jowdvs";
						{
						// Each element is kept in a static MemberSchema property so the setters
						// can pass it to SetChanged; those properties stay null until this code
						// runs.
						MemberSchema.CleanVirus = _schema.AddSchemaElement(typeof(bool), "CleanVirus", 0);
						}  
						{
						MemberSchema.ScanMode = _schema.AddSchemaElement(typeof(long), "ScanMode", 0);
						MemberSchema.ScanMode.Tags["gemini::enumtypename"] = "ScanCollectionMode";
						}  
						{
						MemberSchema.SearchInArchives = _schema.AddSchemaElement(typeof(bool), "SearchInArchives", 0);
						}  
						{
						MemberSchema.SearchInBody = _schema.AddSchemaElement(typeof(bool), "SearchInBody", 0);
						}  
						{
						MemberSchema.UseMD5Hash = _schema.AddSchemaElement(typeof(bool), "UseMD5Hash", 0);
						}  
						{
						MemberSchema.UseSHA256 = _schema.AddSchemaElement(typeof(bool), "UseSHA256", 0);
						}  
						{
						MemberSchema.UseSHA512 = _schema.AddSchemaElement(typeof(bool), "UseSHA512", 0);
						}  
						{
						// The four ActionSequence relations are built the same way and carry the
						// same XOR group value, ActionSequence_group1; the last argument of each
						// call matches its oppositereferencename tag.
						MemberSchema.ASClean = _schema.AddRelationSchemaElement(typeof(ActionSequence), "ASClean_RefID", ActionSequence.GetRFLClassSchema(true), "WDVirusClean");
						MemberSchema.ASClean.Tags["aggregate"] = "aggregate";
						MemberSchema.ASClean.Tags["XOR"] = "ActionSequence_group1";
						MemberSchema.ASClean.Tags["oppositereferencename"] = "WDVirusClean";
						MemberSchema.ASClean.Tags["poco"] = "custom_impl";
						MemberSchema.ASClean.Tags["gemini::containment"] = "true";
						MemberSchema.ASClean.Tags["gemini::reftype"] = "single";
						MemberSchema.ASClean.Tags["gemini::reversereftype"] = "single";
						}
						{
						MemberSchema.ASCustom = _schema.AddRelationSchemaElement(typeof(ActionSequence), "ASCustom_RefID", ActionSequence.GetRFLClassSchema(true), "WDVirusCustom");
						MemberSchema.ASCustom.Tags["aggregate"] = "aggregate";
						MemberSchema.ASCustom.Tags["XOR"] = "ActionSequence_group1";
						MemberSchema.ASCustom.Tags["oppositereferencename"] = "WDVirusCustom";
						MemberSchema.ASCustom.Tags["poco"] = "custom_impl";
						MemberSchema.ASCustom.Tags["gemini::containment"] = "true";
						MemberSchema.ASCustom.Tags["gemini::reftype"] = "single";
						MemberSchema.ASCustom.Tags["gemini::reversereftype"] = "single";
						}
						{
						MemberSchema.ASDenied = _schema.AddRelationSchemaElement(typeof(ActionSequence), "ASDenied_RefID", ActionSequence.GetRFLClassSchema(true), "WDVirusDenied");
						MemberSchema.ASDenied.Tags["aggregate"] = "aggregate";
						MemberSchema.ASDenied.Tags["XOR"] = "ActionSequence_group1";
						MemberSchema.ASDenied.Tags["oppositereferencename"] = "WDVirusDenied";
						MemberSchema.ASDenied.Tags["poco"] = "custom_impl";
						MemberSchema.ASDenied.Tags["gemini::containment"] = "true";
						MemberSchema.ASDenied.Tags["gemini::reftype"] = "single";
						MemberSchema.ASDenied.Tags["gemini::reversereftype"] = "single";
						}
						{
						MemberSchema.ASVirus = _schema.AddRelationSchemaElement(typeof(ActionSequence), "ASVirus_RefID", ActionSequence.GetRFLClassSchema(true), "WDVirus");
						MemberSchema.ASVirus.Tags["aggregate"] = "aggregate";
						MemberSchema.ASVirus.Tags["XOR"] = "ActionSequence_group1";
						MemberSchema.ASVirus.Tags["oppositereferencename"] = "WDVirus";
						MemberSchema.ASVirus.Tags["poco"] = "custom_impl";
						MemberSchema.ASVirus.Tags["gemini::containment"] = "true";
						MemberSchema.ASVirus.Tags["gemini::reftype"] = "single";
						MemberSchema.ASVirus.Tags["gemini::reversereftype"] = "single";
						}
						{
						// Unlike the four relations above, this one has no id field on this class:
						// the UsedScanner link class holds the Job and Scanner sides, and the tags
						// name its table and reference.
						MemberSchema.UsedScanners = _schema.AddPureRelationElement("UsedScanners", UsedScanner.GetRFLClassSchema(true), "Job", "Scanner");
						MemberSchema.UsedScanners.Tags["classkey"] = "udsc";
						MemberSchema.UsedScanners.Tags["priobased"] = "priority";
						MemberSchema.UsedScanners.Tags["mntablename"] = "UsedScanner";
						MemberSchema.UsedScanners.Tags["mnreferencename"] = "Job";
						MemberSchema.UsedScanners.Tags["gemini::reftype"] = "multi";
						MemberSchema.UsedScanners.Tags["gemini::reversereftype"] = "mn";
						}
			// Complete is set only after every element exists, so the early return above skips all
			// of this setup on later calls.
			_schema.Complete = true;
		}
        
        #endregion
        
		#region Member
		
		#region CleanVirus
		public bool CleanVirus
		{
			get { return m_blnCleanVirus; }
			set 
			{
				// SetChanged runs before the field is written, so it receives the old value; for
				// example, changing false to true passes the CleanVirus element, false and true.
				SetChanged(MemberSchema.CleanVirus, m_blnCleanVirus, value);
				m_blnCleanVirus = value;
	        }
        }
        #endregion
        #region ScanMode
		public long ScanMode
		{
			get { return m_enuScanMode; }
			set 
			{
				SetChanged(MemberSchema.ScanMode, m_enuScanMode, value);
				m_enuScanMode = value;
	        }
        }
        #endregion
        #region SearchInArchives
		/// <summary>
		/// Toggle to search for viruses in archives
		///</summary>
		public bool SearchInArchives
		{
			get { return m_blnSearchInArchives; }
			set 
			{
				SetChanged(MemberSchema.SearchInArchives, m_blnSearchInArchives, value);
				m_blnSearchInArchives = value;
	        }
        }
        #endregion
        #region SearchInBody
		/// <summary>
		/// Toggle to search for viruses in the body
		///</summary>
		public bool SearchInBody
		{
			get { return m_blnSearchInBody; }
			set 
			{
				SetChanged(MemberSchema.SearchInBody, m_blnSearchInBody, value);
				m_blnSearchInBody = value;
	        }
        }
        #endregion
        #region UseMD5Hash
		/// <summary>
		/// Use the MD5 Hashcode to search for viruses
		///</summary>
		public bool UseMD5Hash
		{
			get { return m_blnUseMD5Hash; }
			set 
			{
				SetChanged(MemberSchema.UseMD5Hash, m_blnUseMD5Hash, value);
				m_blnUseMD5Hash = value;
	        }
        }
        #endregion
        #region UseSHA256
		/// <summary>
		/// Use the SHA256 Hashcode to search for viruses
		///</summary>
		public bool UseSHA256
		{
			get { return m_blnUseSHA256; }
			set 
			{
				SetChanged(MemberSchema.UseSHA256, m_blnUseSHA256, value);
				m_blnUseSHA256 = value;
	        }
        }
        #endregion
        #region UseSHA512
		/// <summary>
		/// Use the SHA512 Hashcode to search for viruses
		///</summary>
		public bool UseSHA512
		{
			get { return m_blnUseSHA512; }
			set 
			{
				SetChanged(MemberSchema.UseSHA512, m_blnUseSHA512, value);
				m_blnUseSHA512 = value;
	        }
        }
        #endregion
        #region ASClean
        public ActionSequence ASClean
		{
			get 
			{
 			   // Nothing is cached in this class; each read looks up the stored id through
 			   // Contexts with DBContext.
 			   return Contexts.GetInstance<ActionSequence>(DBContext, m_refASClean);
            }
			set 
			{
				// The object is reduced to its id before change tracking, so ASClean and
				// ASClean_RefID report under the same element and write the same field.
				long id = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.ASClean, m_refASClean, id);
				m_refASClean = id;
            }
		}
        /// <summary>
        /// Sets the id directly without loading an object; no check is made here that an object
        /// with that id exists.
        /// </summary>
        public long ASClean_RefID
		{
			get 
			{
 			   return m_refASClean;
            }
			set 
			{
				SetChanged(MemberSchema.ASClean, m_refASClean, value);
				m_refASClean = value;
            }
		}
        #endregion

        #region ASCustom
        /// <summary>
        /// ASCustom, ASDenied and ASVirus follow the ASClean pattern: the object accessor goes
        /// through Contexts, and the _RefID accessor reads and writes the same id field.
        /// </summary>
        public ActionSequence ASCustom
		{
			get 
			{
 			   return Contexts.GetInstance<ActionSequence>(DBContext, m_refASCustom);
            }
			set 
			{
				long id = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.ASCustom, m_refASCustom, id);
				m_refASCustom = id;
            }
		}
        public long ASCustom_RefID
		{
			get 
			{
 			   return m_refASCustom;
            }
			set 
			{
				SetChanged(MemberSchema.ASCustom, m_refASCustom, value);
				m_refASCustom = value;
            }
		}
        #endregion

        #region ASDenied
        public ActionSequence ASDenied
		{
			get 
			{
 			   return Contexts.GetInstance<ActionSequence>(DBContext, m_refASDenied);
            }
			set 
			{
				long id = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.ASDenied, m_refASDenied, id);
				m_refASDenied = id;
            }
		}
        public long ASDenied_RefID
		{
			get 
			{
 			   return m_refASDenied;
            }
			set 
			{
				SetChanged(MemberSchema.ASDenied, m_refASDenied, value);
				m_refASDenied = value;
            }
		}
        #endregion

        #region ASVirus
        public ActionSequence ASVirus
		{
			get 
			{
 			   return Contexts.GetInstance<ActionSequence>(DBContext, m_refASVirus);
            }
			set 
			{
				long id = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.ASVirus, m_refASVirus, id);
				m_refASVirus = id;
            }
		}
        public long ASVirus_RefID
		{
			get 
			{
 			   return m_refASVirus;
            }
			set 
			{
				SetChanged(MemberSchema.ASVirus, m_refASVirus, value);
				m_refASVirus = value;
            }
		}
        #endregion

        #region UsedScanners
        public SellenorDBCollection<EPAntivirus> UsedScanners
		{
			// Queried on every get: UsedScanner rows whose Job side matches this ObjectID are
			// followed to their Scanner side, so the result depends on ObjectID rather than on any
			// field.
			get { return Contexts.GetInstancesMN<EPAntivirus, UsedScanner>(DBContext, UsedScanner.GetRFLClassSchema(true), UsedScanner.MemberSchema.Job, ObjectID, UsedScanner.MemberSchema.Scanner); }
			// This setter and the two methods below make the same call and differ only in the
			// MaintenanceMode they pass: Set here, and Add and Remove below.
			set { Contexts.MaintainInstancesMN<EPAntivirus>(DBContext, value, UsedScanner.GetRFLClassSchema(true), UsedScanner.MemberSchema.Job, ObjectID, UsedScanner.MemberSchema.Scanner, Contexts.MaintenanceMode.Set); }
		}
		public void UsedScannersAdd(SellenorDBCollection<EPAntivirus> others)
		{
			Contexts.MaintainInstancesMN<EPAntivirus>(DBContext, others, UsedScanner.GetRFLClassSchema(true), UsedScanner.MemberSchema.Job, ObjectID, UsedScanner.MemberSchema.Scanner, Contexts.MaintenanceMode.Add);
		}
		public void UsedScannersRemove(SellenorDBCollection<EPAntivirus> others)
		{
			Contexts.MaintainInstancesMN<EPAntivirus>(DBContext, others, UsedScanner.GetRFLClassSchema(true), UsedScanner.MemberSchema.Job, ObjectID, UsedScanner.MemberSchema.Scanner, Contexts.MaintenanceMode.Remove);
		}
		#endregion



		#endregion
		
		#region construction
		
		public JobWDVirus()
		{
			// These explicit assignments match the values the fields would have by default anyway.
			m_blnCleanVirus = false;
			m_enuScanMode = 0;
			m_blnSearchInArchives = false;
			m_blnSearchInBody = false;
			m_blnUseMD5Hash = false;
			m_blnUseSHA256 = false;
			m_blnUseSHA512 = false;
			m_refASClean = 0;
			m_refASCustom = 0;
			m_refASDenied = 0;
			m_refASVirus = 0;
			
		}
		
		/// <summary>
		/// Copy Constructor </summary>
		/// <param name="other"> </param>
		public JobWDVirus(JobWDVirus other): base(other)
		{
			// Only the seven scalar settings are copied. The four ActionSequence id fields stay at
			// 0, and UsedScanners has no field, so it is not carried over either.
			m_blnCleanVirus = other.m_blnCleanVirus;
			m_enuScanMode = other.m_enuScanMode;
			m_blnSearchInArchives = other.m_blnSearchInArchives;
			m_blnSearchInBody = other.m_blnSearchInBody;
			m_blnUseMD5Hash = other.m_blnUseMD5Hash;
			m_blnUseSHA256 = other.m_blnUseSHA256;
			m_blnUseSHA512 = other.m_blnUseSHA512;
			
		}
		
		#region Class Schema

		/// <summary>
		/// Hides the JobBase static member, so JobWDVirus.ClassSchema always returns this class's
		/// fully built schema.
		/// </summary>
		public new static SellenorRFLSchema ClassSchema
		{
            get { return JobWDVirus.GetRFLClassSchema(false); }
		}

		/// <summary>
		/// Passing false forces the full build; passing true may return a schema whose elements
		/// have not been added yet.
		/// </summary>
		public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			JobWDVirus.InitSchema(ignoreInitialization);
			return _schema;
		}

		public override SellenorRFLSchema Schema
		{ 
			// Returns the static field directly without calling InitSchema, so it reflects
			// whatever stage the schema has reached.
			get { return _schema; }
		}
		#endregion
		
		#region Necessary Implementations

		public new JobWDVirus Clone()
		{
			// The cast holds because CloneRFL is virtual and, in each subclass shown, builds that
			// subclass. For example, Clone on a JobWDVirusFP held as JobWDVirus returns a
			// JobWDVirusFP.
			return (JobWDVirus)CloneRFL();
		}
		
		public override SellenorReflection CloneRFL()
		{
			return new JobWDVirus(this);
		}
		
		#endregion
		
		#region factory method
		
		/// <summary>
		/// Passed to SellenorRFLSchema.Create as the schema's factory; it yields instances built by
		/// the default constructor.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new JobWDVirus();
		}
		
		#endregion

		#endregion
		
		#region MemberSchema

        /// <summary>
        /// Inherits JobBase.MemberSchema, so base elements can also be reached through this nested
        /// type; its internal setters are assigned by InitSchema.
        /// </summary>
        public new class MemberSchema : JobBase.MemberSchema
		{
							public static SellenorRFLSchemaElement CleanVirus{ get; internal set; }
				
							public static SellenorRFLSchemaElement ScanMode{ get; internal set; }
				
							public static SellenorRFLSchemaElement SearchInArchives{ get; internal set; }
				
							public static SellenorRFLSchemaElement SearchInBody{ get; internal set; }
				
							public static SellenorRFLSchemaElement UseMD5Hash{ get; internal set; }
				
							public static SellenorRFLSchemaElement UseSHA256{ get; internal set; }
				
							public static SellenorRFLSchemaElement UseSHA512{ get; internal set; }
				
							public static SellenorRFLSchemaElement ASClean{ get; internal set; }
				
							public static SellenorRFLSchemaElement ASCustom{ get; internal set; }
				
							public static SellenorRFLSchemaElement ASDenied{ get; internal set; }
				
							public static SellenorRFLSchemaElement ASVirus{ get; internal set; }

							public static SellenorRFLSchemaElement UsedScanners{ get; internal set; }

        }
		#endregion

    }

}

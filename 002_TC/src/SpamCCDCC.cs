/*
 * Defines SpamCCDCC, an obsolete SpamComCritBase subtype holding a ResultThreshold and a reference
 * to one EPDCC program. The class attribute and the schema tag carry the same deprecation text,
 * and the schema is also tagged ignore_language for vb. Elements are added once, on the first full
 * initialization. DCCProg can be read and written as an object or as its raw ID, and both routes
 * record changes against the same element.
 */
using System;
using System.IO;
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TC
{
	/// <summary>
	/// DO NOT USE THIS CLASS! USE SellenorSQLContext.CreateFromSchema() TO INSTANTIATE THE CLASS!
	/// </summary>
	[Obsolete("Version 14.0; feature DCC removed", false)]
	public class SpamCCDCC : SpamComCritBase
	{
		private static SellenorRFLSchema _schema;
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "spccdcc", "SpamCCDCC", "urn:schemas:group-ag:content-classes:spamccdcc", "SpamCCDCC", typeof(SpamCCDCC).Namespace);
			if (!ignoreInitialization)
			{
				if (!_schema.Complete)
				{
					_schema.Parent = SpamComCritBase.GetRFLClassSchema(false);
					_schema.Tags["classkey"] = "spccdcc";
					#pragma warning disable 618
					_schema.Tags["deprecated"] = "Version 14.0; feature DCC removed";
					#pragma warning restore 618
					_schema.Tags["ignore_language"] = "vb";
					
					MemberSchema.ResultThreshold = _schema.AddSchemaElement(typeof(System.Int64), "ResultThreshold", 0);
					// Stores the EPDCC object's ID in this class as DCCProg_RefID. The single
					// forward and multi reverse tags let several criteria name the same program.
					MemberSchema.DCCProg = _schema.AddRelationSchemaElement(typeof(TC.EPDCC), "DCCProg_RefID", EPDCC.GetRFLClassSchema(true), "SpamCCDCC");
					MemberSchema.DCCProg.Tags["aggregate"] = "aggregate";
					MemberSchema.DCCProg.Tags["gemini::reftype"] = "single";
					MemberSchema.DCCProg.Tags["gemini::reversereftype"] = "multi";
					
					_schema.Complete = true;
				}
			}
		}
		
		public class MemberSchema : SpamComCritBase.MemberSchema
		{
			public static SellenorRFLSchemaElement ResultThreshold { get; internal set; }
			public static SellenorRFLSchemaElement DCCProg { get; internal set; }
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Int64 m_lngResultThreshold;
		/// <summary>
		/// Object ID of the linked EPDCC, which starts at 0.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Int64 m_refDCCProg;

		public Int64 ResultThreshold
		{
			get
			{
				return m_lngResultThreshold;
			}
			set
			{
				SetChanged(MemberSchema.ResultThreshold, m_lngResultThreshold, value);
				m_lngResultThreshold = value;
			}
		}

		public TC.EPDCC DCCProg
		{
			get
			{
				// Looks up the EPDCC by its stored ID on each read.
				return Contexts.GetInstance<EPDCC>(DBContext, m_refDCCProg);
			}
			set
			{
				// Converts the object to its ID first, so SetChanged compares IDs exactly as the
				// DCCProg_RefID setter does.
				Int64 lngValue = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.DCCProg, m_refDCCProg, lngValue);
				m_refDCCProg = lngValue;
			}
		}

		public Int64 DCCProg_RefID
		{
			get
			{
				return m_refDCCProg;
			}
			set
			{
				SetChanged(MemberSchema.DCCProg, m_refDCCProg, value);
				m_refDCCProg = value;
			}
		}

        #region General methods
        /// <summary>
        /// Both the threshold and the reference start at 0.
        /// </summary>
        public SpamCCDCC()
        {
        	m_lngResultThreshold = 0;
			m_refDCCProg = 0;
        }

       /// <summary>
       /// Copies ResultThreshold directly after the base copy, bypassing SetChanged.
       /// </summary>
       public SpamCCDCC(SpamCCDCC other) : base(other)
       {
			m_lngResultThreshold = other.m_lngResultThreshold;
        }

		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) { InitSchema(ignoreInitialization); return _schema; }
		public override SellenorRFLSchema Schema { get { return _schema; } }
		public SpamCCDCC Clone() { return (SpamCCDCC)CloneRFL(); }
		public override SellenorReflection CloneRFL() { return new SpamCCDCC(this); }
		private static SellenorReflection CreateRFL() { return new SpamCCDCC(); }

       #endregion

     }

}

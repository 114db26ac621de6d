/*
 * Defines a persisted job record with one numeric setting and two references kept as long object
 * IDs, described to the Sellenor reflection layer by a lazily built static schema. Callers obtain
 * the schema through ClassSchema or GetRFLClassSchema, which fill in the static MemberSchema
 * elements. Every property setter passes its element, the old value and the new value to
 * SetChanged. Reference IDs are resolved to objects on each read through Contexts and the
 * instance's DBContext.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace TC
{
	[Obsolete("Version 14.0; feature DCC removed")]
	public class JobDCC
		: JobBase
	{
#pragma warning disable 0414
		/// <summary>
		/// Hidden from the debugger so only the public properties show when an instance is
		/// inspected.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngResultThreshold = 0;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refASDCCRestriction = 0;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refDCCProg = 0;
#pragma warning restore 0414

		/// <summary>
		/// Shared by all instances; Complete is set only after every element has been added, so the
		/// fill-in block does not run again once it has finished.
		/// </summary>
		static SellenorRFLSchema _schema;

		static void InitSchema(bool ignoreInitialization)
		{
			// When ignoreInitialization is true, only this creation step runs, so a caller gets
			// the schema object before its parent and elements are set. This class requests the
			// ActionSequence and EPDCC schemas in that form below.
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(CreateRFL, "jodcc", "JobDCC", "urn:schemas:group-ag:content-classes:jobdcc", "JobDCC", typeof(JobDCC).Namespace);
			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = JobBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "jodcc";
				// Repeats the Obsolete attribute's text, so the deprecation can also be read from
				// the schema tags.
				_schema.Tags["deprecated"] = "Version 14.0; feature DCC removed";
				_schema.Tags["ignore_language"] = "vb";
				MemberSchema.ResultThreshold = _schema.AddSchemaElement(typeof(long), "ResultThreshold");
				// The element name ASDCCRestriction_RefID matches the ID property below, which
				// stores the same reference.
				MemberSchema.ASDCCRestriction = _schema.AddRelationSchemaElement(typeof(ActionSequence), "ASDCCRestriction_RefID", ActionSequence.GetRFLClassSchema(true), "DCC");
				MemberSchema.ASDCCRestriction.Tags["aggregate"] = "aggregate";
				MemberSchema.ASDCCRestriction.Tags["XOR"] = "ActionSequence_group1";
				MemberSchema.ASDCCRestriction.Tags["oppositereferencename"] = "DCC";
				MemberSchema.ASDCCRestriction.Tags["gemini::containment"] = "true";
				MemberSchema.ASDCCRestriction.Tags["gemini::reftype"] = "single";
				MemberSchema.ASDCCRestriction.Tags["gemini::reversereftype"] = "single";
				MemberSchema.DCCProg = _schema.AddRelationSchemaElement(typeof(EPDCC), "DCCProg_RefID", EPDCC.GetRFLClassSchema(true), "DCCJobs");
				MemberSchema.DCCProg.Tags["aggregate"] = "aggregate";
				MemberSchema.DCCProg.Tags["gemini::reftype"] = "single";
				MemberSchema.DCCProg.Tags["gemini::reversereftype"] = "multi";
				_schema.Complete = true;
			}
		}
		/// <summary>
		/// These holders are null until InitSchema has run with ignoreInitialization false, and the
		/// setters below pass them to SetChanged.
		/// </summary>
		public class MemberSchema
			: JobBase.MemberSchema
		{
			new static public SellenorRFLSchemaElement ResultThreshold { get; internal set; }
			new static public SellenorRFLSchemaElement ASDCCRestriction { get; internal set; }
			new static public SellenorRFLSchemaElement DCCProg { get; internal set; }
		}

		public long ResultThreshold
		{
			get { return m_lngResultThreshold; }
			set
			{
				// Called before the assignment so that SetChanged receives the previous value
				// alongside the new one.
				SetChanged(MemberSchema.ResultThreshold, m_lngResultThreshold, value);
				m_lngResultThreshold = value;
			}
		}
		public ActionSequence ASDCCRestriction
		{
			// Looks the object up by its stored ID on every read; nothing is cached on the
			// instance.
			get { return Contexts.GetInstance<ActionSequence>(DBContext, m_refASDCCRestriction); }
			set
			{
				// Only the ID is kept. This property and ASDCCRestriction_RefID share one field
				// and one schema element, so a change through either is reported the same way.
				long refInstanceId = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.ASDCCRestriction, m_refASDCCRestriction, refInstanceId);
				m_refASDCCRestriction = refInstanceId;
			}
		}
		public long ASDCCRestriction_RefID
		{
			get { return m_refASDCCRestriction; }
			set
			{
				SetChanged(MemberSchema.ASDCCRestriction, m_refASDCCRestriction, value);
				m_refASDCCRestriction = value;
			}
		}
		public EPDCC DCCProg
		{
			get { return Contexts.GetInstance<EPDCC>(DBContext, m_refDCCProg); }
			set
			{
				long refInstanceId = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.DCCProg, m_refDCCProg, refInstanceId);
				m_refDCCProg = refInstanceId;
			}
		}
		public long DCCProg_RefID
		{
			get { return m_refDCCProg; }
			set
			{
				SetChanged(MemberSchema.DCCProg, m_refDCCProg, value);
				m_refDCCProg = value;
			}
		}
		public JobDCC()
		{
			m_lngResultThreshold = 0;
			m_refASDCCRestriction = 0;
			m_refDCCProg = 0;
		}

		/// <summary>
		/// Only the threshold is copied. Both reference IDs keep their initial 0, so a copy starts
		/// without a linked ActionSequence or EPDCC.
		/// </summary>
		public JobDCC(JobDCC other)
			: base(other)
		{
			m_lngResultThreshold = other.m_lngResultThreshold;
		}

		static public SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
		static public SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}
		/// <summary>
		/// Returns the static field without running InitSchema, so it is null unless ClassSchema or
		/// GetRFLClassSchema has already run.
		/// </summary>
		override public SellenorRFLSchema Schema { get { return _schema; } }

		public JobDCC Clone()
		{
			// The cast holds because CloneRFL builds a JobDCC through the copy constructor.
			return (JobDCC)CloneRFL();
		}

		override public SellenorReflection CloneRFL()
		{
			return new JobDCC(this);
		}
		/// <summary>
		/// Factory handed to SellenorRFLSchema.Create for building empty instances.
		/// </summary>
		static SellenorReflection CreateRFL()
		{
			return new JobDCC();
		}
	}
}

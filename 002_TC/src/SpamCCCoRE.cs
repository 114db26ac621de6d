/*
 * Defines SpamCCCoRE, a SpamComCritBase subtype holding a numeric NoSpamWeight and a reference to
 * one ClassificatorBase. The schema is built on the first full request and registers the weight
 * and a relation element whose ID is stored in this class as Classificator_RefID. The reverse side
 * is tagged multi, so many of these criteria may share one classificator. The reference can be set
 * as an object or as a raw ID, and both routes report through the same schema element.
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
	public class SpamCCCoRE : SpamComCritBase
	{
		private static SellenorRFLSchema _schema;
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "spccco", "SpamCCCoRE", "urn:schemas:group-ag:content-classes:spamcccore", "SpamCCCoRE", typeof(SpamCCCoRE).Namespace);
			if (!ignoreInitialization)
			{
				if (!_schema.Complete)
				{
					_schema.Parent = SpamComCritBase.GetRFLClassSchema(false);
					_schema.Tags["classkey"] = "spccco";
					
					MemberSchema.NoSpamWeight = _schema.AddSchemaElement(typeof(System.Int64), "NoSpamWeight", 0);
					// Unlike a pure relation, this element keeps the referenced object's ID in
					// this class under the name Classificator_RefID, typed as ClassificatorBase.
					MemberSchema.Classificator = _schema.AddRelationSchemaElement(typeof(TC.ClassificatorBase), "Classificator_RefID", ClassificatorBase.GetRFLClassSchema(true), "SpamCCCoRE");
					MemberSchema.Classificator.Tags["aggregate"] = "aggregate";
					MemberSchema.Classificator.Tags["gemini::reftype"] = "single";
					MemberSchema.Classificator.Tags["gemini::reversereftype"] = "multi";
					
					_schema.Complete = true;
				}
			}
		}
		
		public class MemberSchema : SpamComCritBase.MemberSchema
		{
			public static SellenorRFLSchemaElement NoSpamWeight { get; internal set; }
			public static SellenorRFLSchemaElement Classificator { get; internal set; }
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Int64 m_lngNoSpamWeight;
		/// <summary>
		/// Object ID of the linked ClassificatorBase, which is 0 after the default constructor.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Int64 m_refClassificator;

		public Int64 NoSpamWeight
		{
			get
			{
				return m_lngNoSpamWeight;
			}
			set
			{
				SetChanged(MemberSchema.NoSpamWeight, m_lngNoSpamWeight, value);
				m_lngNoSpamWeight = value;
			}
		}

		public TC.ClassificatorBase Classificator
		{
			get
			{
				// Resolves the stored ID through the context on every read; no object is cached
				// here.
				return Contexts.GetInstance<ClassificatorBase>(DBContext, m_refClassificator);
			}
			set
			{
				// The object is turned into its ID before SetChanged, so old and new values are
				// compared as IDs, the same form the Classificator_RefID setter uses.
				Int64 lngValue = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.Classificator, m_refClassificator, lngValue);
				m_refClassificator = lngValue;
			}
		}

		/// <summary>
		/// Raw-ID access to the same reference. It shares the Classificator element, so either
		/// route records the change against one schema member.
		/// </summary>
		public Int64 Classificator_RefID
		{
			get
			{
				return m_refClassificator;
			}
			set
			{
				SetChanged(MemberSchema.Classificator, m_refClassificator, value);
				m_refClassificator = value;
			}
		}

        #region General methods
        public SpamCCCoRE()
        {
        	m_lngNoSpamWeight = 0;
			m_refClassificator = 0;
        }

       /// <summary>
       /// Copies NoSpamWeight directly after the base copy, without going through SetChanged.
       /// </summary>
       public SpamCCCoRE(SpamCCCoRE other) : base(other)
       {
			m_lngNoSpamWeight = other.m_lngNoSpamWeight;
        }

		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) { InitSchema(ignoreInitialization); return _schema; }
		public override SellenorRFLSchema Schema { get { return _schema; } }
		public SpamCCCoRE Clone() { return (SpamCCCoRE)CloneRFL(); }
		public override SellenorReflection CloneRFL() { return new SpamCCCoRE(this); }
		private static SellenorReflection CreateRFL() { return new SpamCCCoRE(); }

       #endregion

     }
}

/*
 * Extends the text attachment with a set of VCardField records that point back at it through their
 * VCard element. Its schema takes TrailerAttaText's schema as parent and adds only that relation,
 * so the inherited members and setters work unchanged. The collection is read by ObjectID through
 * Contexts and maintained in set, add or remove mode.
 */
using MelvoRa.Gemini;
using System;
using System.Collections.Generic;

namespace TC
{
	// TrailerAttaVCard
	public class TrailerAttaVCard : TrailerAttaText
	{
		#region Schema Methods
		#pragma warning disable 0169
		private static SellenorRFLSchema _schema;
		#pragma warning restore 0169
		/// <summary>
		/// Follows the same two-stage setup as the parent class; asking for the parent with false
		/// ensures TrailerAttaText's members exist before this relation is added.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			// Schema: TrailerAttaVCard
			if (_schema == null)
			{
				#region create schema
				{
					_schema = SellenorRFLSchema.Create(CreateRFL, "tattvcd", "TrailerAttaVCard", "urn:schemas:group-ag:content-classes:trailerattavcard", "TrailerAttaVCard", typeof(TrailerAttaVCard).Namespace);
				}
				#endregion
			}

			if(!ignoreInitialization && !_schema.Complete)
			{
				#region initialize schema
				{
					_schema.Parent = TrailerAttaText.GetRFLClassSchema(false);

					_schema.Tags["classkey"] = "tattvcd";
				
					_schema.Tags["language"] = "lss";

					// VCardField's schema is created here but not filled; the tags mark many
					// fields on this side and a single attachment on theirs.
					MemberSchema.VCardFields = _schema.AddPureRelationElement("VCardFields", VCardField.GetRFLClassSchema(true), "VCard");

					// configure Vcardfields
					{
						MemberSchema.VCardFields.Tags["gemini::reftype"] = "multi";
						MemberSchema.VCardFields.Tags["gemini::reversereftype"] = "single";
					}


					_schema.Complete = true;
				}
				#endregion
			}
		}

		public class MemberSchema : TrailerAttaText.MemberSchema
		{
			#region Member Variables
			public static SellenorRFLSchemaElement VCardFields { get; internal set; }
			#endregion
		}
		#endregion

		#region Default Constructor
		/// <summary>
		/// Declares no fields of its own; the base constructor sets the inherited ones.
		/// </summary>
		public TrailerAttaVCard()
		{

			
		}
		#endregion

		#region Copy Constructor
		public TrailerAttaVCard(TrailerAttaVCard other) : base(other)
		{
		}
		#endregion

		#region Properties
		public SellenorDBCollection<VCardField> VCardFields
		{
			// Each read calls Contexts.GetInstances with this ObjectID; the object itself stores
			// no list.
			get { return Contexts.GetInstances<VCardField>(DBContext, VCardField.MemberSchema.VCard, ObjectID); }
			// Set mode: the given collection becomes the full set of fields linked to this
			// ObjectID.
			set { Contexts.MaintainInstances<VCardField>(DBContext, value, VCardField.GetRFLClassSchema(true), VCardField.MemberSchema.VCard, ObjectID, Contexts.MaintenanceMode.Set); }
		}
		public void VCardFieldsAdd(SellenorDBCollection<VCardField> others)
		{
			// Add mode links the given fields and leaves the existing ones in place.
			Contexts.MaintainInstances<VCardField>(DBContext, others, VCardField.GetRFLClassSchema(true), VCardField.MemberSchema.VCard, ObjectID, Contexts.MaintenanceMode.Add);
		}
		public void VCardFieldsRemove(SellenorDBCollection<VCardField> others)
		{
			// Makes the same call as VCardFieldsAdd, but in Remove mode, for the given fields.
			Contexts.MaintainInstances<VCardField>(DBContext, others, VCardField.GetRFLClassSchema(true), VCardField.MemberSchema.VCard, ObjectID, Contexts.MaintenanceMode.Remove);
		}

		public static SellenorRFLSchema ClassSchema
		{
			get { return GetRFLClassSchema(false); }
		}
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}
		public override SellenorRFLSchema Schema
		{
			get { return _schema; }
		}
		
		/// <summary>
		/// The cast holds because CloneRFL is overridden below to return this class's copy
		/// constructor result.
		/// </summary>
		public new TrailerAttaVCard Clone()
		{
			return (TrailerAttaVCard)CloneRFL();
		}
		public override SellenorReflection CloneRFL()
		{
			return new TrailerAttaVCard(this);
		}
		static private SellenorReflection CreateRFL()
		{
			return new TrailerAttaVCard();
		}
		#endregion

	}
}

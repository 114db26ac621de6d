using MelvoRa.Gemini;

namespace ObjAccess {
/// <summary>
/// Berechtigung zum Hinzufügen und Löschen von Fingerabdruck-Kategorien
/// </summary>

	public class AR_FingerPrintCategory: AccessRightManageable
	{
		private static SellenorRFLSchema _schema;
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				// The schema object is created on the first call even when ignoreInitialization is
				// true, so other schemas can refer to it early.
				_schema = SellenorRFLSchema.Create(CreateRFL, "arfprc","AR_FingerPrintCategory","urn:schemas:group-ag:content-classes:ar_fingerprintcategory","AR_FingerPrintCategory", typeof(AR_FingerPrintCategory).Namespace);
			}
			// The setup runs once. Complete is set last, so repeated calls skip this block.
			if (!ignoreInitialization && !_schema.Complete)
			{
				// Unlike its neighbours, this class derives from AccessRightManageable, so that is
				// the schema it builds first and links as its parent.
				_schema.Parent = AccessRightManageable.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "arfprc";
				_schema.Complete = true;
			}
		}


/// <summary>
/// Constructor for a new object
/// </summary>
		public AR_FingerPrintCategory()
		{
		}

/// <summary>
/// Constructor to copy from another object
/// </summary>
		public AR_FingerPrintCategory(AR_FingerPrintCategory other):base(other)
		{
		}

		public static SellenorRFLSchema ClassSchema
		{ 
			get{
				return GetRFLClassSchema(false);
			} 
		}

		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{ 
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// This returns the static field as it is; it is null until a static schema accessor has
		/// run.
		/// </summary>
		public override SellenorRFLSchema Schema
		{ 
			get{
				return _schema;
			} 
		}

		/// <summary>
		/// The cast holds only while CloneRFL builds this exact type.
		/// </summary>
		public new AR_FingerPrintCategory Clone()
		{
			return (AR_FingerPrintCategory)this.CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new AR_FingerPrintCategory(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new AR_FingerPrintCategory();
		}

		///<summary>
		/// The class containing the schema for the members
		///</summary>
		public new class MemberSchema: AccessRightManageable.MemberSchema
		{
		}
	}
}

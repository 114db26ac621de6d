using MelvoRa.Gemini;

namespace ObjAccess {
/// <summary>
/// Entschlüsselungs-/Verschlüsselungs-Berechtigung: Erlaubte Virenprüfung beim Entschlüsseln und Verschlüsseln.
/// </summary>

	public class AR_EPAntivirus: AccessRightRemovable
	{
		private static SellenorRFLSchema _schema;
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				// The schema object is created on the first call even when ignoreInitialization is
				// true, so other schemas can refer to it before it is completed.
				_schema = SellenorRFLSchema.Create(CreateRFL, "arepav","AR_EPAntivirus","urn:schemas:group-ag:content-classes:ar_epantivirus","AR_EPAntivirus", typeof(AR_EPAntivirus).Namespace);
			}
			// The setup runs once. Complete is set last, so repeated calls skip this block.
			if (!ignoreInitialization && !_schema.Complete)
			{
				// This first makes sure the base schema is fully built, then links it as the
				// parent.
				_schema.Parent = AccessRightRemovable.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "arepav";
				_schema.Complete = true;
			}
		}


/// <summary>
/// Constructor for a new object
/// </summary>
		public AR_EPAntivirus()
		{
		}

/// <summary>
/// Constructor to copy from another object
/// </summary>
		public AR_EPAntivirus(AR_EPAntivirus other):base(other)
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
		public new AR_EPAntivirus Clone()
		{
			return (AR_EPAntivirus)this.CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new AR_EPAntivirus(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new AR_EPAntivirus();
		}

		///<summary>
		/// The class containing the schema for the members
		///</summary>
		public new class MemberSchema: AccessRightRemovable.MemberSchema
		{
		}
	}
}

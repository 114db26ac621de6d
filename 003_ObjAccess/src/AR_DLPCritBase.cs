using MelvoRa.Gemini;

namespace ObjAccess {
/// <summary>
/// Das Recht zum Bearbeiten von DLP-Regeln (Data-Leak-Protection-Modul) (Einträge in Registerkarte "Regeln" der Dokumentklasse AR_DLPCritBase, in diesem Registerkartensymbol unter "Regel-Konfiguration")
/// </summary>

	public class AR_DLPCritBase: AccessRightRemovable
	{
		private static SellenorRFLSchema _schema;
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				// The schema object is created on the first call even when ignoreInitialization is
				// true, so other schemas can refer to it before it is completed.
				_schema = SellenorRFLSchema.Create(CreateRFL, "ardlpcb","AR_DLPCritBase","urn:schemas:group-ag:content-classes:ar_dlpcritbase","AR_DLPCritBase", typeof(AR_DLPCritBase).Namespace);
			}
			// The parent link and the class key are set only once. Complete is set last, so
			// repeated calls skip this block.
			if (!ignoreInitialization && !_schema.Complete)
			{
				// This first makes sure the base schema is fully built, then links it as the
				// parent.
				_schema.Parent = AccessRightRemovable.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "ardlpcb";
				_schema.Complete = true;
			}
		}


/// <summary>
/// Constructor for a new object
/// </summary>
		public AR_DLPCritBase()
		{
		}

/// <summary>
/// Constructor to copy from another object
/// </summary>
		public AR_DLPCritBase(AR_DLPCritBase other):base(other)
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
		public new AR_DLPCritBase Clone()
		{
			return (AR_DLPCritBase)this.CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new AR_DLPCritBase(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new AR_DLPCritBase();
		}

		///<summary>
		/// The class containing the schema for the members
		///</summary>
		public new class MemberSchema: AccessRightRemovable.MemberSchema
		{
		}
	}
}

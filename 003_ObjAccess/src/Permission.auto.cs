namespace ObjAccess {
	using System;
	using MelvoRa.Gemini;



	/// <summary>
	/// Perm_TrailerAttaCategory
	/// </summary>
	public class Perm_TrailerAttaCategory : PermissionManageable
	{
		private static SellenorRFLSchema _schema;



		private static void InitSchema(bool ignoreInitialization)
		{
			// Only the first call creates the schema; later calls reuse the same static instance.
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, "prmcfgtratct", "Perm_TrailerAttaCategory", "urn:schemas:group-ag:content-classes:perm_trailerattacategory", "Perm_TrailerAttaCategory"
									, typeof(Perm_TrailerAttaCategory).Namespace);
			}

			// Completion runs once: it sets the parent and classkey tag, then Complete stops it
			// from repeating.
			if (!ignoreInitialization && !_schema.Complete)
			{
				// Passing false makes the base schema complete itself before it is linked as
				// parent.
				_schema.Parent = PermissionManageable.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "prmcfgtratct";
				_schema.Complete = true;
			}
		}

			
		/// <summary>
		/// Ctor (mandatory for persistence)
		/// </summary>
		public Perm_TrailerAttaCategory()
		{}

		/// <summary>
		/// Copy ctor
		/// </summary>
		public Perm_TrailerAttaCategory(Perm_TrailerAttaCategory other) : base(other)
		{}


		/// <summary>
		/// Member ClassSchema
		/// </summary>
		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		/// <summary>
		/// Member GetRFLClassSchema
		/// </summary>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}			    

		#region " RFL - Reflection "

		/// <summary>
		/// Interface member Schema
		/// </summary>
		public override SellenorRFLSchema Schema 
		{ 
			// Null until ClassSchema or GetRFLClassSchema has run.
			get { return _schema; } 
		}
		/// <summary>
		/// Member Clone
		/// </summary>
		public new Perm_TrailerAttaCategory Clone()
		{
			// The cast holds because CloneRFL below always returns this exact type.
			return (Perm_TrailerAttaCategory)CloneRFL();
		}

		/// <summary>
		/// Interface member CloneRFL
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			return new Perm_TrailerAttaCategory(this);
		}

		/// <summary>
		/// Member CreateRFL
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			// Factory handed to the schema so it can build empty instances.
			return new Perm_TrailerAttaCategory();
		}

		#endregion

		#region " RFL - Member Schema "

		/// <summary>
		/// Class MemberSchema
		/// </summary>
		public class MemberSchema : PermissionManageable.MemberSchema
		{
			#region " Construction Schema "

			/// <summary>
			/// Ctor
			/// </summary>
			public MemberSchema()
			{
			}
			#endregion
		}
		#endregion
	}


	/// <summary>
	/// Perm_TrailerBasic
	/// </summary>
	public class Perm_TrailerBasic : PermissionEditable
	{
		private static SellenorRFLSchema _schema;



		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				// The classkey passed here must match the classkey tag set below.
				_schema = SellenorRFLSchema.Create(CreateRFL, "prmtrbasic", "Perm_TrailerBasic", "urn:schemas:group-ag:content-classes:perm_trailerbasic", "Perm_TrailerBasic"
									, typeof(Perm_TrailerBasic).Namespace);
			}

			if (!ignoreInitialization && !_schema.Complete)
			{
				// Parent is PermissionEditable, not PermissionManageable as for the category
				// classes, so this schema inherits that parent's elements.
				_schema.Parent = PermissionEditable.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "prmtrbasic";
				_schema.Complete = true;
			}
		}

			
		/// <summary>
		/// Ctor (mandatory for persistence)
		/// </summary>
		public Perm_TrailerBasic()
		{}

		/// <summary>
		/// Copy ctor
		/// </summary>
		public Perm_TrailerBasic(Perm_TrailerBasic other) : base(other)
		{}


		/// <summary>
		/// Member ClassSchema
		/// </summary>
		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		/// <summary>
		/// Member GetRFLClassSchema
		/// </summary>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}			    

		#region " RFL - Reflection "

		/// <summary>
		/// Interface member Schema
		/// </summary>
		public override SellenorRFLSchema Schema 
		{ 
			// Null until the static schema has been initialized.
			get { return _schema; } 
		}
		/// <summary>
		/// Member Clone
		/// </summary>
		public new Perm_TrailerBasic Clone()
		{
			return (Perm_TrailerBasic)CloneRFL();
		}

		/// <summary>
		/// Interface member CloneRFL
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			return new Perm_TrailerBasic(this);
		}

		/// <summary>
		/// Member CreateRFL
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new Perm_TrailerBasic();
		}

		#endregion

		#region " RFL - Member Schema "

		/// <summary>
		/// Class MemberSchema
		/// </summary>
		public class MemberSchema : PermissionEditable.MemberSchema
		{
			#region " Construction Schema "

			/// <summary>
			/// Ctor
			/// </summary>
			public MemberSchema()
			{
			}
			#endregion
		}
		#endregion
	}


	/// <summary>
	/// Perm_TrailerDataSource
	/// </summary>
	public class Perm_TrailerDataSource : PermissionConfiguration
	{
		#region " Member Variablees "

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private System.Int64 m_enuContentEdit;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private System.Int64 m_enuContentSeeForOthers;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private System.Int64 m_enuContentView;
		#endregion

		private static SellenorRFLSchema _schema;



		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				// Three elements are registered for this class; all of them are stored in the
				// shared "Permissions" sql field and typed as Access values.
				_schema = SellenorRFLSchema.Create(CreateRFL, "prmcfgtrds", "Perm_TrailerDataSource", "urn:schemas:group-ag:content-classes:perm_trailerdatasource", "Perm_TrailerDataSource"
									, typeof(Perm_TrailerDataSource).Namespace);
			}

			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = PermissionConfiguration.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "prmcfgtrds";
				// Each AddSchemaElement result is kept in a static MemberSchema handle, which the
				// property setters pass to SetChanged; a setter called before completion passes a
				// null handle.
				MemberSchema.ContentEdit = _schema.AddSchemaElement(typeof(System.Int64), "ContentEdit", (System.Int64)0);
				MemberSchema.ContentEdit.Tags["sqlfield"] = "Permissions";
				MemberSchema.ContentEdit.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.ContentSeeForOthers = _schema.AddSchemaElement(typeof(System.Int64), "ContentSeeForOthers", (System.Int64)0);
				MemberSchema.ContentSeeForOthers.Tags["sqlfield"] = "Permissions";
				MemberSchema.ContentSeeForOthers.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.ContentView = _schema.AddSchemaElement(typeof(System.Int64), "ContentView", (System.Int64)0);
				MemberSchema.ContentView.Tags["sqlfield"] = "Permissions";
				MemberSchema.ContentView.Tags["gemini::enumtypename"] = "Access";
				// Complete is set only after all three elements are added, so a partly built
				// schema is never marked complete.
				_schema.Complete = true;
			}
		}
		/// <summary>
		/// Class property ContentEdit
		/// </summary>
		public System.Int64 ContentEdit
		{
			get { return m_enuContentEdit; }
			// SetChanged is given the old value before the field is overwritten.
			set { SetChanged(MemberSchema.ContentEdit, m_enuContentEdit, value); m_enuContentEdit = value; }
		}
		/// <summary>
		/// Class property ContentSeeForOthers
		/// </summary>
		public System.Int64 ContentSeeForOthers
		{
			get { return m_enuContentSeeForOthers; }
			set { SetChanged(MemberSchema.ContentSeeForOthers, m_enuContentSeeForOthers, value); m_enuContentSeeForOthers = value; }
		}
		/// <summary>
		/// Class property ContentView
		/// </summary>
		public System.Int64 ContentView
		{
			get { return m_enuContentView; }
			set { SetChanged(MemberSchema.ContentView, m_enuContentView, value); m_enuContentView = value; }
		}
			
		/// <summary>
		/// Ctor (mandatory for persistence)
		/// </summary>
		public Perm_TrailerDataSource()
		{
			// These zeros match the defaults registered in InitSchema.
			m_enuContentEdit = (System.Int64)0;
			m_enuContentSeeForOthers = (System.Int64)0;
			m_enuContentView = (System.Int64)0;
		}

		/// <summary>
		/// Copy ctor
		/// </summary>
		public Perm_TrailerDataSource(Perm_TrailerDataSource other) : base(other)
		{
			// All three fields must be copied here; a field left out would reset to 0 in every
			// clone.
			m_enuContentEdit = other.m_enuContentEdit;
			m_enuContentSeeForOthers = other.m_enuContentSeeForOthers;
			m_enuContentView = other.m_enuContentView;
		}


		/// <summary>
		/// Member ClassSchema
		/// </summary>
		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		/// <summary>
		/// Member GetRFLClassSchema
		/// </summary>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}			    

		#region " RFL - Reflection "

		/// <summary>
		/// Interface member Schema
		/// </summary>
		public override SellenorRFLSchema Schema 
		{ 
			// Null until the static schema has been initialized.
			get { return _schema; } 
		}
		/// <summary>
		/// Member Clone
		/// </summary>
		public new Perm_TrailerDataSource Clone()
		{
			return (Perm_TrailerDataSource)CloneRFL();
		}

		/// <summary>
		/// Interface member CloneRFL
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			return new Perm_TrailerDataSource(this);
		}

		/// <summary>
		/// Member CreateRFL
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new Perm_TrailerDataSource();
		}

		#endregion

		#region " RFL - Member Schema "

		/// <summary>
		/// Class MemberSchema
		/// </summary>
		public class MemberSchema : PermissionConfiguration.MemberSchema
		{
			#region " Member Variablees "

			/// <summary>
			/// Member Schema ContentEdit
			/// </summary>
			static public SellenorRFLSchemaElement ContentEdit{get; internal set;} 
			/// <summary>
			/// Member Schema ContentSeeForOthers
			/// </summary>
			static public SellenorRFLSchemaElement ContentSeeForOthers{get; internal set;} 
			/// <summary>
			/// Member Schema ContentView
			/// </summary>
			static public SellenorRFLSchemaElement ContentView{get; internal set;} 
			#endregion

			#region " Construction Schema "

			/// <summary>
			/// Ctor
			/// </summary>
			public MemberSchema()
			{
			}
			#endregion
		}
		#endregion
	}


	/// <summary>
	/// Perm_TrailerDocument
	/// </summary>
	public class Perm_TrailerDocument : PermissionConfiguration
	{
		private static SellenorRFLSchema _schema;



		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				// No members are added; the schema adds only a parent and classkey to
				// PermissionConfiguration.
				_schema = SellenorRFLSchema.Create(CreateRFL, "prmcfgtrdoc", "Perm_TrailerDocument", "urn:schemas:group-ag:content-classes:perm_trailerdocument", "Perm_TrailerDocument"
									, typeof(Perm_TrailerDocument).Namespace);
			}

			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = PermissionConfiguration.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "prmcfgtrdoc";
				_schema.Complete = true;
			}
		}

			
		/// <summary>
		/// Ctor (mandatory for persistence)
		/// </summary>
		public Perm_TrailerDocument()
		{}

		/// <summary>
		/// Copy ctor
		/// </summary>
		public Perm_TrailerDocument(Perm_TrailerDocument other) : base(other)
		{}


		/// <summary>
		/// Member ClassSchema
		/// </summary>
		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		/// <summary>
		/// Member GetRFLClassSchema
		/// </summary>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}			    

		#region " RFL - Reflection "

		/// <summary>
		/// Interface member Schema
		/// </summary>
		public override SellenorRFLSchema Schema 
		{ 
			get { return _schema; } 
		}
		/// <summary>
		/// Member Clone
		/// </summary>
		public new Perm_TrailerDocument Clone()
		{
			return (Perm_TrailerDocument)CloneRFL();
		}

		/// <summary>
		/// Interface member CloneRFL
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			return new Perm_TrailerDocument(this);
		}

		/// <summary>
		/// Member CreateRFL
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new Perm_TrailerDocument();
		}

		#endregion

		#region " RFL - Member Schema "

		/// <summary>
		/// Class MemberSchema
		/// </summary>
		public class MemberSchema : PermissionConfiguration.MemberSchema
		{
			#region " Construction Schema "

			/// <summary>
			/// Ctor
			/// </summary>
			public MemberSchema()
			{
			}
			#endregion
		}
		#endregion
	}


	/// <summary>
	/// Perm_TrailerDocumentCategory
	/// </summary>
	[Obsolete("hase never been used, except to initialize default permissions", false)]
	public class Perm_TrailerDocumentCategory : PermissionManageable
	{
		private static SellenorRFLSchema _schema;



		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				// This class is marked Obsolete without being an error, so uses still compile; the
				// schema carries the same text as a deprecated tag, so code working from the
				// schema can see it too.
				_schema = SellenorRFLSchema.Create(CreateRFL, "prmcfgtrdocct", "Perm_TrailerDocumentCategory", "urn:schemas:group-ag:content-classes:perm_trailerdocumentcategory", "Perm_TrailerDocumentCategory"
									, typeof(Perm_TrailerDocumentCategory).Namespace);
			}

			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = PermissionManageable.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "prmcfgtrdocct";
				// The deprecated tag text must stay the same as the Obsolete message on the class.
				_schema.Tags["deprecated"] = "hase never been used, except to initialize default permissions";
				_schema.Complete = true;
			}
		}

			
		/// <summary>
		/// Ctor (mandatory for persistence)
		/// </summary>
		public Perm_TrailerDocumentCategory()
		{}

		/// <summary>
		/// Copy ctor
		/// </summary>
		public Perm_TrailerDocumentCategory(Perm_TrailerDocumentCategory other) : base(other)
		{}


		/// <summary>
		/// Member ClassSchema
		/// </summary>
		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		/// <summary>
		/// Member GetRFLClassSchema
		/// </summary>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}			    

		#region " RFL - Reflection "

		/// <summary>
		/// Interface member Schema
		/// </summary>
		public override SellenorRFLSchema Schema 
		{ 
			get { return _schema; } 
		}
		/// <summary>
		/// Member Clone
		/// </summary>
		public new Perm_TrailerDocumentCategory Clone()
		{
			return (Perm_TrailerDocumentCategory)CloneRFL();
		}

		/// <summary>
		/// Interface member CloneRFL
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			return new Perm_TrailerDocumentCategory(this);
		}

		/// <summary>
		/// Member CreateRFL
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new Perm_TrailerDocumentCategory();
		}

		#endregion

		#region " RFL - Member Schema "

		/// <summary>
		/// Class MemberSchema
		/// </summary>
		public class MemberSchema : PermissionManageable.MemberSchema
		{
			#region " Construction Schema "

			/// <summary>
			/// Ctor
			/// </summary>
			public MemberSchema()
			{
			}
			#endregion
		}
		#endregion
	}


	/// <summary>
	/// Perm_TrailerImage
	/// </summary>
	public class Perm_TrailerImage : PermissionConfiguration
	{
		private static SellenorRFLSchema _schema;



		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				// Created once per process; the completion block sets the parent and classkey.
				_schema = SellenorRFLSchema.Create(CreateRFL, "prmcfgtrim", "Perm_TrailerImage", "urn:schemas:group-ag:content-classes:perm_trailerimage", "Perm_TrailerImage"
									, typeof(Perm_TrailerImage).Namespace);
			}

			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = PermissionConfiguration.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "prmcfgtrim";
				_schema.Complete = true;
			}
		}

			
		/// <summary>
		/// Ctor (mandatory for persistence)
		/// </summary>
		public Perm_TrailerImage()
		{}

		/// <summary>
		/// Copy ctor
		/// </summary>
		public Perm_TrailerImage(Perm_TrailerImage other) : base(other)
		{}


		/// <summary>
		/// Member ClassSchema
		/// </summary>
		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		/// <summary>
		/// Member GetRFLClassSchema
		/// </summary>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}			    

		#region " RFL - Reflection "

		/// <summary>
		/// Interface member Schema
		/// </summary>
		public override SellenorRFLSchema Schema 
		{ 
			get { return _schema; } 
		}
		/// <summary>
		/// Member Clone
		/// </summary>
		public new Perm_TrailerImage Clone()
		{
			return (Perm_TrailerImage)CloneRFL();
		}

		/// <summary>
		/// Interface member CloneRFL
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			return new Perm_TrailerImage(this);
		}

		/// <summary>
		/// Member CreateRFL
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new Perm_TrailerImage();
		}

		#endregion

		#region " RFL - Member Schema "

		/// <summary>
		/// Class MemberSchema
		/// </summary>
		public class MemberSchema : PermissionConfiguration.MemberSchema
		{
			#region " Construction Schema "

			/// <summary>
			/// Ctor
			/// </summary>
			public MemberSchema()
			{
			}
			#endregion
		}
		#endregion
	}


	/// <summary>
	/// Perm_TrailerImageCategory
	/// </summary>
	public class Perm_TrailerImageCategory : PermissionManageable
	{
		private static SellenorRFLSchema _schema;



		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				// The classkey string appears twice in this method and both must stay identical.
				_schema = SellenorRFLSchema.Create(CreateRFL, "prmcfgtrimct", "Perm_TrailerImageCategory", "urn:schemas:group-ag:content-classes:perm_trailerimagecategory", "Perm_TrailerImageCategory"
									, typeof(Perm_TrailerImageCategory).Namespace);
			}

			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = PermissionManageable.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "prmcfgtrimct";
				_schema.Complete = true;
			}
		}

			
		/// <summary>
		/// Ctor (mandatory for persistence)
		/// </summary>
		public Perm_TrailerImageCategory()
		{}

		/// <summary>
		/// Copy ctor
		/// </summary>
		public Perm_TrailerImageCategory(Perm_TrailerImageCategory other) : base(other)
		{}


		/// <summary>
		/// Member ClassSchema
		/// </summary>
		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		/// <summary>
		/// Member GetRFLClassSchema
		/// </summary>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}			    

		#region " RFL - Reflection "

		/// <summary>
		/// Interface member Schema
		/// </summary>
		public override SellenorRFLSchema Schema 
		{ 
			get { return _schema; } 
		}
		/// <summary>
		/// Member Clone
		/// </summary>
		public new Perm_TrailerImageCategory Clone()
		{
			return (Perm_TrailerImageCategory)CloneRFL();
		}

		/// <summary>
		/// Interface member CloneRFL
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			return new Perm_TrailerImageCategory(this);
		}

		/// <summary>
		/// Member CreateRFL
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new Perm_TrailerImageCategory();
		}

		#endregion

		#region " RFL - Member Schema "

		/// <summary>
		/// Class MemberSchema
		/// </summary>
		public class MemberSchema : PermissionManageable.MemberSchema
		{
			#region " Construction Schema "

			/// <summary>
			/// Ctor
			/// </summary>
			public MemberSchema()
			{
			}
			#endregion
		}
		#endregion
	}


	/// <summary>
	/// Perm_TrailerPolicy
	/// </summary>
	public class Perm_TrailerPolicy : PermissionEditable
	{
		private static SellenorRFLSchema _schema;



		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				// Created once per process; the completion block sets the parent and classkey.
				_schema = SellenorRFLSchema.Create(CreateRFL, "prmtrpol", "Perm_TrailerPolicy", "urn:schemas:group-ag:content-classes:perm_trailerpolicy", "Perm_TrailerPolicy"
									, typeof(Perm_TrailerPolicy).Namespace);
			}

			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = PermissionEditable.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "prmtrpol";
				_schema.Complete = true;
			}
		}

			
		/// <summary>
		/// Ctor (mandatory for persistence)
		/// </summary>
		public Perm_TrailerPolicy()
		{}

		/// <summary>
		/// Copy ctor
		/// </summary>
		public Perm_TrailerPolicy(Perm_TrailerPolicy other) : base(other)
		{}


		/// <summary>
		/// Member ClassSchema
		/// </summary>
		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		/// <summary>
		/// Member GetRFLClassSchema
		/// </summary>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}			    

		#region " RFL - Reflection "

		/// <summary>
		/// Interface member Schema
		/// </summary>
		public override SellenorRFLSchema Schema 
		{ 
			get { return _schema; } 
		}
		/// <summary>
		/// Member Clone
		/// </summary>
		public new Perm_TrailerPolicy Clone()
		{
			return (Perm_TrailerPolicy)CloneRFL();
		}

		/// <summary>
		/// Interface member CloneRFL
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			return new Perm_TrailerPolicy(this);
		}

		/// <summary>
		/// Member CreateRFL
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new Perm_TrailerPolicy();
		}

		#endregion

		#region " RFL - Member Schema "

		/// <summary>
		/// Class MemberSchema
		/// </summary>
		public class MemberSchema : PermissionEditable.MemberSchema
		{
			#region " Construction Schema "

			/// <summary>
			/// Ctor
			/// </summary>
			public MemberSchema()
			{
			}
			#endregion
		}
		#endregion
	}


	/// <summary>
	/// Perm_TrailerPositionPattern
	/// </summary>
	public class Perm_TrailerPositionPattern : PermissionConfiguration
	{
		private static SellenorRFLSchema _schema;



		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				// Created once per process; the completion block sets the parent and classkey.
				_schema = SellenorRFLSchema.Create(CreateRFL, "prmtrpospat", "Perm_TrailerPositionPattern", "urn:schemas:group-ag:content-classes:perm_trailerpositionpattern", "Perm_TrailerPositionPattern"
									, typeof(Perm_TrailerPositionPattern).Namespace);
			}

			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = PermissionConfiguration.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "prmtrpospat";
				_schema.Complete = true;
			}
		}

			
		/// <summary>
		/// Ctor (mandatory for persistence)
		/// </summary>
		public Perm_TrailerPositionPattern()
		{}

		/// <summary>
		/// Copy ctor
		/// </summary>
		public Perm_TrailerPositionPattern(Perm_TrailerPositionPattern other) : base(other)
		{}


		/// <summary>
		/// Member ClassSchema
		/// </summary>
		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		/// <summary>
		/// Member GetRFLClassSchema
		/// </summary>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}			    

		#region " RFL - Reflection "

		/// <summary>
		/// Interface member Schema
		/// </summary>
		public override SellenorRFLSchema Schema 
		{ 
			get { return _schema; } 
		}
		/// <summary>
		/// Member Clone
		/// </summary>
		public new Perm_TrailerPositionPattern Clone()
		{
			return (Perm_TrailerPositionPattern)CloneRFL();
		}

		/// <summary>
		/// Interface member CloneRFL
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			return new Perm_TrailerPositionPattern(this);
		}

		/// <summary>
		/// Member CreateRFL
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new Perm_TrailerPositionPattern();
		}

		#endregion

		#region " RFL - Member Schema "

		/// <summary>
		/// Class MemberSchema
		/// </summary>
		public class MemberSchema : PermissionConfiguration.MemberSchema
		{
			#region " Construction Schema "

			/// <summary>
			/// Ctor
			/// </summary>
			public MemberSchema()
			{
			}
			#endregion
		}
		#endregion
	}


	/// <summary>
	/// Perm_TrailerPreview
	/// </summary>
	public class Perm_TrailerPreview : PermissionViewable
	{
		#region " Member Variablees "

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private System.Int64 m_enuSeeForOthers;
		#endregion

		private static SellenorRFLSchema _schema;



		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				// Schema creation and completion are split: the first block only builds the empty
				// schema, the second wires parent, tags and members. With ignoreInitialization
				// true a caller gets the bare schema without completing it, so a later call with
				// false still finishes it.
				_schema = SellenorRFLSchema.Create(CreateRFL, "prmremtrprv", "Perm_TrailerPreview", "urn:schemas:group-ag:content-classes:perm_trailerpreview", "Perm_TrailerPreview"
									, typeof(Perm_TrailerPreview).Namespace);
			}

			// Complete is set last, so the member elements are registered exactly once per
			// process; a second pass would call AddSchemaElement again and overwrite the static
			// MemberSchema handles.
			if (!ignoreInitialization && !_schema.Complete)
			{
				// The parent schema is completed first (false is passed), so the inherited
				// elements exist before this class adds its own.
				_schema.Parent = PermissionViewable.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "prmremtrprv";
				// The default of 0 given here matches the value the parameterless constructor
				// assigns, so a new object and a fresh schema agree on the starting access level.
				MemberSchema.SeeForOthers = _schema.AddSchemaElement(typeof(System.Int64), "SeeForOthers", (System.Int64)0);
				// The sqlfield tag is the same "Permissions" column as the inherited fields, so
				// the access levels of one object share a single stored field.
				MemberSchema.SeeForOthers.Tags["sqlfield"] = "Permissions";
				// The enumtypename tag marks the Int64 as a value of the Access enumeration even
				// though the property is typed as a plain Int64.
				MemberSchema.SeeForOthers.Tags["gemini::enumtypename"] = "Access";
				_schema.Complete = true;
			}
		}
		/// <summary>
		/// Class property SeeForOthers
		/// </summary>
		public System.Int64 SeeForOthers
		{
			get { return m_enuSeeForOthers; }
			// SetChanged receives the old value before the field is overwritten; swapping the two
			// statements would report the new value as both old and new.
			set { SetChanged(MemberSchema.SeeForOthers, m_enuSeeForOthers, value); m_enuSeeForOthers = value; }
		}
			
		/// <summary>
		/// Ctor (mandatory for persistence)
		/// </summary>
		public Perm_TrailerPreview()
		{
			// These zeros must stay equal to the schema defaults registered in InitSchema.
			m_enuSeeForOthers = (System.Int64)0;
		}

		/// <summary>
		/// Copy ctor
		/// </summary>
		public Perm_TrailerPreview(Perm_TrailerPreview other) : base(other)
		{
			// The base copy constructor copies the inherited state; only the field declared here
			// is copied, so every new field needs a line here too or clones lose it.
			m_enuSeeForOthers = other.m_enuSeeForOthers;
		}


		/// <summary>
		/// Member ClassSchema
		/// </summary>
		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		/// <summary>
		/// Member GetRFLClassSchema
		/// </summary>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}			    

		#region " RFL - Reflection "

		/// <summary>
		/// Interface member Schema
		/// </summary>
		public override SellenorRFLSchema Schema 
		{ 
			// Returns the static schema without initializing it, so this is null until ClassSchema
			// or GetRFLClassSchema has run at least once.
			get { return _schema; } 
		}
		/// <summary>
		/// Member Clone
		/// </summary>
		public new Perm_TrailerPreview Clone()
		{
			// The cast always succeeds because CloneRFL below returns this exact type; a subclass
			// that overrides CloneRFL must keep returning a Perm_TrailerPreview.
			return (Perm_TrailerPreview)CloneRFL();
		}

		/// <summary>
		/// Interface member CloneRFL
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			// Cloning goes through the copy constructor, so a clone carries the same field values
			// as the source.
			return new Perm_TrailerPreview(this);
		}

		/// <summary>
		/// Member CreateRFL
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			// Factory handed to SellenorRFLSchema.Create so the schema can build empty instances; it
			// relies on the parameterless constructor.
			return new Perm_TrailerPreview();
		}

		#endregion

		#region " RFL - Member Schema "

		/// <summary>
		/// Class MemberSchema
		/// </summary>
		public class MemberSchema : PermissionViewable.MemberSchema
		{
			#region " Member Variablees "

			/// <summary>
			/// Member Schema SeeForOthers
			/// </summary>
			static public SellenorRFLSchemaElement SeeForOthers{get; internal set;} 
			#endregion

			#region " Construction Schema "

			/// <summary>
			/// Ctor
			/// </summary>
			public MemberSchema()
			{
			}
			#endregion
		}
		#endregion
	}


	/// <summary>
	/// Perm_UserLicensing
	/// </summary>
	public class Perm_UserLicensing : PermissionEditable
	{
		#region " Member Variablees "

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private System.Int64 m_enuMonitor;
		#endregion

		private static SellenorRFLSchema _schema;



		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				// The classkey string is repeated below in the classkey tag; both must stay
				// identical.
				_schema = SellenorRFLSchema.Create(CreateRFL, "prmuslic", "Perm_UserLicensing", "urn:schemas:group-ag:content-classes:perm_userlicensing", "Perm_UserLicensing"
									, typeof(Perm_UserLicensing).Namespace);
			}

			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = PermissionEditable.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "prmuslic";
				// Monitor is added only inside the completion block, so MemberSchema.Monitor stays
				// null until the schema has been completed with ignoreInitialization false.
				MemberSchema.Monitor = _schema.AddSchemaElement(typeof(System.Int64), "Monitor", (System.Int64)0);
				MemberSchema.Monitor.Tags["sqlfield"] = "Permissions";
				MemberSchema.Monitor.Tags["gemini::enumtypename"] = "Access";
				_schema.Complete = true;
			}
		}
		/// <summary>
		/// Class property Monitor
		/// </summary>
		public System.Int64 Monitor
		{
			get { return m_enuMonitor; }
			// The old value goes to SetChanged before the assignment, as change tracking needs the
			// previous access level.
			set { SetChanged(MemberSchema.Monitor, m_enuMonitor, value); m_enuMonitor = value; }
		}
			
		/// <summary>
		/// Ctor (mandatory for persistence)
		/// </summary>
		public Perm_UserLicensing()
		{
			// Must equal the schema default of 0 for Monitor.
			m_enuMonitor = (System.Int64)0;
		}

		/// <summary>
		/// Copy ctor
		/// </summary>
		public Perm_UserLicensing(Perm_UserLicensing other) : base(other)
		{
			// Copies the one field declared here; inherited fields are copied by the base
			// constructor.
			m_enuMonitor = other.m_enuMonitor;
		}


		/// <summary>
		/// Member ClassSchema
		/// </summary>
		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		/// <summary>
		/// Member GetRFLClassSchema
		/// </summary>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}			    

		#region " RFL - Reflection "

		/// <summary>
		/// Interface member Schema
		/// </summary>
		public override SellenorRFLSchema Schema 
		{ 
			// Null until the static schema has been initialized at least once.
			get { return _schema; } 
		}
		/// <summary>
		/// Member Clone
		/// </summary>
		public new Perm_UserLicensing Clone()
		{
			return (Perm_UserLicensing)CloneRFL();
		}

		/// <summary>
		/// Interface member CloneRFL
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			return new Perm_UserLicensing(this);
		}

		/// <summary>
		/// Member CreateRFL
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new Perm_UserLicensing();
		}

		#endregion

		#region " RFL - Member Schema "

		/// <summary>
		/// Class MemberSchema
		/// </summary>
		public class MemberSchema : PermissionEditable.MemberSchema
		{
			#region " Member Variablees "

			/// <summary>
			/// Member Schema Monitor
			/// </summary>
			static public SellenorRFLSchemaElement Monitor{get; internal set;} 
			#endregion

			#region " Construction Schema "

			/// <summary>
			/// Ctor
			/// </summary>
			public MemberSchema()
			{
			}
			#endregion
		}
		#endregion
	}


	/// <summary>
	/// Perm_UserLists
	/// </summary>
	public class Perm_UserLists : PermissionEditable
	{
		#region " Member Variablees "

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private System.Int64 m_enuSeeForOthers;
		#endregion

		private static SellenorRFLSchema _schema;



		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				// Same two-step initialization as the other permission classes: create once, then
				// complete once.
				_schema = SellenorRFLSchema.Create(CreateRFL, "prmremusl", "Perm_UserLists", "urn:schemas:group-ag:content-classes:perm_userlists", "Perm_UserLists"
									, typeof(Perm_UserLists).Namespace);
			}

			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = PermissionEditable.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "prmremusl";
				// SeeForOthers is declared again in this class because Perm_UserLists derives from
				// PermissionEditable, not PermissionViewable, so it does not share
				// Perm_TrailerPreview's element.
				MemberSchema.SeeForOthers = _schema.AddSchemaElement(typeof(System.Int64), "SeeForOthers", (System.Int64)0);
				MemberSchema.SeeForOthers.Tags["sqlfield"] = "Permissions";
				MemberSchema.SeeForOthers.Tags["gemini::enumtypename"] = "Access";
				_schema.Complete = true;
			}
		}
		/// <summary>
		/// Class property SeeForOthers
		/// </summary>
		public System.Int64 SeeForOthers
		{
			get { return m_enuSeeForOthers; }
			// The previous value is recorded before the assignment.
			set { SetChanged(MemberSchema.SeeForOthers, m_enuSeeForOthers, value); m_enuSeeForOthers = value; }
		}
			
		/// <summary>
		/// Ctor (mandatory for persistence)
		/// </summary>
		public Perm_UserLists()
		{
			// Kept equal to the schema default of 0.
			m_enuSeeForOthers = (System.Int64)0;
		}

		/// <summary>
		/// Copy ctor
		/// </summary>
		public Perm_UserLists(Perm_UserLists other) : base(other)
		{
			// Only this class's field is copied here; the base constructor handles inherited ones.
			m_enuSeeForOthers = other.m_enuSeeForOthers;
		}


		/// <summary>
		/// Member ClassSchema
		/// </summary>
		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		/// <summary>
		/// Member GetRFLClassSchema
		/// </summary>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}			    

		#region " RFL - Reflection "

		/// <summary>
		/// Interface member Schema
		/// </summary>
		public override SellenorRFLSchema Schema 
		{ 
			// Null until the static schema has been initialized at least once.
			get { return _schema; } 
		}
		/// <summary>
		/// Member Clone
		/// </summary>
		public new Perm_UserLists Clone()
		{
			// The cast is valid because CloneRFL returns a Perm_UserLists.
			return (Perm_UserLists)CloneRFL();
		}

		/// <summary>
		/// Interface member CloneRFL
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			return new Perm_UserLists(this);
		}

		/// <summary>
		/// Member CreateRFL
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new Perm_UserLists();
		}

		#endregion

		#region " RFL - Member Schema "

		/// <summary>
		/// Class MemberSchema
		/// </summary>
		public class MemberSchema : PermissionEditable.MemberSchema
		{
			#region " Member Variablees "

			/// <summary>
			/// Member Schema SeeForOthers
			/// </summary>
			static public SellenorRFLSchemaElement SeeForOthers{get; internal set;} 
			#endregion

			#region " Construction Schema "

			/// <summary>
			/// Ctor
			/// </summary>
			public MemberSchema()
			{
			}
			#endregion
		}
		#endregion
	}

}

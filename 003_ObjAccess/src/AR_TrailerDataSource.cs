/*
 * Keeps three Int64 access-right values for a data source and adds them to a lazily built schema
 * that chains to AccessRightRemovable's schema. InitSchema creates the schema on first use and
 * then, once, registers an element for each value and stores its handle in MemberSchema. The
 * property setters use those handles to report each change to SetChanged before storing. Copies go
 * through the copy constructor, and new instances come from CreateRFL.
 */
using System;
using System.Diagnostics;

using MelvoRa.Gemini;

namespace ObjAccess
{
	///<summary>
	/// class to describe the rights on data sources
	///</summary>
	public class @AR_TrailerDataSource : AccessRightRemovable
	{
		#region Implement members
		#region TYPE is a template: TemplateUint64_Signed_Enumerable
		/// <summary>
		/// Set to 0 by the parameterless constructor and to the source's value by the copy
		/// constructor; otherwise changed only through ContentEdit.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Int64 m_enuContentEdit;
		#endregion
		#region TYPE is a template: TemplateUint64_Signed_Enumerable
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Int64 m_enuContentSeeForOthers;
		#endregion
		#region TYPE is a template: TemplateUint64_Signed_Enumerable
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Int64 m_enuContentView;
		#endregion
		#endregion
		#region Implement shadow schema
		/// <summary>
		/// Shared by all instances; filled in by InitSchema in two stages.
		/// </summary>
		private static SellenorRFLSchema _schema;

		///<summary>
		/// class to describe the rights on data sources
		///</summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(CreateRFL, "artrds", "AR_TrailerDataSource", "urn:schemas:group-ag:content-classes:ar_trailerdatasource", "AR_TrailerDataSource", System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Namespace);
			// Passing true stops here, after creation. The schema then has no parent and no
			// elements, and MemberSchema handles stay null until a later call with false.
			if (ignoreInitialization || _schema.Complete)
				return;
			// Linking the parent before adding elements keeps the base schema in place as the
			// schema's parent.
			_schema.Parent = AccessRightRemovable.ClassSchema;
			_schema.Tags["classkey"] = "artrds";
			// Each element is an Int64 defaulting to 0, matching the constructor's starting value.
			MemberSchema.ContentEdit = _schema.AddSchemaElement(typeof(System.Int64), "ContentEdit", (System.Int64)0);
			// All three elements share the same sqlfield and enumtypename tag values.
			MemberSchema.ContentEdit.Tags["sqlfield"] = "Rights";
			MemberSchema.ContentEdit.Tags["gemini::enumtypename"] = "Access";
			MemberSchema.ContentSeeForOthers = _schema.AddSchemaElement(typeof(System.Int64), "ContentSeeForOthers", (System.Int64)0);
			MemberSchema.ContentSeeForOthers.Tags["sqlfield"] = "Rights";
			MemberSchema.ContentSeeForOthers.Tags["gemini::enumtypename"] = "Access";
			MemberSchema.ContentView = _schema.AddSchemaElement(typeof(System.Int64), "ContentView", (System.Int64)0);
			MemberSchema.ContentView.Tags["sqlfield"] = "Rights";
			MemberSchema.ContentView.Tags["gemini::enumtypename"] = "Access";
			// Without this flag, the next ClassSchema read would add all three elements again.
			_schema.Complete = true;
		}
		#endregion
		#region Implement member access
		#region CLASS is a template: Mandatory
		#region TYPE is a template: TemplateUint64_Signed_Enumerable
		public System.Int64 ContentEdit
		{
			get
			{
				return m_enuContentEdit;
			}

			set
			{
				// SetChanged gets the element handle, the old value and the new value, in that
				// order. Moving ContentEdit from 2 to 3 calls SetChanged(MemberSchema.ContentEdit,
				// 2, 3), then stores 3. If the schema was never completed, the handle passed is
				// null.
				SetChanged(MemberSchema.ContentEdit, m_enuContentEdit, value);
				m_enuContentEdit = value;
			}
		}
		#endregion
		#region TYPE is a template: TemplateUint64_Signed_Enumerable
		public System.Int64 ContentSeeForOthers
		{
			get
			{
				return m_enuContentSeeForOthers;
			}

			set
			{
				// Reported before assignment, as with ContentEdit, so the old value is still
				// available.
				SetChanged(MemberSchema.ContentSeeForOthers, m_enuContentSeeForOthers, value);
				m_enuContentSeeForOthers = value;
			}
		}
		#endregion
		#region TYPE is a template: TemplateUint64_Signed_Enumerable
		public System.Int64 ContentView
		{
			get
			{
				return m_enuContentView;
			}

			set
			{
				SetChanged(MemberSchema.ContentView, m_enuContentView, value);
				m_enuContentView = value;
			}
		}
		#endregion
		#endregion
		#endregion
		#region Implement constructors
		/// <summary>
		/// All three start at 0, the same default each schema element declares.
		/// </summary>
		public AR_TrailerDataSource()
		{
			m_enuContentEdit = (System.Int64)0;
			m_enuContentSeeForOthers = (System.Int64)0;
			m_enuContentView = (System.Int64)0;
		}

		/// <summary>
		/// Calls the base copy constructor first, then copies the three values; other must be
		/// non-null because its fields are read directly.
		/// </summary>
		public AR_TrailerDataSource(AR_TrailerDataSource other) : base(other)
		{
			m_enuContentEdit = other.m_enuContentEdit;
			m_enuContentSeeForOthers = other.m_enuContentSeeForOthers;
			m_enuContentView = other.m_enuContentView;
		}
		#pragma warning disable 0628
		public static new SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
		/// <summary>
		/// A call with true returns the object as far as it was built, and a call with false
		/// finishes it if needed.
		/// </summary>
		public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		#pragma warning restore 0628
		/// <summary>
		/// Does not initialize, so it reads null until ClassSchema or GetRFLClassSchema has run.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get
			{
				return _schema;
			}
		}
		#endregion
		#region Implement RFL support operations
		public new @AR_TrailerDataSource Clone()
		{
			return (@AR_TrailerDataSource)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new @AR_TrailerDataSource(this);
		}
		#endregion
		#region Implement class level members
		#pragma warning disable 0628
		/// <summary>
		/// Element handles are public to read, and their internal setters are assigned only in
		/// InitSchema.
		/// </summary>
		new public class MemberSchema : AccessRightRemovable.MemberSchema
		{
			public static SellenorRFLSchemaElement ContentEdit { get; internal set; }
			public static SellenorRFLSchemaElement ContentSeeForOthers { get; internal set; }
			public static SellenorRFLSchemaElement ContentView { get; internal set; }
		}
		#pragma warning restore 0628
		#endregion
		#region Implement internal and private services
		/// <summary>
		/// The schema factory: each instance it builds starts with all three values at 0.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new @AR_TrailerDataSource();
		}
		#endregion
	}
}

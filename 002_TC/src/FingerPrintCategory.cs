using MelvoRa.Gemini;

namespace TC
{
	///<summary>
	///	Collection class that groups multiple FingerPrint objects together.
	///</summary>
	public class FingerPrintCategory : FingerPrint
	{
		// init class schema
		static SellenorRFLSchema _schema;

		private static void InitSchema( bool ignoreInitialization )
		{
			if ( _schema == null ) 
			{
				_schema = SellenorRFLSchema.Create( new SellenorRFLSchema.GeminiFactory( CreateRFL ), "fprc", "FingerPrintCategory", "urn:schemas:group-ag:content-classes:fingerprintcategory", "FingerPrintCategory", typeof( FingerPrintCategory ).Namespace );
			}
			if ( !ignoreInitialization && !_schema.Complete )
			{				
				_schema.Parent = FingerPrint.GetRFLClassSchema( false );
				_schema.Tags[ "classkey" ] = "fprc";
				MemberSchema.DLPBLMeanAttaCrits = _schema.AddPureRelationElement( "DLPBLMeanAttaCrits", DLPCritBLMeanAtta.GetRFLClassSchema(true), "Category", string.Empty );
				MemberSchema.DLPBLMeanAttaCrits.Tags[ "gemini::generated" ] = "true";
				MemberSchema.DLPBLMeanAttaCrits.Tags[ "gemini::reftype" ] = "multi";
				MemberSchema.DLPBLMeanAttaCrits.Tags[ "gemini::reversereftype" ] = "single";
				
				MemberSchema.DLPBLPerDayAttaCrits = _schema.AddPureRelationElement( "DLPBLPerDayAttaCrits", DLPCritBLPerDayAtta.GetRFLClassSchema(true), "Category", string.Empty );
				MemberSchema.DLPBLPerDayAttaCrits.Tags[ "gemini::generated" ] = "true";
				MemberSchema.DLPBLPerDayAttaCrits.Tags[ "gemini::reftype" ] = "multi";
				MemberSchema.DLPBLPerDayAttaCrits.Tags[ "gemini::reversereftype" ] = "single";
				
				MemberSchema.DLPCollectConfigs = _schema.AddPureRelationElement( "DLPCollectConfigs", MNFPC_DLPCOL.GetRFLClassSchema(true), "FingerprintCategory", "DLPCollect" );
				MemberSchema.DLPCollectConfigs.Tags[ "mnreferencename" ] = "FingerprintCategory";
				MemberSchema.DLPCollectConfigs.Tags[ "gemini::reftype" ] = "multi";
				MemberSchema.DLPCollectConfigs.Tags[ "gemini::reversereftype" ] = "mn";
				
				MemberSchema.DLPLDPerDayAttaCrits = _schema.AddPureRelationElement( "DLPLDPerDayAttaCrits", DLPCritLDPerDayAtta.GetRFLClassSchema(true), "Category", string.Empty );
				MemberSchema.DLPLDPerDayAttaCrits.Tags[ "gemini::generated" ] = "true";
				MemberSchema.DLPLDPerDayAttaCrits.Tags[ "gemini::reftype" ] = "multi";
				MemberSchema.DLPLDPerDayAttaCrits.Tags[ "gemini::reversereftype" ] = "single";
				
				MemberSchema.Fingerprints = _schema.AddPureRelationElement( "Fingerprints", MNFP_FPC.GetRFLClassSchema(true), "FingerprintCategory", "Fingerprint" );
				MemberSchema.Fingerprints.Tags[ "mnreferencename" ] = "FingerprintCategory";
				MemberSchema.Fingerprints.Tags[ "gemini::reftype" ] = "multi";
				MemberSchema.Fingerprints.Tags[ "gemini::reversereftype" ] = "mn";
				
				_schema.Complete = true;
	 		}
		}

		#region accessor
		/// <summary>
		/// Returns all DLP::Criteria::BL::MeanAtta objects.
		/// </summary>
		/// <remarks>
		/// Use this method to retrieve all allocated DLPBLMeanAttaCrits objects with the 
		/// Category tocredit (instance variable Category, corresponding to the member element 
		/// schema object FingerPrintCategory::MemberSchema.DLPBLMeanAttaCrits) set to this object
		/// instance.<p/>
		/// Within the method body the <see cref="Contexts"/> class is used to perform
		/// this operation.
		/// </remarks>
		/// <value>Returns a collection object of DLPCritBLMeanAtta that are linked to this instance.</value>
		/// <seealso cref="DLPBLMeanAttaCritsAdd(SellenorDBCollection&lt;DLPCritBLMeanAtta>)"/>
		/// <seealso cref="DLPBLMeanAttaCritsRemove(SellenorDBCollection&lt;DLPCritBLMeanAtta>)"/>
		/// <MetaDataID><ExternalIdentificator>@O:Coll_TarResult.T.C.TC.DLP.Criteria.BL.MeanAtta@Forward@Rev@Rev@Rev</ExternalIdentificator></MetaDataID>
		public SellenorDBCollection<DLPCritBLMeanAtta> DLPBLMeanAttaCrits
		{
			get { return Contexts.GetInstances<DLPCritBLMeanAtta>( DBContext, DLPCritBLMeanAtta.MemberSchema.Category, this.ObjectID ); }
			set { Contexts.MaintainInstances<DLPCritBLMeanAtta>( DBContext, 
				value, 
				DLPCritBLMeanAtta.GetRFLClassSchema(true), 
				DLPCritBLMeanAtta.MemberSchema.Category, this.ObjectID, Contexts.MaintenanceMode.Set ); }
		}

		
		/// <summary>
		/// Adds the given DLP::Criteria::BL::MeanAtta objects to this instance.
		/// </summary>
		/// <remarks>
		/// Within the method body the <see cref="Contexts"/> class is used to perform
		/// this operation.
		/// </remarks>
		/// <param name="others">The objects to link to this instance.</param>
		/// <seealso cref="DLPBLMeanAttaCritsAdd(SellenorDBCollection&lt;DLPCritBLMeanAtta>)"/>
		/// <seealso cref="DLPBLMeanAttaCritsRemove(SellenorDBCollection&lt;DLPCritBLMeanAtta>)"/>
		/// <MetaDataID><ExternalIdentificator>@O:Coll_TarResult.T.C.TC.DLP.Criteria.BL.MeanAtta@Forward@Rev@Rev@Rev</ExternalIdentificator></MetaDataID>
		public void DLPBLMeanAttaCritsAdd(SellenorDBCollection<TC.DLPCritBLMeanAtta> others)
		{
			Contexts.MaintainInstances<TC.DLPCritBLMeanAtta>( DBContext, 
				others, 
				DLPCritBLMeanAtta.GetRFLClassSchema(true), 
				DLPCritBLMeanAtta.MemberSchema.Category, this.ObjectID, Contexts.MaintenanceMode.Add );
		}


		/// <summary>
		/// Removes the given DLP::Criteria::BL::MeanAtta objects from this instance.
		/// </summary>
		/// <remarks>
		/// Within the method body the <see cref="Contexts"/> class is used to perform
		/// this operation.
		/// </remarks>
		/// <param name="others">The objects to unlink from this instance.</param>
		/// <seealso cref="DLPBLMeanAttaCritsAdd(SellenorDBCollection&lt;DLPCritBLMeanAtta>)"/>
		/// <seealso cref="DLPBLMeanAttaCritsRemove(SellenorDBCollection&lt;DLPCritBLMeanAtta>)"/>
		/// <MetaDataID><ExternalIdentificator>@O:Coll_TarResult.T.C.TC.DLP.Criteria.BL.MeanAtta@Forward@Rev@Rev@Rev</ExternalIdentificator></MetaDataID>
		public void DLPBLMeanAttaCritsRemove(SellenorDBCollection<TC.DLPCritBLMeanAtta> others)
		{
			Contexts.MaintainInstances<TC.DLPCritBLMeanAtta>( DBContext, 
				others, 
				DLPCritBLMeanAtta.GetRFLClassSchema(true), 
				DLPCritBLMeanAtta.MemberSchema.Category, this.ObjectID, Contexts.MaintenanceMode.Remove );
		}

		/// <summary>
		/// Returns all DLP::Criteria::BL::PerDayAtta objects.
		/// </summary>
		/// <remarks>
		/// Use this method to retrieve all allocated DLPBLPerDayAttaCrits objects with the 
		/// Category tocredit (instance variable Category, corresponding to the member element 
		/// schema object FingerPrintCategory::MemberSchema.DLPBLPerDayAttaCrits) set to this object
		/// instance.<p/>
		/// Within the method body the <see cref="Contexts"/> class is used to perform
		/// this operation.
		/// </remarks>
		/// <value>Returns a collection object of DLPCritBLPerDayAtta that are linked to this instance.</value>
		/// <seealso cref="DLPBLPerDayAttaCritsAdd(SellenorDBCollection&lt;DLPCritBLPerDayAtta>)"/>
		/// <seealso cref="DLPBLPerDayAttaCritsRemove(SellenorDBCollection&lt;DLPCritBLPerDayAtta>)"/>
		/// <MetaDataID><ExternalIdentificator>@O:Coll_TarResult.T.C.TC.DLP.Criteria.BL.PerDayAtta@Forward@Rev@Rev@Rev</ExternalIdentificator></MetaDataID>
		public SellenorDBCollection<DLPCritBLPerDayAtta> DLPBLPerDayAttaCrits
		{
			get { return Contexts.GetInstances<DLPCritBLPerDayAtta>( DBContext, DLPCritBLPerDayAtta.MemberSchema.Category, this.ObjectID ); }
			set { Contexts.MaintainInstances<DLPCritBLPerDayAtta>( DBContext, 
				value, 
				DLPCritBLPerDayAtta.GetRFLClassSchema(true), 
				DLPCritBLPerDayAtta.MemberSchema.Category, this.ObjectID, Contexts.MaintenanceMode.Set ); }
		}

		
		/// <summary>
		/// Adds the given DLP::Criteria::BL::PerDayAtta objects to this instance.
		/// </summary>
		/// <remarks>
		/// Within the method body the <see cref="Contexts"/> class is used to perform
		/// this operation.
		/// </remarks>
		/// <param name="others">The objects to link to this instance.</param>
		/// <seealso cref="DLPBLPerDayAttaCritsAdd(SellenorDBCollection&lt;DLPCritBLPerDayAtta>)"/>
		/// <seealso cref="DLPBLPerDayAttaCritsRemove(SellenorDBCollection&lt;DLPCritBLPerDayAtta>)"/>
		/// <MetaDataID><ExternalIdentificator>@O:Coll_TarResult.T.C.TC.DLP.Criteria.BL.PerDayAtta@Forward@Rev@Rev@Rev</ExternalIdentificator></MetaDataID>
		public void DLPBLPerDayAttaCritsAdd(SellenorDBCollection<TC.DLPCritBLPerDayAtta> others)
		{
			Contexts.MaintainInstances<TC.DLPCritBLPerDayAtta>( DBContext, 
				others, 
				DLPCritBLPerDayAtta.GetRFLClassSchema(true), 
				DLPCritBLPerDayAtta.MemberSchema.Category, this.ObjectID, Contexts.MaintenanceMode.Add );
		}


		/// <summary>
		/// Removes the given DLP::Criteria::BL::PerDayAtta objects from this instance.
		/// </summary>
		/// <remarks>
		/// Within the method body the <see cref="Contexts"/> class is used to perform
		/// this operation.
		/// </remarks>
		/// <param name="others">The objects to unlink from this instance.</param>
		/// <seealso cref="DLPBLPerDayAttaCritsAdd(SellenorDBCollection&lt;DLPCritBLPerDayAtta>)"/>
		/// <seealso cref="DLPBLPerDayAttaCritsRemove(SellenorDBCollection&lt;DLPCritBLPerDayAtta>)"/>
		/// <MetaDataID><ExternalIdentificator>@O:Coll_TarResult.T.C.TC.DLP.Criteria.BL.PerDayAtta@Forward@Rev@Rev@Rev</ExternalIdentificator></MetaDataID>
		public void DLPBLPerDayAttaCritsRemove(SellenorDBCollection<TC.DLPCritBLPerDayAtta> others)
		{
			Contexts.MaintainInstances<TC.DLPCritBLPerDayAtta>( DBContext, 
				others, 
				DLPCritBLPerDayAtta.GetRFLClassSchema(true), 
				DLPCritBLPerDayAtta.MemberSchema.Category, this.ObjectID, Contexts.MaintenanceMode.Remove );
		}

		/// <summary>
		/// Returns all DLP::Collect::Config objects.
		/// </summary>
		/// <remarks>
		/// Use this method to retrieve all allocated DLPCollectConfigs objects with the 
		/// FingerprintCategory 
		/// attribute referencing back this object.<p/>
		/// Within the method body the <see cref="Contexts"/> class is used to perform
		/// this operation.
		/// </remarks>
		/// <value>Returns a collection object of DLPCollectConfig that are linked to this instance.</value>
		/// <seealso cref="DLPCollectConfigsAdd(SellenorDBCollection&lt;DLPCollectConfig>)"/>
		/// <seealso cref="DLPCollectConfigsRemove(SellenorDBCollection&lt;DLPCollectConfig>)"/>
		/// <MetaDataID><ExternalIdentificator>@SelfAsM@M:En::Refs::FingerprintCategory::DLPCollect</ExternalIdentificator></MetaDataID>
		public SellenorDBCollection<DLPCollectConfig> DLPCollectConfigs
		{
			get { return Contexts.GetInstancesMN<DLPCollectConfig, MNFPC_DLPCOL>( DBContext, 
				MNFPC_DLPCOL.GetRFLClassSchema(true), 
				MNFPC_DLPCOL.MemberSchema.FingerprintCategory, this.ObjectID,
				MNFPC_DLPCOL.MemberSchema.DLPCollect ); }
			set { Contexts.MaintainInstancesMN<DLPCollectConfig>( DBContext, 
				value, 
				MNFPC_DLPCOL.GetRFLClassSchema(true), 
				MNFPC_DLPCOL.MemberSchema.FingerprintCategory, this.ObjectID, 
				MNFPC_DLPCOL.MemberSchema.DLPCollect, Contexts.MaintenanceMode.Set ); }
		}

		
		/// <summary>
		/// Adds the given DLP::Collect::Config objects to this instance.
		/// </summary>
		/// <remarks>
		/// Within the method body the <see cref="Contexts"/> class is used to perform
		/// this operation.
		/// </remarks>
		/// <param name="others">The objects to link to this instance.</param>
		/// <seealso cref="DLPCollectConfigsAdd(SellenorDBCollection&lt;DLPCollectConfig>)"/>
		/// <seealso cref="DLPCollectConfigsRemove(SellenorDBCollection&lt;DLPCollectConfig>)"/>
		/// <MetaDataID><ExternalIdentificator>@SelfAsM@M:En::Refs::FingerprintCategory::DLPCollect</ExternalIdentificator></MetaDataID>
		public void DLPCollectConfigsAdd(SellenorDBCollection<TC.DLPCollectConfig> others)
		{
			Contexts.MaintainInstancesMN<TC.DLPCollectConfig>( DBContext, 
				others, 
				MNFPC_DLPCOL.GetRFLClassSchema(true), 
				MNFPC_DLPCOL.MemberSchema.FingerprintCategory, this.ObjectID, 
				MNFPC_DLPCOL.MemberSchema.DLPCollect, Contexts.MaintenanceMode.Add );
		}


		/// <summary>
		/// Removes the given DLP::Collect::Config objects from this instance.
		/// </summary>
		/// <remarks>
		/// Within the method body the <see cref="Contexts"/> class is used to perform
		/// this operation.
		/// </remarks>
		/// <param name="others">The objects to unlink from this instance.</param>
		/// <seealso cref="DLPCollectConfigsAdd(SellenorDBCollection&lt;DLPCollectConfig>)"/>
		/// <seealso cref="DLPCollectConfigsRemove(SellenorDBCollection&lt;DLPCollectConfig>)"/>
		/// <MetaDataID><ExternalIdentificator>@SelfAsM@M:En::Refs::FingerprintCategory::DLPCollect</ExternalIdentificator></MetaDataID>
		public void DLPCollectConfigsRemove(SellenorDBCollection<TC.DLPCollectConfig> others)
		{
			Contexts.MaintainInstancesMN<TC.DLPCollectConfig>( DBContext, 
				others, 
				MNFPC_DLPCOL.GetRFLClassSchema(true), 
				MNFPC_DLPCOL.MemberSchema.FingerprintCategory, this.ObjectID, 
				MNFPC_DLPCOL.MemberSchema.DLPCollect, Contexts.MaintenanceMode.Remove );
		}

		/// <summary>
		/// Returns all DLP::Criteria::LD::PerDayAtta objects.
		/// </summary>
		/// <remarks>
		/// Use this method to retrieve all allocated DLPLDPerDayAttaCrits objects with the 
		/// Category tocredit (instance variable Category, corresponding to the member element 
		/// schema object FingerPrintCategory::MemberSchema.DLPLDPerDayAttaCrits) set to this object
		/// instance.<p/>
		/// Within the method body the <see cref="Contexts"/> class is used to perform
		/// this operation.
		/// </remarks>
		/// <value>Returns a collection object of DLPCritLDPerDayAtta that are linked to this instance.</value>
		/// <seealso cref="DLPLDPerDayAttaCritsAdd(SellenorDBCollection&lt;DLPCritLDPerDayAtta>)"/>
		/// <seealso cref="DLPLDPerDayAttaCritsRemove(SellenorDBCollection&lt;DLPCritLDPerDayAtta>)"/>
		/// <MetaDataID><ExternalIdentificator>@O:Coll_TarResult.T.C.TC.DLP.Criteria.LD.PerDayAtta@Forward@Rev@Rev@Rev</ExternalIdentificator></MetaDataID>
		public SellenorDBCollection<DLPCritLDPerDayAtta> DLPLDPerDayAttaCrits
		{
			get { return Contexts.GetInstances<DLPCritLDPerDayAtta>( DBContext, DLPCritLDPerDayAtta.MemberSchema.Category, this.ObjectID ); }
			set { Contexts.MaintainInstances<DLPCritLDPerDayAtta>( DBContext, 
				value, 
				DLPCritLDPerDayAtta.GetRFLClassSchema(true), 
				DLPCritLDPerDayAtta.MemberSchema.Category, this.ObjectID, Contexts.MaintenanceMode.Set ); }
		}

		
		/// <summary>
		/// Adds the given DLP::Criteria::LD::PerDayAtta objects to this instance.
		/// </summary>
		/// <remarks>
		/// Within the method body the <see cref="Contexts"/> class is used to perform
		/// this operation.
		/// </remarks>
		/// <param name="others">The objects to link to this instance.</param>
		/// <seealso cref="DLPLDPerDayAttaCritsAdd(SellenorDBCollection&lt;DLPCritLDPerDayAtta>)"/>
		/// <seealso cref="DLPLDPerDayAttaCritsRemove(SellenorDBCollection&lt;DLPCritLDPerDayAtta>)"/>
		/// <MetaDataID><ExternalIdentificator>@O:Coll_TarResult.T.C.TC.DLP.Criteria.LD.PerDayAtta@Forward@Rev@Rev@Rev</ExternalIdentificator></MetaDataID>
		public void DLPLDPerDayAttaCritsAdd(SellenorDBCollection<TC.DLPCritLDPerDayAtta> others)
		{
			Contexts.MaintainInstances<TC.DLPCritLDPerDayAtta>( DBContext, 
				others, 
				DLPCritLDPerDayAtta.GetRFLClassSchema(true), 
				DLPCritLDPerDayAtta.MemberSchema.Category, this.ObjectID, Contexts.MaintenanceMode.Add );
		}


		/// <summary>
		/// Removes the given DLP::Criteria::LD::PerDayAtta objects from this instance.
		/// </summary>
		/// <remarks>
		/// Within the method body the <see cref="Contexts"/> class is used to perform
		/// this operation.
		/// </remarks>
		/// <param name="others">The objects to unlink from this instance.</param>
		/// <seealso cref="DLPLDPerDayAttaCritsAdd(SellenorDBCollection&lt;DLPCritLDPerDayAtta>)"/>
		/// <seealso cref="DLPLDPerDayAttaCritsRemove(SellenorDBCollection&lt;DLPCritLDPerDayAtta>)"/>
		/// <MetaDataID><ExternalIdentificator>@O:Coll_TarResult.T.C.TC.DLP.Criteria.LD.PerDayAtta@Forward@Rev@Rev@Rev</ExternalIdentificator></MetaDataID>
		public void DLPLDPerDayAttaCritsRemove(SellenorDBCollection<TC.DLPCritLDPerDayAtta> others)
		{
			Contexts.MaintainInstances<TC.DLPCritLDPerDayAtta>( DBContext, 
				others, 
				DLPCritLDPerDayAtta.GetRFLClassSchema(true), 
				DLPCritLDPerDayAtta.MemberSchema.Category, this.ObjectID, Contexts.MaintenanceMode.Remove );
		}

		/// <summary>
		/// Returns all TC::FingerPrint objects.
		/// </summary>
		/// <remarks>
		/// Use this method to retrieve all allocated Fingerprints objects with the 
		/// categories 
		/// attribute referencing back this object.<p/>
		/// Within the method body the <see cref="Contexts"/> class is used to perform
		/// this operation.
		/// </remarks>
		/// <value>Returns a collection object of FingerPrint that are linked to this instance.</value>
		/// <seealso cref="FingerprintsAdd(SellenorDBCollection&lt;FingerPrint>)"/>
		/// <seealso cref="FingerprintsRemove(SellenorDBCollection&lt;FingerPrint>)"/>
		/// <MetaDataID><ExternalIdentificator>@SelfAsM@M:En::Refs::FingerprintCategory::Fingerprint</ExternalIdentificator></MetaDataID>
		public SellenorDBCollection<FingerPrint> Fingerprints
		{
			get { return Contexts.GetInstancesMN<FingerPrint, MNFP_FPC>( DBContext, 
				MNFP_FPC.GetRFLClassSchema(true), 
				MNFP_FPC.MemberSchema.FingerprintCategory, this.ObjectID,
				MNFP_FPC.MemberSchema.Fingerprint ); }
			set { Contexts.MaintainInstancesMN<FingerPrint>( DBContext, 
				value, 
				MNFP_FPC.GetRFLClassSchema(true), 
				MNFP_FPC.MemberSchema.FingerprintCategory, this.ObjectID, 
				MNFP_FPC.MemberSchema.Fingerprint, Contexts.MaintenanceMode.Set ); }
		}

		
		/// <summary>
		/// Adds the given TC::FingerPrint objects to this instance.
		/// </summary>
		/// <remarks>
		/// Within the method body the <see cref="Contexts"/> class is used to perform
		/// this operation.
		/// </remarks>
		/// <param name="others">The objects to link to this instance.</param>
		/// <seealso cref="FingerprintsAdd(SellenorDBCollection&lt;FingerPrint>)"/>
		/// <seealso cref="FingerprintsRemove(SellenorDBCollection&lt;FingerPrint>)"/>
		/// <MetaDataID><ExternalIdentificator>@SelfAsM@M:En::Refs::FingerprintCategory::Fingerprint</ExternalIdentificator></MetaDataID>
		public void FingerprintsAdd(SellenorDBCollection<TC.FingerPrint> others)
		{
			Contexts.MaintainInstancesMN<TC.FingerPrint>( DBContext, 
				others, 
				MNFP_FPC.GetRFLClassSchema(true), 
				MNFP_FPC.MemberSchema.FingerprintCategory, this.ObjectID, 
				MNFP_FPC.MemberSchema.Fingerprint, Contexts.MaintenanceMode.Add );
		}


		/// <summary>
		/// Removes the given TC::FingerPrint objects from this instance.
		/// </summary>
		/// <remarks>
		/// Within the method body the <see cref="Contexts"/> class is used to perform
		/// this operation.
		/// </remarks>
		/// <param name="others">The objects to unlink from this instance.</param>
		/// <seealso cref="FingerprintsAdd(SellenorDBCollection&lt;FingerPrint>)"/>
		/// <seealso cref="FingerprintsRemove(SellenorDBCollection&lt;FingerPrint>)"/>
		/// <MetaDataID><ExternalIdentificator>@SelfAsM@M:En::Refs::FingerprintCategory::Fingerprint</ExternalIdentificator></MetaDataID>
		public void FingerprintsRemove(SellenorDBCollection<TC.FingerPrint> others)
		{
			Contexts.MaintainInstancesMN<TC.FingerPrint>( DBContext, 
				others, 
				MNFP_FPC.GetRFLClassSchema(true), 
				MNFP_FPC.MemberSchema.FingerprintCategory, this.ObjectID, 
				MNFP_FPC.MemberSchema.Fingerprint, Contexts.MaintenanceMode.Remove );
		}

		#endregion

	/// <summary>
	/// GENERATED RFL CLASS CODE - DO NOT EDIT
	/// <p> Generated by class FingerPrintCategory::GENROOT from FingerPrintCategory::MemberSchema.xsl </p>
	/// </summary>
	/// 
	/// A collection object that groups multiple FingerPrint objects together.
	///<summary>
	///	Default constructor.
	///</summary>
	public FingerPrintCategory() : base()
	{
	}

	/// <summary>
	/// GENERATED RFL CLASS CODE - DO NOT EDIT
	/// <p> Generated by class FingerPrintCategory::GENROOT from FingerPrintCategory::MemberSchema.xsl </p>
	/// </summary>
	/// 
	/// A collection object that groups multiple FingerPrint objects together.
	///<summary>
	///	Copy constructor.
	///</summary>
	/// <param name="other">Copy constructor object.</param>
	/// returns new instance of this class type
	public FingerPrintCategory( FingerPrintCategory other ) : base(other)
	{
		return;
	}

	/// <summary>
	/// GENERATED RFL CLASS CODE - DO NOT EDIT
	/// <p> Generated by class FingerPrintCategory::GENROOT from FingerPrintCategory::MemberSchema.xsl </p>
	/// </summary>
	///
	/// A collection object that groups multiple FingerPrint objects together.
	/// <summary>
	///	Returns the class schema for this class.
	/// </summary>
	/// <value>The class schema object</value>
	public static SellenorRFLSchema ClassSchema
	{
		get
		{
			return GetRFLClassSchema( false );
		}
	}

	/// <summary>
	/// GENERATED RFL CLASS CODE - DO NOT EDIT
	/// <p> Generated by class FingerPrintCategory::GENROOT from FingerPrintCategory::MemberSchema.xsl </p>
	/// </summary>
	///
	/// A collection object that groups multiple FingerPrint objects together.
	/// <summary>
	///	Returns the class schema object for this class instance.
	/// </summary>
	/// <param name="ignoreInitialization">If <c>true</c> the initialization of the schema will be ignored.</param>
	/// <returns>The class schema object.</returns>
	public static SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization )
	{
		InitSchema( ignoreInitialization );
		return _schema;
	}

	/// <summary>
	/// GENERATED RFL CLASS CODE - DO NOT EDIT
	/// <p> Generated by class FingerPrintCategory::GENROOT from FingerPrintCategory::MemberSchema.xsl </p>
	/// </summary>
	///
	/// A collection object that groups multiple FingerPrint objects together.
	/// <summary>
	///	Returns the class schema object of this instance.
	/// </summary>
	/// <returns>The class schema object</returns>
	public override SellenorRFLSchema Schema
	{
		get
		{
			return _schema;
		}
	}

	/// <summary>
	/// GENERATED RFL CLASS CODE - DO NOT EDIT
	/// <p> Generated by class FingerPrintCategory::GENROOT from FingerPrintCategory::MemberSchema.xsl </p>
	/// </summary>
	///
	/// A collection object that groups multiple FingerPrint objects together.
	/// <summary>
	///	Clones this instance.
	/// </summary>
	/// <returns>Clone object.</returns>
	public new FingerPrintCategory Clone()
	{
		return (FingerPrintCategory)CloneRFL();
	}

	/// <summary>
	/// GENERATED RFL CLASS CODE - DO NOT EDIT
	/// <p> Generated by class FingerPrintCategory::GENROOT from FingerPrintCategory::MemberSchema.xsl </p>
	/// </summary>
	///
	/// A collection object that groups multiple FingerPrint objects together.
	/// <summary>Factory method for RFL clone mechanism.</summary>
	/// <returns>A new instance of this type.</returns>
	public override SellenorReflection CloneRFL()
	{
		return new FingerPrintCategory(this);
	}

	/// <summary>
	/// GENERATED RFL CLASS CODE - DO NOT EDIT
	/// <p> Generated by class FingerPrintCategory::GENROOT from FingerPrintCategory::MemberSchema.xsl </p>
	/// </summary>
	///
	/// A collection object that groups multiple FingerPrint objects together.
	/// <summary>
	///	Factory method for RFL meta data mechanism.
	/// </summary>
	/// <returns>A new instance of this type.</returns>
	private static SellenorReflection CreateRFL()
	{
		return new FingerPrintCategory();
	}

	/// <summary>
	/// GENERATED RFL CLASS CODE - DO NOT EDIT
	/// <p> Generated by class FingerPrintCategory::GENROOT from FingerPrintCategory::MemberSchema.xsl </p>
	/// </summary>
	/// 
	/// A collection object that groups multiple FingerPrint objects together.
	///<summary>
	///	Schema member class for class and attribute description.
	///</summary>
	/// <MetaDataID><ExternalIdentificator>23eac0c7-9e93-437e-a40e-c319c8d0a447</ExternalIdentificator></MetaDataID>
	new public class MemberSchema : FingerPrint.MemberSchema
	{
		/// <summary>
		/// GENERATED RFL CLASS CODE - DO NOT EDIT
		/// <p> Generated by class FingerPrintCategory::GENROOT from FingerPrintCategory::MemberSchema.xsl </p>
		/// </summary>
		///
		/// A collection object that groups multiple FingerPrint objects together.
		/// <p/>
		/// The schema element <c> TC::FingerPrintCategory.DLPBLMeanAttaCrits</c>.
		///<summary>
		///	Returns the SellenorRFLSchemaElement instance for the DLPBLMeanAttaCrits element.
		///</summary>
		///<value>
		///	The SellenorRFLSchemaElement instance of the type <c>SellenorRFLSchemaElement</c>.
		///</value>
		/// <MetaDataID><ExternalIdentificator>52ce6d9f-94f3-4fc1-aedd-6311903030d5</ExternalIdentificator></MetaDataID>
		public static SellenorRFLSchemaElement DLPBLMeanAttaCrits { get; internal set; }

		/// <summary>
		/// GENERATED RFL CLASS CODE - DO NOT EDIT
		/// <p> Generated by class FingerPrintCategory::GENROOT from FingerPrintCategory::MemberSchema.xsl </p>
		/// </summary>
		///
		/// A collection object that groups multiple FingerPrint objects together.
		/// <p/>
		/// The schema element <c> TC::FingerPrintCategory.DLPBLPerDayAttaCrits</c>.
		///<summary>
		///	Returns the SellenorRFLSchemaElement instance for the DLPBLPerDayAttaCrits element.
		///</summary>
		///<value>
		///	The SellenorRFLSchemaElement instance of the type <c>SellenorRFLSchemaElement</c>.
		///</value>
		/// <MetaDataID><ExternalIdentificator>10dd93f8-d117-4f75-9a4a-9cff984d49d2</ExternalIdentificator></MetaDataID>
		public static SellenorRFLSchemaElement DLPBLPerDayAttaCrits { get; internal set; }

		/// <summary>
		/// GENERATED RFL CLASS CODE - DO NOT EDIT
		/// <p> Generated by class FingerPrintCategory::GENROOT from FingerPrintCategory::MemberSchema.xsl </p>
		/// </summary>
		///
		/// A collection object that groups multiple FingerPrint objects together.
		/// <p/>
		/// The schema element <c> TC::FingerPrintCategory.DLPCollectConfigs</c>.
		///<summary>
		///	Returns the SellenorRFLSchemaElement instance for the DLPCollectConfigs element.
		///</summary>
		///<value>
		///	The SellenorRFLSchemaElement instance of the type <c>SellenorRFLSchemaElement</c>.
		///</value>
		/// <MetaDataID><ExternalIdentificator>db16954d-b072-485a-9134-1dc8565b7aff</ExternalIdentificator></MetaDataID>
		public static SellenorRFLSchemaElement DLPCollectConfigs { get; internal set; }

		/// <summary>
		/// GENERATED RFL CLASS CODE - DO NOT EDIT
		/// <p> Generated by class FingerPrintCategory::GENROOT from FingerPrintCategory::MemberSchema.xsl </p>
		/// </summary>
		///
		/// A collection object that groups multiple FingerPrint objects together.
		/// <p/>
		/// The schema element <c> TC::FingerPrintCategory.DLPLDPerDayAttaCrits</c>.
		///<summary>
		///	Returns the SellenorRFLSchemaElement instance for the DLPLDPerDayAttaCrits element.
		///</summary>
		///<value>
		///	The SellenorRFLSchemaElement instance of the type <c>SellenorRFLSchemaElement</c>.
		///</value>
		/// <MetaDataID><ExternalIdentificator>2d90cdc5-fa78-4073-9be1-98d7d6414ec0</ExternalIdentificator></MetaDataID>
		public static SellenorRFLSchemaElement DLPLDPerDayAttaCrits { get; internal set; }

		/// <summary>
		/// GENERATED RFL CLASS CODE - DO NOT EDIT
		/// <p> Generated by class FingerPrintCategory::GENROOT from FingerPrintCategory::MemberSchema.xsl </p>
		/// </summary>
		///
		/// A collection object that groups multiple FingerPrint objects together.
		/// <p/>
		/// The schema element <c> TC::FingerPrintCategory.Fingerprints</c>.
		///<summary>
		///	Returns the SellenorRFLSchemaElement instance for the Fingerprints element.
		///</summary>
		///<value>
		///	The SellenorRFLSchemaElement instance of the type <c>SellenorRFLSchemaElement</c>.
		///</value>
		/// <MetaDataID><ExternalIdentificator>37447d31-fa11-4eba-8124-f6eb16fe5c48</ExternalIdentificator></MetaDataID>
		public static SellenorRFLSchemaElement Fingerprints { get; internal set; }
	}
	}

}

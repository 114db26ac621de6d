/*
 * Declares the serialisable data of an action record as plain public fields on the partial class
 * ActionBase, which extends SellenorDBEntityTC. Newtonsoft.Json serialises public fields by
 * default. Every field here can hold null, either as a reference type or as Nullable<T>, and every
 * field carries NullValueHandling.Ignore, so unset fields are left out of the written JSON. Most
 * links to other records come in pairs: one field holds the full object and a matching _Ref field
 * holds that type's ReferenceObject. Only data is declared here. Nothing chooses which half of a
 * pair is filled or checks fields against one another.
 */
namespace TC.Poco
{
	using System;
	using System.Collections.Generic;
	using MelvoRa.Gemini.Poco.Framework;
    using Newtonsoft.Json;


				///<inheritdoc/>
		public partial class ActionBase : TC.Poco.SellenorDBEntityTC
				{
			#region Meta data

			#region taken from ActionBase
			/// <summary>
			/// Nullable&lt;bool&gt; gives three states. True and false are written to JSON, while
			/// null drops the key entirely. A reader therefore sees no difference between a flag
			/// left unset and a key that was never sent.
			/// </summary>
			[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<bool> IsUnique;
						/// <summary>
						/// No PropertyName is given, so the JSON key is the field name exactly as
						/// spelled. Renaming a field changes the key and stops older JSON from
						/// binding to it.
						/// </summary>
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<bool> IsRemovable;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public List<TC.Poco.AddressListPatternItem> RecipientItems;
						/// <summary>
						/// Holds only AddressListBase.ReferenceObject entries and has no
						/// full-object twin. It is independent of RecipientItems and RecipientList,
						/// and no code here keeps the three in step.
						/// </summary>
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public List<TC.Poco.AddressListBase.ReferenceObject> RecipientALs;
						/// <summary>
						/// Ignore applies only to null. An empty string is still written as "" and
						/// is read back as "", not as null.
						/// </summary>
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public string TagName;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public string TagValue;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<bool> Prepend;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<bool> NoCustomPrefix;
						/// <summary>
						/// These Int64 codes have no enum or range check here, so any 64-bit value
						/// round-trips unchanged. Null is omitted, while 0 is written.
						/// </summary>
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<Int64> ListType;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<bool> AddSmtpSender;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<bool> AddMailSender;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<Int64> VSAPIAction;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public string ReplaceText;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public string ReplacementName;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public string SubjectExtension;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<Int64> SubjectExtensionType;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public string BodyText;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<bool> ForceConversion;
						/// <summary>
						/// Holds nested ActionBase instances, so an action can contain actions to
						/// any depth. With Newtonsoft's default loop handling, serialising an
						/// instance that reaches itself through Action or Sequence raises an error
						/// unless the serializer settings say otherwise.
						/// </summary>
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public List<TC.Poco.ActionBase> Action;
						/// <summary>
						/// Reference twin of Action. The two lists are separate fields, so their
						/// lengths and order need not match, and filling one does not touch the
						/// other.
						/// </summary>
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public List<TC.Poco.ActionBase.ReferenceObject> Action_Ref;
						/// <summary>
						/// From here to WDVirusCustom_Ref, each JobBase field is followed by a twin
						/// of type JobBase.ReferenceObject. The twins are independent fields, so
						/// setting one neither clears nor updates the other, and both are written
						/// when both are non-null.
						/// </summary>
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase ArchiveJobSuccess;
						/// <summary>
						/// Lets the JSON carry a JobBase.ReferenceObject in place of the whole job.
						/// Setting both halves is allowed by the code, and each is serialised on
						/// its own.
						/// </summary>
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject ArchiveJobSuccess_Ref;
						/// <summary>
						/// The Success/Error naming across these slots is only naming. Each slot is
						/// a separate field, and nothing here requires that a success slot has a
						/// matching error slot filled.
						/// </summary>
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase ArchiveJobError;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject ArchiveJobError_Ref;
						/// <summary>
						/// Same JobBase plus ReferenceObject pairing as the slots around it, even
						/// though the name has no Job prefix or outcome suffix.
						/// </summary>
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase AVAPI;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject AVAPI_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase BaseSuccess;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject BaseSuccess_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase BaseError;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject BaseError_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase BaseRestricted;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject BaseRestricted_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase JobBridgeSuccess;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject JobBridgeSuccess_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase BridgeGenericEP;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject BridgeGenericEP_Ref;
						/// <summary>
						/// Every slot in this run has the same type, so any JobBase can be stored
						/// in any slot. Only the field it is placed in tells one use from another.
						/// </summary>
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase JobConnectionsSuccess;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject JobConnectionsSuccess_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase JobConnectionsFailure;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject JobConnectionsFailure_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase JobConWFSuccess;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject JobConWFSuccess_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase JobConWFFailure;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject JobConWFFailure_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase JobConvertSuccess;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject JobConvertSuccess_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase JobConvertError;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject JobConvertError_Ref;
						/// <summary>
						/// On reading, Newtonsoft first looks for an exact name match and then
						/// falls back to a case-insensitive one. Keys that differ only in case from
						/// a field such as this one still bind, while writing always uses the
						/// declared casing.
						/// </summary>
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase CoRE;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject CoRE_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase JobCryptSuccess;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject JobCryptSuccess_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase Crypt;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject Crypt_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase CryptImport;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject CryptImport_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase CryptProImportFailed;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject CryptProImportFailed_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase CWAddress;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject CWAddress_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase CWContent;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject CWContent_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase CWCreditCard;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject CWCreditCard_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase CWRecipientCount;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject CWRecipientCount_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase CWXBlock;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject CWXBlock_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase DCC;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject DCC_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase JobDLPAnalyseUnrestricted;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject JobDLPAnalyseUnrestricted_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase JobDLPAnalyseWarning;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject JobDLPAnalyseWarning_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase JobIDGardSuccess;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject JobIDGardSuccess_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase JobIDGardFailure;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject JobIDGardFailure_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase JobPDFCryptSuccess;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject JobPDFCryptSuccess_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase JobPDFCryptError;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject JobPDFCryptError_Ref;
						/// <summary>
						/// Three outcome slots of the same shape follow. Leaving any of them null
						/// simply omits its key, and no default job is put in its place.
						/// </summary>
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase RemoteSuccess;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject RemoteSuccess_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase RemoteRestricted;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject RemoteRestricted_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase RemoteError;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject RemoteError_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase RPost;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject RPost_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase JobRichTextToMimeSuccess;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject JobRichTextToMimeSuccess_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase JobRichTextToMimeError;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject JobRichTextToMimeError_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase JobSharepointSuccess;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject JobSharepointSuccess_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase JobSharepointFailure;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject JobSharepointFailure_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase JobSimpleActionDone;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject JobSimpleActionDone_Ref;
						/// <summary>
						/// These three slots are declared in medium, high, low order. Json.NET
						/// writes fields in declaration order unless an Order is set, so moving
						/// them changes the layout of the output.
						/// </summary>
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase SpamMedium;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject SpamMedium_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase SpamHigh;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject SpamHigh_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase SpamLow;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject SpamLow_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase TestBase;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject TestBase_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase JobTrailerSuccess;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject JobTrailerSuccess_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase UserRequest;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject UserRequest_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase WDChecker;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject WDChecker_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase WDFP;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject WDFP_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase WDFPSize;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject WDFPSize_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase WDMailSize;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject WDMailSize_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase WDPDFPLoadError;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject WDPDFPLoadError_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase WDVirusClean;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject WDVirusClean_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase WDVirus;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject WDVirus_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase WDVirusDenied;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject WDVirusDenied_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase WDVirusCustom;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.JobBase.ReferenceObject WDVirusCustom_Ref;
						/// <summary>
						/// First of two LocationBase pairs; the other is ACLocation. The two use
						/// the same types but are unrelated fields.
						/// </summary>
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.LocationBase ASLocation;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.LocationBase.ReferenceObject ASLocation_Ref;
						/// <summary>
						/// A single string with no parsing or splitting here. Any structure inside
						/// it is kept as text.
						/// </summary>
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public string Modules;
						/// <summary>
						/// Pairs an ExternalProgram with its ExternalProgram.ReferenceObject,
						/// following the same object-or-reference pattern as the job slots.
						/// </summary>
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.ExternalProgram ACRunApplication;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.ExternalProgram.ReferenceObject ACRunApplication_Ref;
						/// <summary>
						/// The two flags are separate Nullable&lt;bool&gt; values. Null on either
						/// means the key is left out of the JSON, not that it is false.
						/// </summary>
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<bool> AddRecipients;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<bool> AddSender;
						/// <summary>
						/// A single address list with its reference twin, separate from the
						/// RecipientALs list of references and from RecipientItems.
						/// </summary>
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.AddressListBase RecipientList;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.AddressListBase.ReferenceObject RecipientList_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public string NewContent;
						/// <summary>
						/// Another set of Int64 codes with no mapping defined here. A null value is
						/// omitted, so code reading the JSON must give its own meaning to a missing
						/// key.
						/// </summary>
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<Int64> Mode;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<Int64> RecipientsType;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<bool> AllowExternal;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<bool> Inline;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<bool> Top;
						/// <summary>
						/// Declared as Nullable&lt;bool&gt; like the other flags. Omitting it
						/// leaves the field null after deserialisation, not false.
						/// </summary>
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<bool> UseNULLEnvelopeSender;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<bool> UseLocalSender;
						/// <summary>
						/// Nothing here ties this string to UseLocalSender. It can hold a value
						/// while that flag is false or null, and the reverse is also possible.
						/// </summary>
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public string LocalSender;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<bool> ProcessByJobs;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<Int64> Reason;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<Int64> Frequency;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<bool> NotificationPerSender;
						/// <summary>
						/// Both template slots have type NotificationTPL. Only the field name tells
						/// the regular template apart from the SMS one, and each has its own
						/// reference twin.
						/// </summary>
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.NotificationTPL NotificationTemplate;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.NotificationTPL.ReferenceObject NotificationTemplate_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.NotificationTPL SMSNotificationTemplate;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.NotificationTPL.ReferenceObject SMSNotificationTemplate_Ref;
						/// <summary>
						/// The text and the two numeric event fields are independent. Any subset
						/// can be present in the JSON.
						/// </summary>
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public string EventText;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<Int64> EventLevel;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<Int64> EventNumber;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<Int64> What;
						/// <summary>
						/// Same flag-plus-value layout as UseLocalSender and LocalSender. The
						/// folder name is stored even when UseCustomFolder is false or null.
						/// </summary>
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<bool> UseCustomFolder;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public string CustomFolderName;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<bool> CreateOneCopyOnly;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<Int64> CustomFolderType;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<Int64> ReplaceMethod;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<Int64> TargetMailbox;
						/// <summary>
						/// Points to MailData rather than to JobBase or ActionBase, but uses the
						/// same pairing with a MailData.ReferenceObject twin.
						/// </summary>
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.MailData REVERSEREF_MailboxData_Action;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.MailData.ReferenceObject REVERSEREF_MailboxData_Action_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<bool> UseOriginal;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public string QuarantineLabel;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<bool> ExtendSubject;
						/// <summary>
						/// The switch, the header name and the header value are three separate
						/// fields. Setting the name and value does not turn AppendXHeader on.
						/// </summary>
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<bool> AppendXHeader;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public string XHeaderName;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public string XHeaderValue;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<Int64> MailToQuarantine;
						/// <summary>
						/// Second LocationBase pair, with the same types as ASLocation and no link
						/// to it.
						/// </summary>
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.LocationBase ACLocation;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.LocationBase.ReferenceObject ACLocation_Ref;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<Int64> ReportTarget;
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<bool> ShowDetails;
						/// <summary>
						/// Null and 0 behave differently here. Zero is written as 0, while null
						/// drops the key.
						/// </summary>
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<Int64> Order;
						/// <summary>
						/// An unset Active is left out of the JSON rather than written as false. It
						/// stays null after reading unless the JSON supplies a value.
						/// </summary>
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public Nullable<bool> Active;
						/// <summary>
						/// Single link to another ActionBase, so actions can form chains. A chain
						/// that leads back to an instance already being written hits the same loop
						/// rule as the Action list.
						/// </summary>
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.ActionBase Sequence;
						/// <summary>
						/// Reference twin of Sequence. Setting it does not change Sequence, and
						/// both are serialised when both are non-null.
						/// </summary>
						[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
			public TC.Poco.ActionBase.ReferenceObject Sequence_Ref;
			#endregion
			#endregion //Meta data

				}
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.IO;
using Newtonsoft.Json;
using System.Linq;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.json;
using ObjAccess;
using ObjAccess.Poco;

namespace MelvoRa.Msx.Frontend.Serializing
{
	/// <summary>
	/// RequestQuarByFilter - the REST/DELETE parameter transferred from frontend to server
	///
	/// enable filtering of CollectionOfItems on the server side. If rather then throwing a bunch of
	/// parameters to a remote procedure call
	//////
	[DataContract]
	[DebuggerDisplay("{GetType().Name,nq} parameter")]
	public class RequestQuarByFilter: RequestBaseAuthKey
	{
		/// <summary>
		/// Null when the client omits the member; every option inside is optional and is read by
		/// the server as sent.
		/// </summary>
		[DataMember(Name = "FilterOptions")]
		public Options FilterOptions { get; set; }

		[ DataContract ]
		[DebuggerDisplay("{GetType().Name,nq}")]
		public class Options
		{
			[ DataMember(Name = "LocationId") ] public string LocationId { get; set; }
			[ DataMember(Name = "Period") ] public string Period { get; set; }
			/// <summary>
			/// MaxCount and Offset travel as strings, so the client may send anything here; parsing
			/// into numbers is left to the receiver.
			/// </summary>
			[ DataMember(Name = "MaxCount") ] public string MaxCount { get; set; }
			[ DataMember(Name = "Offset") ] public string Offset { get; set; }
			/// <summary>
			/// Nullable so that "not sent" stays apart from an explicit false; a default sort order
			/// can apply when it is null.
			/// </summary>
			[ DataMember(Name = "SortAscending") ] public bool? SortAscending { get; set; }
			[ DataMember(Name = "SortColumn") ] public string SortColumn { get; set; }
			/// <summary>
			/// Null when no custom filter is given; each string inside is likewise null when
			/// absent.
			/// </summary>
			[ DataMember(Name = "CustomFilter") ] public Custom CustomFilter { get; set; }
			[ DataMember(Name = "Direction") ] public DirectionOption Direction { get; set; }
		}

		[ DataContract ]
		[DebuggerDisplay("{GetType().Name,nq}")]
		public class Custom
		{
			[ DataMember(Name = "GlobalFilter") ] public string GlobalFilter { get; set; }
			[ DataMember(Name = "TimeFrameFrom") ] public string TimeFrameFrom { get; set; }
			[ DataMember(Name = "TimeFrameTo") ] public string TimeFrameTo { get; set; }
			[ DataMember(Name = "Subject") ] public string Subject { get; set; }
			[ DataMember(Name = "Label") ] public string Label { get; set; }
			[ DataMember(Name = "Sender") ] public string Sender { get; set; }
			[ DataMember(Name = "Recipient") ] public string Recipient { get; set; }
			[ DataMember(Name = "AttachmentName") ] public string AttachmentName { get; set; }
			[ DataMember(Name = "JobType") ] public string JobType { get; set; }
			[ DataMember(Name = "JobName") ] public string JobName { get; set; }
			[ DataMember(Name = "HostId") ] public string HostId { get; set; }
			[ DataMember(Name = "LocationId") ] public string LocationId { get; set; }
		}
	}; // class RequestQuarByFilter

	/// <summary>
	/// RequestQuarByFilterAdvanced - derived from RequestQuarByFilter to add release options
	///
	/// enable filtering of CollectionOfItems on the server side with release options. If rather then throwing a bunch
	/// of parameters to a remote procedure call you hand a fully populated instance of this class
	//////
	[DataContract]
	public class RequestQuarByFilterAdvanced: RequestQuarByFilter
	{
		/// <summary>
		/// Always starts as a fresh instance, so it is never null after construction even when the
		/// JSON has no ReleaseOptions member; the private setter keeps callers from swapping it.
		/// </summary>
		[ DataMember(Name = "ReleaseOptions") ] public ReleaseOptions ReleaseOptions { get; private set; } = new ReleaseOptions();
	}; // class RequestQuarByFilterAdvanced

	/// <summary>
	/// RequestQuarByIds - the REST/DELETE POST parameter transferred from frontend to server
	///
	/// If rather then throwing a bunch of parameters to a remote procedure call you hand a fully populated
	/// instance of this class
	//////
	[DataContract]
	[DebuggerDisplay("{GetType().Name,nq} parameter")]
	public class RequestQuarByIds:RequestBaseAuthKey
	{
		/// <summary>
		/// This array is the only serialized state; Ids and ItemIds are computed views over it.
		/// </summary>
		[DataMember(Name = "Identifiers")]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private ItemIdentifier[] _itemIds;

		/// <summary>
		/// Ids - ids of the items to act upon
		///
		/// compatibility
		/// </summary>
		public IEnumerable<string> Ids
		{
			// Null identifiers and identifiers without an ItemId are dropped, so Count may be
			// smaller than the array. Returns null, not an empty sequence, when nothing was
			// received.
			get => _itemIds?.Where(i => i?.ItemId != null).Select(i => i.ItemId).ToArray();
			// Assigning null throws, because Select is called on the value directly; pass an empty
			// sequence to clear the list.
			set => _itemIds = value.Select(s => new ItemIdentifier(s)).ToArray();
		}


		/// <summary>
		/// ItemIds - ids of the items to act upon
		///
		/// compatibility
		//////
		public string[] ItemIds => Ids?.ToArray() ?? new string[0];
	}; // class RequestQuarByIds

	/// <summary>
	/// RequestQuarByIdsLabel - the REST/DELETE parameter transferred from frontend to server
	///
	/// If rather then throwing a bunch of parameters to a remote procedure call you hand a fully populated
	/// instance of this class
	//////
	[DataContract]
	[DebuggerDisplay("{GetType().Name,nq} parameter")]
	public class RequestQuarByIdsLabel:RequestQuarByIds
	{
		/// <summary>
		/// Serialized as a public field and not as a property.
		/// </summary>
		[DataMember(Name = "Label")]
		public string Label = String.Empty;

		/// <summary>
		/// Resets the field initializer, so a new instance carries a null Label until set or
		/// deserialized.
		/// </summary>
		public RequestQuarByIdsLabel()
		{
			Label = null;
		}
	}; // class RequestQuarByIdsLabel

	/// <summary>
	/// RequestQuarByIdsWithComment - the REST/DELETE parameter transferred from frontend to server
	///
	/// If rather then throwing a bunch of parameters to a remote procedure call you hand a fully populated
	/// instance of this class
	//////
	[DataContract]
	[DebuggerDisplay("{GetType().Name,nq} parameter")]
	public class RequestQuarByIdsWithComment:RequestQuarByIds
	{
		[DataMember(Name = "Comment")]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string Comment_ = null;

		/// <summary>
		/// Never returns null; a missing comment reads as an empty string.
		/// </summary>
		public string Comment => Comment_ ?? String.Empty;
	}; // class RequestQuarByIdsWithComment

	/// <summary>
	/// RequestQuarByIdsTargetLocation - the REST/DELETE parameter transferred from frontend to server
	///
	/// If rather then throwing a bunch of parameters to a remote procedure call you hand a fully populated
	/// instance of this class
	///
	/// This is a very first step towards TargetLocation. In general we need to know that for most
	/// Quarantine REST POST Actions to happen (e.g. Retransport and Retransport Targeted) as well as for
	/// injection into a non standard target location
	//////
	[DataContract]
	public class RequestQuarByIdsTargetLocation:RequestQuarByIds
	{
		[DataMember(Name="TargetLocation")]
		public string TargetLocation = String.Empty;
	}; // class RequestQuarByIdsTargetLocation

	/// <summary>
	/// RequestQuarByIdsWithInjectionTarget - REST/DELETE parameter transferred from frontend to server
	///
	/// If rather then throwing a bunch of parameters to a remote procedure call you hand a fully populated
	/// instance of this class
	///
	/// This is a very first step towards TargetLocation. In general we need to know that for most
	/// Quarantine REST POST Actions to happen (e.g. Retransport and Retransport Targeted) as well as for
	/// injection into a non standard target location
	//////
	[DataContract]
	[DebuggerDisplay("{GetType().Name,nq} parameter")]
	public class RequestQuarByIdsWithInjectionTarget:RequestQuarByIds
	{
		/// <summary>
		/// Nullable so that a request without an injection target stays apart from any defined
		/// value.
		/// </summary>
		[DataMember(Name = "InjectionTarget")]
		public InjectionTargetOption? InjectionTarget { get; set; }
	}; // class RequestQuarByIdsWithInjectionTarget

	[DataContract]
	[DebuggerDisplay("{GetType().Name,nq} parameter")]
	public class RequestQuarByIdsAdvanced: RequestQuarByIds
	{
		/// <summary>
		/// Unlike RequestQuarByFilterAdvanced there is no initializer, so this stays null when the
		/// JSON has no ReleaseOptions member.
		/// </summary>
		[ DataMember(Name = "ReleaseOptions") ] public ReleaseOptions ReleaseOptions { get; private set; }
	}; // class RequestQuarByIdsAdvanced


	/// <summary>
	/// RequestWithModel - the REST POST parameter transferred from frontend to server
	///
	/// In some cases tthe payload for a naked REST POST containing some sort of JSON serialized
	/// ModelClass. If so use this class to receive and deliver the incoming request
	//////
	[DataContract]
	[DebuggerDisplay("{GetType().Name,nq} containing {Entities.Count} entities")]
	public class RequestWithModel: RequestBaseAuthKey
	{
		/// <summary>
		/// Raw serialized entity strings; they are only parsed when Entities is read.
		/// </summary>
		[DataMember(Name = "Entities")]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string[] Entities_;

		//----------------------------------------------------------------------

		public JsonEntity.Collection Entities => JsonEntity.Import(Entities_, KnownSchemata_);

		//----------------------------------------------------------------------

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private static SellenorRFLSchemaSet KnownSchemata_;

		/// <summary>
		/// KnownSchemata - union of all schemas known to the application (warning not threadsafe anymore)
		//////
		public static SellenorRFLSchemaSet KnownSchemata
		{
			get
			{
				return KnownSchemata_;
			}
		}

		/// <summary>
		/// Runs once per AppDomain before first use; both roots register into the same set, so
		/// KnownSchemata is their union. The set is shared and mutable across threads.
		/// </summary>
		static RequestWithModel()
		{
			KnownSchemata_ = SellenorRFLSchemaSet.Create();
			TC.Root.RegisterSchema(KnownSchemata_);
			DBSchema.Root.RegisterSchema(KnownSchemata_);
		}
	}; // class RequestWithModel

	/// <summary>
	/// RequestWithUserData - used by the WebServices transferring a string with some UserData
	//////
	[DataContract]
	public class RequestWithUserData: RequestBaseAuthKey
	{
		[DataMember(Name = "UserData")]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string UserData_;

		public string UserData => UserData_;
	}; // class RequestWithUserData

	//----------------------------------------------------------------------

	/// <summary>
	/// RequestWithCollectionOfIds - a rather handy helper class
	///
	/// To reduce overhead this serializer is set to omit not explicitly marked properties.
	/// To create such a class it's sufficient to add the MemberSerializationAttribute to your
	/// class and add eligible attributes to all properties that you do want to be serialized.
	///
	/// By default the serializer does not complain about missing or unexpected members. This too can
	/// be changed via the serializer attributes
	//////
	[JsonObject(MemberSerialization.OptIn)]
	public class RequestWithCollectionOfIds<T>
	{
		/// <summary>
		/// OptIn means only members marked JsonProperty are read or written.
		/// </summary>
		[JsonProperty("Ids")] public IEnumerable<T> Ids { get; set; }
	}; // class RequestWithCollectionOfIds

	//----------------------------------------------------------------------

	/// <summary>
	/// XLSOptions - options to be used for conversion from CSV to XLS
	//////
	[DataContract]
	[DebuggerDisplay("{GetType().Name,nq}")]
	public class XLSOptions
	{
		/// <summary>
		/// XLSOptions - ctor
		//////
		public XLSOptions()
		{
			// Defaults that apply when SetWorkSheetNames gets null or empty arguments.
			DataWSName = "CSV Import";
			ChartWSName = "Chart";
			ChartOptions = new XLSChartOptions();
		}

		/// <summary>
		/// SetWorkSheetName - set work sheet names
		//////
		public void SetWorkSheetNames(string dataWSName, string chartWSName)
		{
			// Null or empty names keep the current value instead of clearing it, e.g. ("Data", "")
			// changes only the data sheet.
			if (!string.IsNullOrEmpty(dataWSName))
			{
				DataWSName = dataWSName;
			}
			if (!string.IsNullOrEmpty(chartWSName))
			{
				ChartWSName = chartWSName;
			}
		}

		//------------------------------------------------------------------------
		/// <summary>
		/// DataWSName - name of the work sheet containing the csv data
		//////
		[DataMember(Name = "DataWSName")]
		public string DataWSName;

		/// <summary>
		/// ChartWSName - name of the work sheet containing the chart data
		//////
		[DataMember(Name = "ChartWSName")]
		public string ChartWSName;

		/// <summary>
		/// ChartOptions - options for creation of a chart
		//////
		[DataMember(Name = "ChartOptions")]
		public XLSChartOptions ChartOptions;
	}; // class XLSOptions

	[DataContract]
	[DebuggerDisplay("{GetType().Name,nq}")]
	public class XLSChartOptions
	{
		/// <summary>
		/// XLSChartOptions - ctor
		//////
		public XLSChartOptions()
		{
			// A new instance is always a line chart with empty titles and automatic axis labels.
			Type = EChartType.LineChart;
			Title = "";
			Position = new XLSChartPosition();
			XAxisTitle = "";
			YAxisTitle = "";
			AutoLabeledAxis = true;
		}

		/// <summary>
		/// Overwrites every member, including the titles with their defaults when those arguments
		/// are omitted; pos is stored as given, even null.
		/// </summary>
		public void Set(EChartType type, string title, XLSChartPosition pos, string xAxisTitle = "",
			string yAxisTitle = "", bool autoLabeledAxis = true)
		{
			this.Type = type;
			this.Title = title;
			this.Position = pos;
			this.XAxisTitle = xAxisTitle;
			this.YAxisTitle = yAxisTitle;
			this.AutoLabeledAxis = autoLabeledAxis;
		}

		//------------------------------------------------------------------------
		/// <summary>
		/// Type - type of chart
		//////
		[DataMember(Name = "Type")]
		public EChartType Type;

		/// <summary>
		/// Title - chart's title
		//////
		[DataMember(Name = "Title")]
		public string Title;

		/// <summary>
		/// Position - position of the chart within the document
		//////
		[DataMember(Name = "Position")]
		public XLSChartPosition Position;

		/// <summary>
		/// XAxisTitle - axis title
		//////
		[DataMember(Name = "XAxisTitle")]
		public string XAxisTitle;

		/// <summary>
		/// YAxisTitle - axis title
		//////
		[DataMember(Name = "YAxisTitle")]
		public string YAxisTitle;

		/// <summary>
		/// AutoLabeledAxis - <code>true</code> to label the axis based on the according rows and cols
		/// header definition.
		//////
		[DataMember(Name = "AutoLabeledAxis")]
		public bool AutoLabeledAxis;
	}; // class XLSChartOptions

}; // namespace MelvoRa.Msx.Frontend.Serializing

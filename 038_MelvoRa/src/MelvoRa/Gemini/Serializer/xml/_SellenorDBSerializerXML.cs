/*
 * Builds an XML export of database entities. The constructor prepares a document holding a Root
 * element, a Tables element and namespace declarations. Each AddEntity call then files one Row
 * under a table element named after the entity's base table, and Done stamps a version key on
 * Root. CreateXmlElement turns an entity into a Row by filtering its schema elements and asking
 * CreateDataTextNode for each element's typed text and dt:dt attribute. One XmlNamespaceManager
 * per instance records which prefixes are already declared, and several methods report their
 * elapsed milliseconds through MethodTimeLogger.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Timer;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer;
using MelvoRa.Gemini.Serializer.xml.Diagnostics;

namespace MelvoRa.Gemini.Serializer.xml
{
	public class SellenorDBSerializerXML : ISerializer
	{
		/// <summary>
		/// UTF-8 without a byte order mark; used while Options.Encoding is left unchanged and
		/// whenever a null encoding reaches the Services writers.
		/// </summary>
		public static readonly Encoding DefaultEncoding = new UTF8Encoding(false);

		/// <summary>
		/// Shortcut that sets only SaveEmptyStrings; every other option keeps its default.
		/// </summary>
		public SellenorDBSerializerXML(bool saveEmptyStrings = true)
			: this(new Options {SaveEmptyStrings = saveEmptyStrings}) { }

		public SellenorDBSerializerXML(Options opt)
		{
			// Copies the caller's options, so later changes to that object do not affect this
			// serializer.
			_options = new Options(opt);

			var doc = new XmlDocument();
			_nsManager = new XmlNamespaceManager(doc.NameTable);
			// The declaration names the configured encoding, e.g. "utf-8" for the default, and
			// marks the document standalone.
			var decl = doc.CreateXmlDeclaration("1.0", _options.Encoding.WebName, "yes");
			doc.AppendChild(decl);
			var xmlRoot = doc.CreateElement("Root");
			doc.AppendChild(xmlRoot);
			// Registers the dt prefix in the shared manager and declares it on Root; SetAttribute
			// needs this registration to resolve "dt:dt" for every property.
			AddBasicNamespaces(xmlRoot, _nsManager);
			var tables = doc.CreateElement("Tables");
			xmlRoot.AppendChild(tables);
			// Declares the class schema chain on Tables and records it in the manager, so later
			// AddNamespaces walks that reach one of these class keys stop there.
			AddNamespaces(tables, _nsManager, SellenorDBEntity.ClassSchema);
			_tables = tables;
			_doc = doc;
		}

		#region Options Type

		public class Options
		{
			// ReSharper disable MemberCanBePrivate.Global

			public bool SaveEmptyStrings { get; set; } = true;

			public Encoding Encoding { get; set; } = DefaultEncoding;

			public bool IgnoreNonPersistant { get; set; } = true;

			public bool IgnoreMasterId { get; set; } = true;

			// ReSharper restore MemberCanBePrivate.Global

#pragma warning disable RCS1139 // Add summary element to documentation comment.

			public Options() { }

			/// <summary>
			/// Copies each option one by one; an option added to this class has to be copied here
			/// too, or every serializer falls back to its default.
			/// </summary>
			internal Options(Options other)
			{
				SaveEmptyStrings = other.SaveEmptyStrings;
				CryptEngine = other.CryptEngine;
				DateAsLocal = other.DateAsLocal;
				DurationWithMillis = other.DurationWithMillis;
				DurationWithDays = other.DurationWithDays;
				ChangedOnly = other.ChangedOnly;
				Encoding = other.Encoding;
				IgnoreNonPersistant = other.IgnoreNonPersistant;
				IgnoreMasterId = other.IgnoreMasterId;
			}

#pragma warning restore RCS1139 // Add summary element to documentation comment.

			/// <summary>
			/// Object used to encrypt some properties like passwords, economy, ... .
			/// </summary>
			public SellenorDBICrypt CryptEngine { get; set; }

			/// <summary>
			/// Controlls, if all dates are exported in UTC or in LOCAL time.
			/// </summary>
			public bool DateAsLocal { get; set; }

			/// <summary>
			/// Passed together with DurationWithDays to the AsString calls that format duration and
			/// timer values.
			/// </summary>
			public bool DurationWithMillis { get; set; }

			public bool DurationWithDays { get; set; }

			/// <summary>
			/// When set to true all entities with 'IsChanged = false' are NOT serialized.
			/// </summary>
			public bool ChangedOnly { get; set; }
		}

		#endregion Type

		#region Variables

		/// <summary>
		/// Counts rows appended by AddEntity; entities skipped under ChangedOnly are not counted.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long _count;

		/// <summary>
		/// Cached version key; the DataVersionKey getter fills it on first read when it is null or
		/// empty.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _dataVersionKey;

		/// <summary>
		/// The document that all AddEntity calls fill, exposed through Document.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly XmlDocument _doc;

		// ReSharper disable once CollectionNeverQueried.Local

		private readonly XmlNamespaceManager _nsManager;
		private readonly Options _options = new Options();
		/// <summary>
		/// The Tables element; every table element is created as its direct child.
		/// </summary>
		private readonly XmlElement _tables;

		#endregion Variables

		public override long Count => _count;

		public override SellenorDBICrypt CryptEngine
		{
			get => _options.CryptEngine;
			set => _options.CryptEngine = value;
		}

		/// <summary>
		/// Wraps the live document on every read rather than a snapshot, so later AddEntity or Done
		/// calls also show up through earlier wrappers.
		/// </summary>
		public SellenorXmlDocument Document => new SellenorXmlDocument(_doc, _options.Encoding);

		/// <summary>
		/// Set a version, which has to be used during serialization instead of generating a new one.
		/// </summary>
		public string DataVersionKey
		{
			// Reading creates and keeps a random key when none was set, so repeated reads return
			// the same value.
			private get
			{
				if (string.IsNullOrEmpty(_dataVersionKey))
				{
					_dataVersionKey = Services.CreateDataVersionKey();
				}
				return _dataVersionKey;
			}
			set => _dataVersionKey = value;
		}

		#region Serialize To Document
		/// <summary>
		/// Creates a serializer from opt and passes it with the context to
		/// Gemini.Serializer.Services.Serialize. It then returns the serializer's document paired
		/// with the configured encoding.
		/// </summary>
		public static SellenorXmlDocument Serialize(SellenorDBContext ctx, Options opt)
		{
			var ser = new SellenorDBSerializerXML(opt);
			Gemini.Serializer.Services.Serialize(ser, ctx);
			return ser.Document;
		}

		public static SellenorXmlDocument Serialize(SellenorDBDatabase db, Options opt)
		{
			// A new context caches all schemata before it is handed to the context overload.
			SellenorDBContext ctx = db.CreateContext();
			ctx.CacheAllSchemata(true);
			return Serialize(ctx, opt);
		}

		public static string SerializeToString(SellenorDBContext ctx, Options opt)
		{
			// The start is taken before the try and the end in finally, so the time is logged even
			// when serialization throws.
			long start = Stopwatch.GetTimestamp();
			try
			{
				return Services.ToString(Serialize(ctx, opt));
			}
			finally
			{
				long end = Stopwatch.GetTimestamp();
				// Stopwatch ticks are scaled to TimeSpan ticks. With a Stopwatch frequency of
				// 10,000,000 per second the factor is 1.0, so 25,000,000 ticks give 2.5 seconds
				// and 2500 milliseconds are logged; the long cast cuts off fractions.
				long proc = end - start;

				// ReSharper disable once RedundantCast
				var ts = new TimeSpan((long) (MethodTimer.MethodTimerHelper.TimestampToTicks * proc));
				// Reflection finds this overload by its parameter types, so the log entry names
				// the exact method.
				var mi = typeof(SellenorDBSerializerXML).GetMethod("SerializeToString", new[] { typeof(SellenorDBContext), typeof(Options) });
				MethodTimeLogger.Log(mi, (long) ts.TotalMilliseconds);
			}
		}

		public static string SerializeToString(SellenorDBDatabase db, Options opt)
		{
			long start = Stopwatch.GetTimestamp();
			try
			{
				return Services.ToString(Serialize(db, opt));
			}
			finally
			{
				long end = Stopwatch.GetTimestamp();
				long proc = end - start;
				// ReSharper disable once RedundantCast
				var ts = new TimeSpan((long) (MethodTimer.MethodTimerHelper.TimestampToTicks * proc));
				var mi = typeof(SellenorDBSerializerXML).GetMethod("SerializeToString", new[] { typeof(SellenorDBDatabase), typeof(Options) });
				MethodTimeLogger.Log(mi, (long) ts.TotalMilliseconds);
			}
		}

		public static void SerializeToFile(SellenorDBContext ctx, SellenorDBICrypt cpt, string filename, bool saveEmptyStrings = true)
		{
			// Only the crypt engine and the empty-string choice are set; encoding and every other
			// option keep their defaults, so the file is UTF-8 without a byte order mark.
			Services.ToFile(Serialize(ctx, new Options {CryptEngine = cpt, SaveEmptyStrings = saveEmptyStrings}), filename);
		}

		public static string SerializeSingleObject(SellenorDBEntity entity, Options opt)
		{
			long start = Stopwatch.GetTimestamp();
			try
			{
				// The serializer supplies only its options, crypt engine and namespace manager;
				// the row goes into a separate document, and Count and the serializer's own
				// document stay unchanged.
				var ser = new SellenorDBSerializerXML(opt);
				var doc = new XmlDocument();
				XmlElement element = ser.CreateXmlElement(entity, doc);
				// With a null manager both helpers only write xmlns attributes, so the row
				// declares dt and its entity's whole schema chain itself.
				AddBasicNamespaces(element, null);
				AddNamespaces(element, null, entity.Schema);
				doc.AppendChild(element);
				// The single row becomes the document element; no declaration and no
				// DataVersionKey are written.
				return Services.ToString(doc, opt.Encoding);
			}
			finally
			{
				long end = Stopwatch.GetTimestamp();
				long proc = end - start;
				// ReSharper disable once RedundantCast
				var ts = new TimeSpan((long) (MethodTimer.MethodTimerHelper.TimestampToTicks * proc));
				var mi = typeof(SellenorDBSerializerXML).GetMethod("SerializeSingleObject", new[] { typeof(SellenorDBEntity), typeof(Options) });
				MethodTimeLogger.Log(mi, (long) ts.TotalMilliseconds);
			}
		}
		#endregion Serialize To Document

		#region (Private) Object/Function Helper

		internal static void AddBasicNamespaces(XmlElement elem, XmlNamespaceManager nsManager)
		{
			// The manager is optional, but the xmlns:dt attribute is written on elem in every
			// case.
			nsManager?.AddNamespace("dt", "urn:schemas-microsoft-com:datatypes");
			elem.SetAttribute("xmlns:dt", "urn:schemas-microsoft-com:datatypes");
		}

		private static void SetAttribute(XmlElement elem, string name, string value, XmlNamespaceManager nsManager)
		{
			// The attribute is created in the namespace bound to the name's prefix, so nsManager
			// has to know that prefix.
			XmlAttribute attr = elem.OwnerDocument.CreateAttribute(name, LookupNamespace(name, nsManager));
			attr.Value = value;
			elem.SetAttributeNode(attr);
		}

		/// <summary>
		/// "a:b" => "urn:schemas-microsoft-com:datatypes"
		/// </summary>
		/// <param name="name">"a:b"</param>
		/// <param name="nsManager">"a" gets looked up"</param>
		/// <returns>"urn:schemas-microsoft-com:datatypes"</returns>
		private static string LookupNamespace(string name, XmlNamespaceManager nsManager)
		{
			// Takes the text before the first colon, e.g. "dt" from "dt:dt". A name without a
			// colon makes IndexOf return -1 and Substring throw, and a prefix the manager does not
			// know yields null.
			string prefix = name.Substring(0, name.IndexOf(":", StringComparison.Ordinal));
			return nsManager.LookupNamespace(prefix);
		}

		internal static void AddNamespaces(XmlElement elem, XmlNamespaceManager nsManager, SellenorRFLSchema schema)
		{
			// Walks from the given schema up through its parents. With a manager, the walk stops
			// at the first class key already registered, and ancestors beyond it are not visited;
			// each newly registered key is also declared on elem. Without a manager, every level
			// is declared.
			for (SellenorRFLSchema rfl = schema; rfl != null; rfl = rfl.Parent)
			{
				if (nsManager != null)
				{
					if (nsManager.HasNamespace(rfl.ClassKey.Value))
					{
						break;
					}
					nsManager.AddNamespace(rfl.ClassKey.Value, rfl.NameSpace.Value);
				}
				elem.SetAttribute("xmlns:" + rfl.ClassKey.Value, rfl.NameSpace.Value);
			}
		}

		private static string GetElementName(SellenorRFLSchemaElement element)
		{
			string name;
			// The suffix check ignores case, e.g. "Owner_RefId" loses its last 6 characters, the
			// length of "_refid", and becomes "owner"; every result is lower case.
			if (element.Name.EndsWith("_refid", StringComparison.OrdinalIgnoreCase))
			{
				name = element.Name.Substring(0, element.Name.Length - 6);
			}
			else
			{
				name = element.Name;
			}
			return name.ToLowerInvariant();
		}

		#endregion

		/// <summary>
		/// Reads one property of entity, sets a dt:dt type attribute on parent and returns the
		/// value as a text node. A null result with appendChild still true means an empty element
		/// is kept; appendChild set to false tells the caller to drop the element.
		/// </summary>
		private static XmlText CreateDataTextNode(SellenorDBEntity entity, SellenorRFLSchemaElement element, XmlElement parent, XmlNamespaceManager nsManager, Options opt, SellenorDBICrypt cpt, ref bool appendChild)
		{
			long start = Stopwatch.GetTimestamp();
			try
			{
				XmlDocument doc = parent.OwnerDocument;
				TypeCode typeCode = Type.GetTypeCode(element.Type);
				// Built-in type codes are checked first; the relation and complex-type checks
				// below are reached only when the type code matches none of these cases.
				switch (typeCode)
				{
					case TypeCode.Int32:
						element.GetData(entity, out int val32);
						SetAttribute(parent, "dt:dt", "i4", nsManager);
						return doc.CreateTextNode(val32.ToString());

					case TypeCode.Int64:
						element.GetData(entity, out long val64);
						SetAttribute(parent, "dt:dt", "i4", nsManager);
						return doc.CreateTextNode(val64.ToString());

					case TypeCode.String:
						element.GetData(entity, out string str);
						SetAttribute(parent, "dt:dt", "string", nsManager);
						if (string.IsNullOrEmpty(str))
						{
							// A null or empty string yields an element with only its type
							// attribute, and the element is kept only when SaveEmptyStrings is
							// set.
							appendChild = opt.SaveEmptyStrings;
							return null;
						}
						// Encryption applies only to elements marked Crypted and only when an
						// engine is set; otherwise the plain value is written.
						if (element.Crypted && cpt != null)
						{
							cpt.Encrypt(ref str);
						}
						return doc.CreateTextNode(str);

					case TypeCode.Boolean:
						element.GetData(entity, out bool bol);
						SetAttribute(parent, "dt:dt", "boolean", nsManager);
						// Booleans are written as "1" or "0".
						return doc.CreateTextNode(bol ? "1" : "0");
				}
				if (element.IsRelationSE)
				{
					// A relation is written as the id number it yields when read as a long.
					element.GetData(entity, out long mid);
					SetAttribute(parent, "dt:dt", "i4", nsManager);
					return doc.CreateTextNode(mid.ToString());
				}
				if (element.Type == SellenorDBDatabaseXML.ComplexType.ByteArray)
				{
					element.GetData(entity, out byte[] bytes);
					SetAttribute(parent, "dt:dt", "bin.hex", nsManager);
					string hex = MelvoRa.Cymerel.Util.Services.ToHexString(bytes, string.Empty, string.Empty, true);
					return doc.CreateTextNode(hex);
				}
				if (element.Type == SellenorDBDatabaseXML.ComplexType.SellenorDateTime)
				{
					element.GetData(entity, out SellenorDateTime date);
					// A missing date is written as the text of InvalidDateTime instead of leaving
					// the element out.
					if (date == null)
					{
						date = SellenorDateTime.InvalidDateTime;
					}
					SetAttribute(parent, "dt:dt", "dateTime", nsManager);
					return doc.CreateTextNode(date.AsString(false, opt.DateAsLocal));
				}
				if (element.Type == SellenorDBDatabaseXML.ComplexType.SellenorDuration)
				{
					element.GetData(entity, out SellenorDuration dur);
					if (dur == null)
					{
						// A missing duration is written as a default-constructed one, so the
						// element always carries text.
						dur = new SellenorDuration();
					}
					SetAttribute(parent, "dt:dt", "string", nsManager);
					return doc.CreateTextNode(dur.AsString(opt.DurationWithMillis, opt.DurationWithDays));
				}
				if (element.Type == SellenorDBDatabaseXML.ComplexType.SellenorTimer)
				{
					element.GetData(entity, out SellenorTimer timer);
					// A missing timer is replaced by one built from a null string before
					// formatting.
					timer = timer ?? new SellenorTimer((string) null);
					SetAttribute(parent, "dt:dt", "string", nsManager);
					return doc.CreateTextNode(timer.AsString(opt.DurationWithMillis, opt.DurationWithDays));
				}
				if (element.Type == SellenorDBDatabaseXML.ComplexType.SellenorWStringArray)
				{
					element.GetData(entity, out SellenorWStringArray warr);
					// A missing array is written as the empty array's text.
					warr = warr ?? SellenorWStringArray.Empty;
					SetAttribute(parent, "dt:dt", "string", nsManager);
					// The array is joined with the element's SplitChar before the optional
					// encryption, so the whole joined text is encrypted as one value.
					string  str = warr.AsString(element.SplitChar);
					if (element.Crypted && cpt != null)
					{
						cpt.Encrypt(ref str);
					}
					return doc.CreateTextNode(str);
				}

				// Types not handled above produce no text and tell the caller to leave the element
				// out.
				appendChild = false;
				return null;
			}
			finally
			{
				long end = Stopwatch.GetTimestamp();
				long proc = end - start;
				// ReSharper disable once RedundantCast
				var ts = new TimeSpan((long) (MethodTimer.MethodTimerHelper.TimestampToTicks * proc));
				// BindingFlags and the by-ref bool type are needed to find this private static
				// method for the log entry.
				var mi = typeof(SellenorDBSerializerXML).GetMethod("CreateDataTextNode", BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(SellenorDBEntity), typeof(SellenorRFLSchemaElement), typeof(XmlElement), typeof(XmlNamespaceManager), typeof(Options), typeof(SellenorDBICrypt), typeof(bool).MakeByRefType() }, null);
				MethodTimeLogger.Log(mi, (long) ts.TotalMilliseconds);
			}
		}

		/// <summary>
		/// Instance shortcut that supplies this serializer's manager, options and crypt engine.
		/// </summary>
		private XmlElement CreateXmlElement(SellenorDBEntity entity, XmlDocument doc)
		{
			return CreateXmlElement(entity, doc, _nsManager, _options, CryptEngine);
		}

		/// <summary>
		/// Builds one Row: first a pbs:classkey child holding the upper-cased class key, then one
		/// child per schema element that passes the filters below. The pbs and dt prefixes are
		/// resolved through nsManager, so it must already know both.
		/// </summary>
		internal static XmlElement CreateXmlElement(SellenorDBEntity entity, XmlDocument doc, XmlNamespaceManager nsManager, Options opt, SellenorDBICrypt cpt)
		{
			long start = Stopwatch.GetTimestamp();
			try
			{
				var row = doc.CreateElement("Row");
				var pbsClassKey = doc.CreateElement("pbs:classkey", LookupNamespace("pbs:classkey", nsManager));
				SetAttribute(pbsClassKey, "dt:dt", "string", nsManager);

				XmlText txtClassKey = doc.CreateTextNode(entity.Schema.ClassKey.Value.ToUpperInvariant());
				pbsClassKey.AppendChild(txtClassKey);
				row.AppendChild(pbsClassKey);

				foreach (SellenorRFLSchemaElement element in Gemini.Serializer.Services.GetAttributesToSerialize(entity, opt.ChangedOnly))
				{
					// Filters in order: virtual elements are always skipped, non-persistent ones
					// when IgnoreNonPersistant is set, auto-increment ones while the entity is
					// unsaved, and master-flagged ones when IgnoreMasterId is set.
					if (!element.IsOf(NUM.PRP_VIRTUAL))
					{
						if (!opt.IgnoreNonPersistant || element.IsPersistantProp())
						{
							if (!element.Is(NUM.PRP_AUTOINCREMENT) || !entity.IsUnsaved)
							{
								if (!opt.IgnoreMasterId || (element.Flags & NUM.PRP_MASTER) == 0)
								{
									// Combines the owning schema's class key with the cleaned
									// property name, e.g. key "abc" and "Owner_RefId" give
									// "abc:owner", created in that schema's namespace.
									string key = element.OwningSchema.ClassKey.Value + ":" + GetElementName(element);
									XmlElement prop = doc.CreateElement(key, element.OwningSchema.NameSpace.Value);
									bool appendChild = true;
									// appendChild starts true, and only CreateDataTextNode can
									// change it.
									XmlText text = CreateDataTextNode(entity, element, prop, nsManager, opt, cpt, ref appendChild);
									if (text != null)
									{
										prop.AppendChild(text);
									}
									if (appendChild)
									{
										row.AppendChild(prop);
									}
								}
							}
						}
					}
				}
				return row;
			}
			finally
			{
				long end = Stopwatch.GetTimestamp();
				long proc = end - start;
				// ReSharper disable once RedundantCast
				var ts = new TimeSpan((long) (MethodTimer.MethodTimerHelper.TimestampToTicks * proc));
				var mi = typeof(SellenorDBSerializerXML).GetMethod("CreateXmlElement", BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(SellenorDBEntity), typeof(XmlDocument), typeof(XmlNamespaceManager), typeof(Options), typeof(SellenorDBICrypt) }, null);
				MethodTimeLogger.Log(mi, (long) ts.TotalMilliseconds);
			}
		}

		#region SQL IExportor Implementation

		/// <summary>
		/// Does nothing; namespaces are declared per entity in AddEntity instead.
		/// </summary>
		public override void AddSchema(SellenorRFLSchema schema) { }

		public override void AddEntity(SellenorDBEntity entity, SellenorRFLSchema schema)
		{
			long start = Stopwatch.GetTimestamp();
			try
			{
				// Under ChangedOnly an unchanged entity adds no row and no table element, and it
				// is not counted.
				if (_options.ChangedOnly && !entity.IsChanged)
				{
					return;
				}

				// Rows of every schema that shares a base table name end up in the same table
				// element.
				XmlElement table = Services.GrantChildNode(_tables, schema.Base.TableName.Value);
				// Because the manager is shared, a class key declared for one table is not
				// declared again on any later table.
				AddNamespaces(table, _nsManager, entity.Schema);
				XmlElement row = CreateXmlElement(entity, table.OwnerDocument);
				table.AppendChild(row);
				_count++;
			}
			finally
			{
				long end = Stopwatch.GetTimestamp();
				long proc = end - start;
				// ReSharper disable once RedundantCast
				var ts = new TimeSpan((long) (MethodTimer.MethodTimerHelper.TimestampToTicks * proc));
				var mi = typeof(SellenorDBSerializerXML).GetMethod("AddEntity", new[] { typeof(SellenorDBEntity), typeof(SellenorRFLSchema) });
				MethodTimeLogger.Log(mi, (long) ts.TotalMilliseconds);
			}
		}

		public override void Done()
		{
			// Stamps the version key on Root; a random key is created here if none was set.
			_doc.DocumentElement.SetAttribute("DataVersionKey", DataVersionKey);
		}

		#endregion SQL IExportor Implementation
	}
}

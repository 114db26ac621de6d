using TC;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using OBDALIA;
using OBDALIA.Poco;

#pragma warning disable  // Disable all warnings

namespace OBDALIA
{
    namespace Poco
    {
        using TC.Poco;
        /// <summary>
        ///  This class represents a PdfCrypt2Image object.
        /// </summary>
        public class PdfCrypt2Image : SellenorDBEntityTC
        {
            /// <summary>
            ///   This property contains the value of the DisplayName member.
            /// </summary>
            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string DisplayName;
            
            /// <summary>
            ///   This property contains the value of the AttachmentName member.
            /// </summary>
            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string AttachmentName;
            
            /// <summary>
            ///   This property contains the value of the Data member.
            /// </summary>
            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public byte[] Data;
            
            /// <summary>
            ///   This property contains the value of the Reference member.
            /// </summary>
            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string Reference;
            
            /// <summary>
            ///   This property contains the value of the Height member.
            /// </summary>
            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public long? Height;
            
            /// <summary>
            ///   This property contains the value of the Width member.
            /// </summary>
            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public long? Width;
            
            /// <summary>
            ///   This property contains the value of the ImageFormat member.
            /// </summary>
            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public long? ImageFormat;
            
            /// <summary>
            ///   This property contains the value of the Size member.
            /// </summary>
            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public long? Size;
            
            /// <summary>
            ///   This property contains the value of the Comment member.
            /// </summary>
            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string Comment;
            
            /// <summary>
            ///   This property contains the value of the Templates multiple reference member.
            /// </summary>
            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public List<PdfCrypt2Tpl> Templates;
            
            /// <summary>
            ///   This property contains the reference object of the Templates multiple reference member.
            /// </summary>
            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public List<PdfCrypt2Tpl.ReferenceObject> Templates_Ref;
            
            /// <summary>
            ///   This constructor creates a new PdfCrypt2Image object.
            /// </summary>
            public PdfCrypt2Image()
            {
                // Registering the key with a null value matters. Because the key exists,
                // FillAutomatically reads Templates as reference objects into Templates_Ref, and
                // ExportReferencedObjects writes them back from Templates_Ref. A non-null handler
                // switches both directions to full embedded PdfCrypt2Tpl objects. Removing the key
                // turns off all template handling on import.
                ImportReferenceHandling[TC.PdfCrypt2Image.MemberSchema.Templates] = null;
                // The export key is only consulted for protection when the import key is absent,
                // because ProtectAutomatically and UnprotectAutomatically check the import key
                // first.
                ExportReferenceHandling[TC.PdfCrypt2Image.MemberSchema.Templates] = null;
            }
            
            /// <summary>
            ///   This method creates a 'reference object' from the given PdfCrypt2Image object.
            /// </summary>
            public PdfCrypt2Image.ReferenceObject AsReferenceObject()
            {
                return new PdfCrypt2Image.ReferenceObject(this);
            }
            
            /// <summary>
            ///   This method creates a 'reference string' from the given reference schema.
            /// </summary>
            /// <param name="schema">This is the input schema to use.</param>
            /// <returns>Returns a string for a given schema.</returns>
            public static string CreateReference(SellenorRFLSchema schema)
            {
                // The result is the upper-cased class key, an underscore and a unique suffix. For
                // example, a class key of "abc" gives "ABC_" followed by the string from
                // StringTools. ToUpperInvariant keeps the prefix the same under every culture.
                return schema.ClassKey.Value.ToUpperInvariant() + "_" + StringTools.CreateUniqueString();
            }
            
            /// <summary>
            /// Copies the entity into this object. Each scalar member is skipped when its
            /// Gemini2Poco ignore flag is set, and then keeps whatever value it already had.
            /// </summary>
            protected override void FillAutomatically(SellenorDBEntity e, bool noid)
            {
                // The entity must be a TC.PdfCrypt2Image, otherwise the cast throws
                // InvalidCastException.
                var o = (TC.PdfCrypt2Image) e;
                base.FillAutomatically(o, noid);

                if (DisplayName_Gemini2Poco_Ignore == false) {
                    DisplayName = o.DisplayName;
                }

                if (AttachmentName_Gemini2Poco_Ignore == false) {
                    AttachmentName = o.AttachmentName;
                }

                if (Data_Gemini2Poco_Ignore == false) {
                    Data = o.Data;
                }

                if (Reference_Gemini2Poco_Ignore == false) {
                    Reference = o.Reference;
                }

                if (Height_Gemini2Poco_Ignore == false) {
                    Height = o.Height;
                }

                if (Width_Gemini2Poco_Ignore == false) {
                    Width = o.Width;
                }

                if (ImageFormat_Gemini2Poco_Ignore == false) {
                    ImageFormat = o.ImageFormat;
                }

                if (Size_Gemini2Poco_Ignore == false) {
                    Size = o.Size;
                }

                if (Comment_Gemini2Poco_Ignore == false) {
                    Comment = o.Comment;
                }

                // Templates are copied only when a handling entry is registered. Their shape
                // depends on the entry's value, not on the ignore flags.
                if (ImportReferenceHandling.ContainsKey(TC.PdfCrypt2Image.MemberSchema.Templates))
                {
                    var list = o.Templates;
                    // With an empty list, neither Templates nor Templates_Ref is assigned, so both
                    // keep their previous value, which is null on a fresh object.
                    if (list.Count > 0) {
                        var ir = ImportReferenceHandling[TC.PdfCrypt2Image.MemberSchema.Templates];
                        // A null handler means only reference objects are built and Templates is
                        // left untouched. A non-null handler builds full templates through
                        // FillEmbedded and leaves Templates_Ref untouched.
                        if (ir == null) {
                            Templates_Ref = new List<PdfCrypt2Tpl.ReferenceObject>();
                            foreach (var e1 in list) {
                                var r = new PdfCrypt2Tpl.ReferenceObject();
                                r.Fill(e1);
                                Templates_Ref.Add(r);
                            }
                        } else {
                            Templates = new List<PdfCrypt2Tpl>();
                            foreach (var e1 in list) {
                                var p = new PdfCrypt2Tpl();
                                p.FillEmbedded(e1, noid, ir);
                                Templates.Add(p);
                            }
                        }
                    }
                }
            }
            
            /// <summary>
            /// Only embedded templates are protected. Reference objects carry no template data
            /// here, so a null handler returns without touching them.
            /// </summary>
            protected override void ProtectAutomatically(IDataProtector dataProtector)
            {
                if (Templates == null) return;
                // The import entry takes precedence. When it exists, the export entry is ignored
                // even if it holds a handler.
                if (ImportReferenceHandling.ContainsKey(TC.PdfCrypt2Image.MemberSchema.Templates)) {
                    if (ImportReferenceHandling[TC.PdfCrypt2Image.MemberSchema.Templates] == null) return;
                    foreach (var el in Templates) {
                        // Null entries in the list are skipped rather than causing a failure.
                        if (el == null) continue;
                        el.Protect(dataProtector);
                    }
                } else {
                    // With no import entry, protection depends on the export entry. If that entry
                    // is also missing or null, nothing is protected.
                    if (!ExportReferenceHandling.ContainsKey(TC.PdfCrypt2Image.MemberSchema.Templates)) return;
                    if (ExportReferenceHandling[TC.PdfCrypt2Image.MemberSchema.Templates] == null) return;
                    foreach (var el in Templates) {
                        if (el == null) continue;
                        el.Protect(dataProtector);
                    }
                }
            }

            /// <summary>
            /// This must mirror ProtectAutomatically exactly, so that every template protected
            /// there is unprotected here and no other.
            /// </summary>
            protected override void UnprotectAutomatically(IDataProtector dataProtector)
            {
                if (Templates == null) return;
                if (ImportReferenceHandling.ContainsKey(TC.PdfCrypt2Image.MemberSchema.Templates)) {
                    if (ImportReferenceHandling[TC.PdfCrypt2Image.MemberSchema.Templates] == null) return;
                    foreach (var el in Templates) {
                        if (el == null) continue;
                        el.Unprotect(dataProtector);
                    }
                } else {
                    if (!ExportReferenceHandling.ContainsKey(TC.PdfCrypt2Image.MemberSchema.Templates)) return;
                    if (ExportReferenceHandling[TC.PdfCrypt2Image.MemberSchema.Templates] == null) return;
                    foreach (var el in Templates) {
                        if (el == null) continue;
                        el.Unprotect(dataProtector);
                    }
                }
            }
            
            /// <summary>
            ///   Gemini -&gt; Poco Serializing. 
            ///   This property is only used internally. Do not modify.
            /// </summary>
            [JsonIgnore]
            protected bool DisplayName_Gemini2Poco_Ignore {get; set;}
            
            /// <summary>
            ///   Gemini -&gt; Poco Serializing. 
            ///   This property is only used internally. Do not modify.
            /// </summary>
            [JsonIgnore]
            protected bool AttachmentName_Gemini2Poco_Ignore {get; set;}
            
            /// <summary>
            ///   Gemini -&gt; Poco Serializing. 
            ///   This property is only used internally. Do not modify.
            /// </summary>
            [JsonIgnore]
            protected bool Data_Gemini2Poco_Ignore {get; set;}
            
            /// <summary>
            ///   Gemini -&gt; Poco Serializing. 
            ///   This property is only used internally. Do not modify.
            /// </summary>
            [JsonIgnore]
            protected bool Reference_Gemini2Poco_Ignore {get; set;}
            
            /// <summary>
            ///   Gemini -&gt; Poco Serializing. 
            ///   This property is only used internally. Do not modify.
            /// </summary>
            [JsonIgnore]
            protected bool Height_Gemini2Poco_Ignore {get; set;}
            
            /// <summary>
            ///   Gemini -&gt; Poco Serializing. 
            ///   This property is only used internally. Do not modify.
            /// </summary>
            [JsonIgnore]
            protected bool Width_Gemini2Poco_Ignore {get; set;}
            
            /// <summary>
            ///   Gemini -&gt; Poco Serializing. 
            ///   This property is only used internally. Do not modify.
            /// </summary>
            [JsonIgnore]
            protected bool ImageFormat_Gemini2Poco_Ignore {get; set;}
            
            /// <summary>
            ///   Gemini -&gt; Poco Serializing. 
            ///   This property is only used internally. Do not modify.
            /// </summary>
            [JsonIgnore]
            protected bool Size_Gemini2Poco_Ignore {get; set;}
            
            /// <summary>
            ///   Gemini -&gt; Poco Serializing. 
            ///   This property is only used internally. Do not modify.
            /// </summary>
            [JsonIgnore]
            protected bool Comment_Gemini2Poco_Ignore {get; set;}

            /// <summary>
            /// Turns off all scalar copies from the entity. Templates are not affected, because
            /// they are governed by ImportReferenceHandling.
            /// </summary>
            protected void DeactivateAllGemini2Poco()
            {
                DisplayName_Gemini2Poco_Ignore = true;
                AttachmentName_Gemini2Poco_Ignore = true;
                Data_Gemini2Poco_Ignore = true;
                Reference_Gemini2Poco_Ignore = true;
                Height_Gemini2Poco_Ignore = true;
                Width_Gemini2Poco_Ignore = true;
                ImageFormat_Gemini2Poco_Ignore = true;
                Size_Gemini2Poco_Ignore = true;
                Comment_Gemini2Poco_Ignore = true;
            }
            
            /// <summary>
            ///   Poco -&gt; Gemini Serializing. 
            ///   This property is only used internally. Do not modify.
            /// </summary>
            [JsonIgnore]
            protected bool DisplayName_Poco2Gemini_Ignore {get; set;}
            
            /// <summary>
            ///   Poco -&gt; Gemini Serializing. 
            ///   This property is only used internally. Do not modify.
            /// </summary>
            [JsonIgnore]
            protected bool AttachmentName_Poco2Gemini_Ignore {get; set;}
            
            /// <summary>
            ///   Poco -&gt; Gemini Serializing. 
            ///   This property is only used internally. Do not modify.
            /// </summary>
            [JsonIgnore]
            protected bool Data_Poco2Gemini_Ignore {get; set;}
            
            /// <summary>
            ///   Poco -&gt; Gemini Serializing. 
            ///   This property is only used internally. Do not modify.
            /// </summary>
            [JsonIgnore]
            protected bool Reference_Poco2Gemini_Ignore {get; set;}
            
            /// <summary>
            ///   Poco -&gt; Gemini Serializing. 
            ///   This property is only used internally. Do not modify.
            /// </summary>
            [JsonIgnore]
            protected bool Height_Poco2Gemini_Ignore {get; set;}
            
            /// <summary>
            ///   Poco -&gt; Gemini Serializing. 
            ///   This property is only used internally. Do not modify.
            /// </summary>
            [JsonIgnore]
            protected bool Width_Poco2Gemini_Ignore {get; set;}
            
            /// <summary>
            ///   Poco -&gt; Gemini Serializing. 
            ///   This property is only used internally. Do not modify.
            /// </summary>
            [JsonIgnore]
            protected bool ImageFormat_Poco2Gemini_Ignore {get; set;}
            
            /// <summary>
            ///   Poco -&gt; Gemini Serializing. 
            ///   This property is only used internally. Do not modify.
            /// </summary>
            [JsonIgnore]
            protected bool Size_Poco2Gemini_Ignore {get; set;}
            
            /// <summary>
            ///   Poco -&gt; Gemini Serializing. 
            ///   This property is only used internally. Do not modify.
            /// </summary>
            [JsonIgnore]
            protected bool Comment_Poco2Gemini_Ignore {get; set;}

            /// <summary>
            /// Turns off all scalar writes to the entity. Templates are not affected, because they
            /// are governed by ExportReferenceHandling.
            /// </summary>
            protected void DeactivateAllPoco2Gemini()
            {
                DisplayName_Poco2Gemini_Ignore = true;
                AttachmentName_Poco2Gemini_Ignore = true;
                Data_Poco2Gemini_Ignore = true;
                Reference_Poco2Gemini_Ignore = true;
                Height_Poco2Gemini_Ignore = true;
                Width_Poco2Gemini_Ignore = true;
                ImageFormat_Poco2Gemini_Ignore = true;
                Size_Poco2Gemini_Ignore = true;
                Comment_Poco2Gemini_Ignore = true;
            }

            /// <summary>
            /// Writes scalar members onto the entity. A null member is never written, so null means
            /// "leave the entity value unchanged", and this path cannot clear a value.
            /// </summary>
            public override void ExportToGeminiObject(SellenorDBEntity entity)
            {
                // The entity must be a TC.PdfCrypt2Image, otherwise the cast throws
                // InvalidCastException.
                var o = (TC.PdfCrypt2Image) entity;
                base.ExportToGeminiObject(o);

                if (DisplayName_Poco2Gemini_Ignore == false && DisplayName != null) {
                    o.DisplayName = DisplayName;
                }

                if (AttachmentName_Poco2Gemini_Ignore == false && AttachmentName != null) {
                    o.AttachmentName = AttachmentName;
                }

                if (Data_Poco2Gemini_Ignore == false && Data != null) {
                    o.Data = Data;
                }

                if (Reference_Poco2Gemini_Ignore == false && Reference != null) {
                    o.Reference = Reference;
                }

                // The null check above guarantees that Value does not throw here.
                if (Height_Poco2Gemini_Ignore == false && Height != null) {
                    o.Height = Height.Value;
                }

                if (Width_Poco2Gemini_Ignore == false && Width != null) {
                    o.Width = Width.Value;
                }

                if (ImageFormat_Poco2Gemini_Ignore == false && ImageFormat != null) {
                    o.ImageFormat = ImageFormat.Value;
                }

                if (Size_Poco2Gemini_Ignore == false && Size != null) {
                    o.Size = Size.Value;
                }

                if (Comment_Poco2Gemini_Ignore == false && Comment != null) {
                    o.Comment = Comment;
                }
            }

            /// <summary>
            /// Writes the template links. A non-null handler writes the full objects from
            /// Templates, and a null handler writes references from Templates_Ref. With no entry,
            /// nothing is written.
            /// </summary>
            public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
            {
                var o = (TC.PdfCrypt2Image) entity;
                base.ExportReferencedObjects(ctx, o);

                if (ExportReferenceHandling.ContainsKey(TC.PdfCrypt2Image.MemberSchema.Templates)) {
                    var eh = ExportReferenceHandling[TC.PdfCrypt2Image.MemberSchema.Templates];
                    if (eh != null) {
                        // A null list leaves the entity's templates as they are. An empty list is
                        // still passed on.
                        if (Templates != null) {
                            // The change log entry is recorded from this object before
                            // SetMultiObject updates the entity's collection. LogAsReference from
                            // the handler decides how the entries are logged.
                            Services.SetChangeLogObject<PdfCrypt2Image, PdfCrypt2Tpl>(this, TC.PdfCrypt2Image.MemberSchema.Templates, Templates, eh.LogAsReference);
                            // IsCreating(o) tells SetMultiObject whether the owning entity is
                            // being created.
                            Services.SetMultiObject<PdfCrypt2Tpl, TC.PdfCrypt2Tpl>(ctx, Templates, o, TC.PdfCrypt2Image.MemberSchema.Templates, IsCreating(o), eh);
                        }
                    } else {
                        // Only Templates_Ref is used in this branch. Any full objects in Templates
                        // are ignored when the handler is null.
                        if (Templates_Ref != null) {
                            Services.SetChangeLogReference<PdfCrypt2Image, PdfCrypt2Tpl.ReferenceObject>(this, TC.PdfCrypt2Image.MemberSchema.Templates, Templates_Ref);
                            Services.SetMultiReference<PdfCrypt2Tpl.ReferenceObject, TC.PdfCrypt2Tpl>(ctx, Templates_Ref, o, TC.PdfCrypt2Image.MemberSchema.Templates);
                        }
                    }
                }
            }
            
            /// <summary>
            ///  This class is the reference object for PdfCrypt2Image. 
            /// </summary>
            public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
            {
                /// <summary>
                ///   This constructor creates an instance of the reference object.
                /// </summary>
                public ReferenceObject()
                {
                    
                }
                
                /// <summary>
                ///   This constructor creates an instance of the reference object.
                ///   It fills the object with data from the given PoCo object.
                /// </summary>
                /// <param name="image">The input object.</param>
                public ReferenceObject(PdfCrypt2Image image)
                {
                    // A reference object carries only the ID and the display name, not the image
                    // data.
                    ObjectID = image.ID;
                    DisplayName = image.DisplayName;
                }
            
                /// <summary>
                /// Only DisplayName is copied here. The remaining reference fields are filled by
                /// the base call.
                /// </summary>
                protected override void FillAutomatically(SellenorDBEntity e)
                {
                    var o = (TC.PdfCrypt2Image) e;
                    base.FillAutomatically(o);
                    DisplayName = o.DisplayName;
                }
            }
        }
    }
}

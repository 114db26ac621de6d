/*
 * Defines the data shapes for a trailer preview: a request with sender, recipient, subject, text
 * and HTML bodies and display options, and a response with the rendered subject and bodies plus
 * optional images, attachments and job names. The response builds its image and attachment lists
 * lazily through AddImage and AddAttachment. Until the first item is added, each list stays null,
 * and Newtonsoft.Json leaves it out of the serialized output.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments.Preview 
{
    public class Attachment
    {
        public Attachment(string name, string contentType, byte[] data)
        {
            Name = name;
            ContentType = contentType;
            Data = data;
        }

        public string Name {get; set;}
        public string ContentType {get; set;}
        public byte[] Data {get; set;}
    }

    /// <summary>
    /// Identified by a content ID rather than by a file name as Attachment is.
    /// </summary>
    public class Image {
        public Image(string contentId, string contentType, byte[] data)
        {
            ContentId = contentId;
            ContentType = contentType;
            Data = data;
        }
        public string ContentId {get; set;}
        public string ContentType {get; set;}
        public byte[] Data {get; set;}
    }

    public class TrailerPreviewRequest
    {
        public string Sender { get; set; }
        public string Recipient { get; set; }
        public string Subject { get; set; }
        public string TextData { get; set; }
        public string HtmlData { get; set; }
        public bool? ShowAttachments { get; set; }
        public string ServerName { get; set; }
    }

    public class TrailerPreviewResponse
    {
        /// <summary>
        /// These stay null until the first Add call, and the read-only getters expose them
        /// directly, so readers get null rather than an empty list when nothing was added.
        /// </summary>
        private List<Image> _images;
        private List<Attachment> _attachments;

        public string Subject { get; set; }
        public string TextData { get; set; }
        public string HtmlData { get; set; }
        /// <summary>
        /// NullValueHandling.Ignore drops Images from the JSON while no image has been added.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public IReadOnlyList<Image> Images { get => _images; }
        /// <summary>
        /// Rejects null with ArgumentNullException and creates the backing list on first use.
        /// </summary>
        public void AddImage(TrailerDocuments.Preview.Image image){
            if (image == null)
                throw new ArgumentNullException(nameof(image));

            if (_images == null) {
                _images = new List<Image>();
            }

            _images.Add(image);
        }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public IReadOnlyList<Attachment> Attachments { get => _attachments; }
        /// <summary>
        /// Same lazy pattern as AddImage: a null argument throws, and the list is created on the
        /// first call.
        /// </summary>
        public void AddAttachment(TrailerDocuments.Preview.Attachment attachment) {
            if (attachment == null) {
                throw new ArgumentNullException(nameof(attachment));
            }

            if (_attachments == null) {
                _attachments = new List<Attachment>();
            }

            _attachments.Add(attachment);
        }
        /// <summary>
        /// Omitted from the JSON when left null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public IEnumerable<string> JobNames { get; set; }
    }
}

// Stand-in side of the MTOM encoding the client's binding uses (RemotingInitializer.CreateBinding). Mono's MTOM encoder
// puts the MIME headers into the body and sends a Content-Type without boundary, which its own reader rejects; this
// encoder reads the headers from the body and answers with a complete multipart Content-Type.
using System;
using System.IO;
using System.ServiceModel.Channels;
using System.Text;
using System.Xml;

namespace MailServer
{
    class MtomEncodingElement : MessageEncodingBindingElement
    {
        /// <summary>
        /// The setter ignores its value, so the version is always Soap11, whereas WCF's
        /// MtomMessageEncodingBindingElement keeps the MessageVersion it is given.
        /// </summary>
        public override MessageVersion MessageVersion { get => MessageVersion.Soap11; set { } }
        public override MessageEncoderFactory CreateMessageEncoderFactory() => new Factory();
        public override BindingElement Clone() => new MtomEncodingElement();

        public override IChannelListener<TChannel> BuildChannelListener<TChannel>(BindingContext context)
        {
            context.BindingParameters.Add(this);
            return context.BuildInnerChannelListener<TChannel>();
        }

        class Factory : MessageEncoderFactory
        {
            public override MessageEncoder Encoder { get; } = new Encoder();
            public override MessageVersion MessageVersion => MessageVersion.Soap11;
        }

        class Encoder : MessageEncoder
        {
            const string Boundary = "mailserver-standin-boundary", Start = "<http://tempuri.org/0>";
            public override string ContentType => "multipart/related; type=\"application/xop+xml\"; boundary=\"" + Boundary + "\"; start=\"" + Start + "\"; start-info=\"text/xml\"";
            public override string MediaType => "multipart/related";
            public override MessageVersion MessageVersion => MessageVersion.Soap11;
            /// <summary>
            /// Every content type is accepted here, while WCF's own MTOM encoder accepts only the
            /// content types of its own media type.
            /// </summary>
            public override bool IsContentTypeSupported(string contentType) => true;

            public override Message ReadMessage(ArraySegment<byte> buffer, BufferManager bufferManager, string contentType)
            {
                var body = new MemoryStream(buffer.Array, buffer.Offset, buffer.Count);
                if (contentType != null && contentType.StartsWith("text/xml"))
                    return Message.CreateMessage(XmlDictionaryReader.CreateTextReader(body, XmlDictionaryReaderQuotas.Max), int.MaxValue, MessageVersion);
                // A Content-Type with a boundary is used as sent; without one the MIME headers are read from the body.
                var reader = XmlDictionaryReader.CreateMtomReader(body, new[] { Encoding.UTF8 }, contentType != null && contentType.Contains("boundary") ? contentType : null, XmlDictionaryReaderQuotas.Max);
                return Message.CreateMessage(reader, int.MaxValue, MessageVersion);
            }

            public override Message ReadMessage(Stream stream, int maxSizeOfHeaders, string contentType)
            {
                var body = new MemoryStream();
                stream.CopyTo(body);
                return ReadMessage(new ArraySegment<byte>(body.ToArray()), null, contentType);
            }

            /// <summary>
            /// maxMessageSize and bufferManager go unused here, while WCF's encoders throw once a
            /// message exceeds maxMessageSize and take the returned array from the buffer manager.
            /// </summary>
            public override ArraySegment<byte> WriteMessage(Message message, int maxMessageSize, BufferManager bufferManager, int messageOffset)
            {
                var body = new MemoryStream();
                body.Write(new byte[messageOffset], 0, messageOffset);
                WriteMessage(message, body);
                return new ArraySegment<byte>(body.ToArray(), messageOffset, (int)body.Length - messageOffset);
            }

            public override void WriteMessage(Message message, Stream stream)
            {
                using (var writer = XmlDictionaryWriter.CreateMtomWriter(stream, Encoding.UTF8, int.MaxValue, "text/xml", Boundary, Start.Trim('<', '>'), false, false))
                    message.WriteMessage(writer);
            }
        }
    }
}

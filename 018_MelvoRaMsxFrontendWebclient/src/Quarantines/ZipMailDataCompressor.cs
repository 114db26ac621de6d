/*
 * Packs a quarantined mail into an in-memory ZIP that holds the raw message as mail.eml and a text
 * summary as mail.info. Compress opens the archive over a memory stream, writes the two entries in
 * turn and returns the bytes. The summary lists three records, each under its upper-cased class
 * name, with properties written as NAME = value and some numeric codes turned into readable names.
 */
using MelvoRa.Gemini;
using TC;
using System;
using System.IO;
using System.IO.Compression;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines
{
    /// <summary>
    /// Represents a data compressor for email messages, supporting ZIP compression.
    /// </summary>
    public class ZipMailDataCompressor : IMailDataCompressor
    {
        /// <inheritdoc/>
        public byte[] Compress(byte[] bin, QuarantineItem item, LocItem locItem, LocItemDetails locDetails)
        {
            using (var memoryStream = new MemoryStream())
            {
                // leaveOpen true keeps the memory stream usable after the archive is disposed;
                // disposing the archive writes the central directory, so ToArray must come after
                // this block.
                using (var archive = new ZipArchive(memoryStream, ZipArchiveMode.Create, true))
                {
                    // In create mode only one entry may be open at a time, so each helper disposes
                    // its entry stream before the next entry is made.
                    CopyEmlDataToArchive(bin, archive);
                    CreateInfoFileInArchive(item, locItem, locDetails, archive);
                }

                return memoryStream.ToArray();
            }
        }

        private static void CreateInfoFileInArchive(QuarantineItem item, LocItem locItem, LocItemDetails locDetails, ZipArchive archive)
        {
            using (Stream entryStream = archive.CreateEntry("mail.info", CompressionLevel.Optimal).Open())
            using (var writer = new StreamWriter(entryStream))
            {
                WriteInfo(writer, item);
                // A dashed line followed by a blank line separates the three sections.
                writer.Write($"------------------------------------------------------------{Environment.NewLine}{Environment.NewLine}");
                WriteInfo(writer, locItem);
                writer.Write($"------------------------------------------------------------{Environment.NewLine}{Environment.NewLine}");
                WriteInfo(writer, locDetails);
            }
        }

        private static void CopyEmlDataToArchive(byte[] bin, ZipArchive archive)
        {
            using (Stream entryStream = archive.CreateEntry("mail.eml", CompressionLevel.Optimal).Open())
            using (var binStream = new MemoryStream(bin))
            {
                binStream.CopyTo(entryStream);
            }
        }

        /// <summary>
        /// Properties are written in schema order; Id, ClassKey and LastModDate are left out.
        /// </summary>
        private static void WriteInfo(StreamWriter writer, SellenorDBEntity item)
        {
            writer.Write($"[{item.ClassName.ToUpper()}]{Environment.NewLine}");

            foreach (SellenorRFLSchemaElement schemaElement in item.Schema.PropertyElements)
            {
                if (schemaElement.Name.Equals("Id", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                if (schemaElement.Name.Equals("ClassKey", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                if (schemaElement.Name.Equals("LastModDate", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                // Size goes through BytesToString with format "0.00" rather than as a raw count; a
                // non-numeric value makes Convert.ToInt64 throw, which fails the whole
                // compression.
                if (schemaElement.Name.Equals("Size", StringComparison.OrdinalIgnoreCase))
                {
                    string sizeValue = Services.GetRFLSchemaElementValueAsString(schemaElement, item);
                    writer.Write($"{schemaElement.Name.ToUpper()} = {MelvoRa.Cymerel.Util.StringTools.BytesToString(Convert.ToInt64(sizeValue), "0.00")}{Environment.NewLine}");
                    continue;
                }

                if (schemaElement.Name.Equals("ReviewStatus", StringComparison.OrdinalIgnoreCase))
                {
                    long v = Convert.ToInt64(Services.GetRFLSchemaElementValueAsString(schemaElement, item));
                    // Only a value defined for Root.ReviewStatus is written by name; otherwise no
                    // continue runs, and the generic step below writes the raw value.
                    if (Root.ValidateReviewStatus(v))
                    {
                        var enumValue = (Root.ReviewStatus)v;
                        writer.Write($"{schemaElement.Name.ToUpper()} = {enumValue.ToString()}{Environment.NewLine}");
                        continue;
                    }
                }

                if (schemaElement.Name.Equals("ReasonCode", StringComparison.OrdinalIgnoreCase))
                {
                    long v = Convert.ToInt64(Services.GetRFLSchemaElementValueAsString(schemaElement, item));
                    // ReasonCode is shown as a Root.JobTypes name, falling back to the raw value
                    // in the same way when the number is not valid.
                    if (Root.ValidateJobTypes(v))
                    {
                        var enumValue = (Root.JobTypes)v;
                        writer.Write($"{schemaElement.Name.ToUpper()} = {enumValue.ToString()}{Environment.NewLine}");
                        continue;
                    }
                }

                object schemaElementVal = schemaElement.GetData(item);
                // Elements whose data is null are omitted, so the summary can have fewer lines
                // than the schema has properties.
                if (schemaElementVal != null)
                {
                    writer.Write($"{schemaElement.Name.ToUpper()} = {Services.GetRFLSchemaElementValueAsString(schemaElement, item, "-- --")}{Environment.NewLine}");
                }
            }
        }
    }
}

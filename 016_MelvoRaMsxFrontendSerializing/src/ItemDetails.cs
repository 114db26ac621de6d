/*
 * Holds the full details of one item: body, histories, addresses, attachments, dates, flags and
 * codes. Some DataMember names differ from the property names, as SmptFrom maps to SMTP_From and
 * SmtpTo to SMTP_To. Only ServerName carries NullValueHandling.Ignore; the other reference members
 * stay null unless set. InsertDate and LastResentDate are non-nullable DateTime values, so an
 * unset date holds DateTime.MinValue, unlike the string dates in Content.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace MelvoRa.Msx.Frontend.Serializing
{
	public class ItemDetails
	{
		[DataMember(Name = "Body")]
		public string Body { get; set; }

		[DataMember(Name = "ResendHistory")]
		public string ResendHistory { get; set; }

		[DataMember(Name = "ProcessingHistory")]
		public string ProcessingHistory { get; set; }

		[DataMember(Name = "Sender")]
		public string Sender { get; set; }

		[DataMember(Name = "Recipients")]
		public List<string> Recipients { get; set; }

		[DataMember(Name = "Description")]
		public string Description { get; set; }

		[DataMember(Name = "JobDisplayName")]
		public string JobDisplayName { get; set; }

		[DataMember(Name = "AttachmentNames")]
		public IEnumerable<string> AttachmentNames { get; set; }
		
		[DataMember(Name = "Attachments")]
		public long Attachments { get; set; }

		[DataMember(Name = "Deleted")]
		public bool Deleted { get; set; }

		[DataMember(Name = "Flags")]
		public long Flags { get; set; }

		[DataMember(Name = "InsertDate")]
		public DateTime InsertDate { get; set; }

		[DataMember(Name = "Label")]
		public string Label { get; set; }

		[DataMember(Name = "Label2")]
		public string Label2 { get; set; }

		[DataMember(Name = "LastResentDate")]
		public DateTime LastResentDate { get; set; }

		[DataMember(Name = "ReasonCode")]
		public long ReasonCode { get; set; }

		[DataMember(Name = "ReviewStatus")]
		public long ReviewStatus { get; set; }

		[DataMember(Name = "ServerName")]
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string ServerName { get; set; }

		[DataMember(Name = "Size")]
		public long Size { get; set; }

		[DataMember(Name = "SMTP_From")]
		public string SmptFrom { get; set; }

		[DataMember(Name = "SMTP_To")]
		public IEnumerable<string> SmtpTo { get; set; }

		[DataMember(Name = "Subject")]
		public string Subject { get; set; }
	}
}

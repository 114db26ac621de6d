/*
 * Turns a merge-info XML document, loaded from a file or parsed from a string, into a MergeInfo
 * holding the sender, recipients, retry data and two optional numbers. CreateFromXDoc hands one
 * fresh instance to the new-format parser first, and to the old-format parser only if the new one
 * rejects the root element. Each parser fills the properties it finds and leaves the rest at their
 * defaults. The old format keeps its values in namespaced elements under Row elements, while the
 * new format uses plain element names found anywhere in the document.
 */
using MelvoRa.Cymerel;
using MelvoRa.Msx.Application.Strings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace MelvoRa.Msx.Application
{
    public class MergeInfo
    {
        #region Helper classes
        /// <summary>
        /// Holds one mail address with its alternative forms; the values are fixed at construction.
        /// </summary>
        public class Address
        {
            public string MainAddress { get; private set; }
            public string X400Address { get; private set; }
            public string X500Address { get; private set; }
            public string LegacyExDNAddress { get; private set; }
            public Address(string mainAddress, string x400Address, string x500Address, string legacyExDNAddress)
            {
                this.MainAddress = mainAddress;
                this.X400Address = x400Address;
                this.X500Address = x500Address;
                this.LegacyExDNAddress = legacyExDNAddress;
            }
            /// <summary>
            /// In this single-address form the three alternative forms become empty strings,
            /// whereas the four-argument constructor stores whatever it is given, including null.
            /// </summary>
            public Address(string mainAddress)
            {
                this.MainAddress = mainAddress;
                this.X400Address = string.Empty;
                this.X500Address = string.Empty;
                this.LegacyExDNAddress = string.Empty;
            }
        }
        #endregion

        public Address Sender { get; private set; }
        public long? SenderID { get; private set; }
        public long? SCL { get; private set; }
        /// <summary>
        /// Stays null when the document has no recipient elements, because both parsers assign it
        /// only after finding at least one.
        /// </summary>
        public List<Address> Recipients { get; private set; }
        public SellenorDateTime LastRetryDate { get; private set; }
        /// <summary>
        /// A missing retry count becomes 0, since Convert.ToInt64 returns 0 for a null string; text
        /// that is not a number makes parsing throw.
        /// </summary>
        public long RetryCount { get; private set; }
        /// <summary>
        /// Set only by the new-format parser, so old-format documents leave it null.
        /// </summary>
        public string Tan { get; private set; }

        private static MergeInfo CreateFromXDoc(XDocument xdoc)
        {
            MergeInfo info = new MergeInfo();
            // A parser returns false only when the root element name does not match, so a document
            // with a matching root but absent fields still succeeds with those properties unset;
            // only a document that neither root matches ends in the exception.
            if (false == NewXMLParser.CreateFromNewXML(xdoc, ref info))
                if (false == OldXMLParser.CreateFromOldXML(xdoc, ref info))
                    throw new Exception("Invalid XML format!");
            return info;
        }

        public static MergeInfo CreateFromFile(string file)
        {
            return MergeInfo.CreateFromXDoc(XDocument.Load(file));
        }

        public static MergeInfo CreateFromString(string str)
        {
            return MergeInfo.CreateFromXDoc(XDocument.Parse(str));
        }

        private static class OldXMLParser
        {
            internal static bool CreateFromOldXML(XDocument xdoc, ref MergeInfo info)
            {
                // Old-format documents are recognised solely by a root element whose local name is
                // Root.
                if (false == xdoc.Root.Name.LocalName.Equals("Root"))
                    return false;

                GetMergeInfo(xdoc, info);

                GetMergeInfoForRecipient(xdoc, info);

                return true;
            }

            private static void GetMergeInfoForRecipient(XDocument xdoc, MergeInfo info)
            {
                XNamespace mergeinfonamespace = "urn:schemas:group-ag:content-classes:mergeinforecipient";

                // The MergeInfoRecipient elements are looked up without a namespace, and only the
                // fields inside their rows carry the recipient namespace.
                var recipients = xdoc.Descendants("MergeInfoRecipient").ToList();
                if (recipients.Count > 0)
                {
                    // The list is created as soon as any recipient element exists, so it can end
                    // up empty but non-null when every address is dropped.
                    info.Recipients = new List<Address>();

                    foreach (XElement x in recipients)
                    {
                        Address addr = GetRecipFromDescendant(x.Descendants("Row"), mergeinfonamespace);
                        // Recipients without a main address are skipped.
                        if (false == string.IsNullOrEmpty(addr.MainAddress))
                            info.Recipients.Add(addr);
                    }
                }
            }

            private static void GetMergeInfo(XDocument xdoc, MergeInfo info)
            {
                XNamespace mergeinfonamespace = "urn:schemas:group-ag:content-classes:mergeinfo";

                var mergeinfos = xdoc.Descendants("MergeInfo").ToList();
                if (mergeinfos.Count > 0)
                {
                    // Rows from all MergeInfo elements are pooled, and each field takes the first
                    // match among them.
                    var rows = mergeinfos.Descendants("Row").ToList();

                    info.Sender = new Address(GetStrFromDescendant(rows, mergeinfonamespace, "sender"));
                    info.LastRetryDate = SellenorDateTime.Parse(GetStrFromDescendant(rows, mergeinfonamespace, "lastretrydate"), false);
                    info.RetryCount = Convert.ToInt64(GetStrFromDescendant(rows, mergeinfonamespace, "retrycount"));
                    info.SenderID = GetLongFromDescendant(rows, mergeinfonamespace, "senderid");
                    info.SCL = GetLongFromDescendant(rows, mergeinfonamespace, "scl");
                }
            }

            private static string GetStrFromDescendant(IEnumerable<XElement> elems, XNamespace n, string name)
            {
                if (elems != null && elems.Any())
                {
                    var elem = elems.Descendants(n + name);
                    // Yields null when no element with that name exists, and callers treat that as
                    // a missing field.
                    return elem?.FirstOrDefault()?.Value;
                }

                return null;
            }

            /// <summary>
            /// Returns a number only when the value element and its companion element, whose name
            /// adds the valid suffix, are both non-empty and the companion reads true or 1 in any
            /// case. For example, senderid 42 with senderidvalid TRUE gives 42, while senderidvalid
            /// 0 or an absent companion gives null.
            /// </summary>
            private static long? GetLongFromDescendant(IEnumerable<XElement> elems, XNamespace n, string name)
            {
                string elem = GetStrFromDescendant(elems, n, name);
                string valid = GetStrFromDescendant(elems, n, name + "valid");
                if (false == string.IsNullOrEmpty(valid) && false == string.IsNullOrEmpty(elem))
                {
                    if (valid.Equals("true", StringComparison.OrdinalIgnoreCase) || valid.Equals("1", StringComparison.OrdinalIgnoreCase))
                        return Convert.ToInt64(elem);
                }
                return null;
            }

            private static Address GetRecipFromDescendant(IEnumerable<XElement> elems, XNamespace n)
            {
                return new Address(GetStrFromDescendant(elems, n, "address"),
                                         GetStrFromDescendant(elems, n, "x400address"),
                                         GetStrFromDescendant(elems, n, "x500address"),
                                         GetStrFromDescendant(elems, n, "legacyexdn"));
            }
        }

        private static class NewXMLParser
        {
            internal static bool CreateFromNewXML(XDocument xdoc, ref MergeInfo info)
            {
                if (false == xdoc.Root.Name.LocalName.Equals(Strings.Application.MergeInfo.Nodes.Root))
                    return false;

                // Only the first sender element found anywhere in the document is used.
                var senders = xdoc.Descendants(Strings.Application.MergeInfo.Nodes.Sender);
                if (senders != null && senders.Count() > 0)
                    info.Sender = GetAddress(senders.First());

                // Validity comes from the attribute named by Attributes.IsValid and is parsed with
                // bool.TryParse, so only true or false text counts and 1 yields null, unlike the
                // old format. For example, the element named by Nodes.SenderID with that attribute
                // set to true and the text 7 gives 7.
                info.SenderID = GetLongAttr(xdoc, Strings.Application.MergeInfo.Nodes.SenderID);

                info.SCL = GetLongAttr(xdoc, Strings.Application.MergeInfo.Nodes.SCL);

                info.RetryCount = Convert.ToInt64(GetNodeVal(xdoc, Strings.Application.MergeInfo.Nodes.RetryCount));

                info.LastRetryDate = SellenorDateTime.Parse(GetNodeVal(xdoc, Strings.Application.MergeInfo.Nodes.LastRetryDate), false);

                info.Tan = GetNodeVal(xdoc, Strings.Application.MergeInfo.Nodes.Tan);

                var recipients = xdoc.Descendants(Strings.Application.MergeInfo.Nodes.Recipient);
                if (recipients != null && recipients.Count() > 0)
                {
                    List<Address> lst = new List<Address>();
                    // Every recipient element is kept here, including ones with an empty address,
                    // unlike the old format.
                    recipients.ToList().ForEach(p => lst.Add(GetAddress(p)));
                    info.Recipients = lst;
                }

                return true;
            }

            private static Address GetAddress(XElement elem)
            {
                // The main address element is required: Element returns null when it is missing
                // and reading Value then throws. The other three forms may be null.
                return new Address(elem.Element(Strings.Application.MergeInfo.Nodes.Address).Value,
                                  elem.Element(Strings.Application.MergeInfo.Nodes.X400Address)?.Value,
                                  elem.Element(Strings.Application.MergeInfo.Nodes.X500Address)?.Value,
                                  elem.Element(Strings.Application.MergeInfo.Nodes.LegacyExDNAddress)?.Value);
            }

            /// <summary>
            /// Returns the text of the first element with that name anywhere in the document, or
            /// null if there is none.
            /// </summary>
            private static string GetNodeVal(XDocument xdoc, string elem)
            {
                var senders = xdoc.Descendants(elem);
                if (senders != null && senders.Count() > 0)
                    return senders.First().Value;
                return null;
            }

            private static long? GetLongAttr(XDocument xdoc, string elem)
            {
                var senders = xdoc.Descendants(elem);
                if (senders != null && senders.Count() > 0)
                {
                    bool valid = false;
                    if (bool.TryParse(senders.First()?.Attribute(Strings.Application.MergeInfo.Attributes.IsValid)?.Value, out valid) && valid == true)
                        return Convert.ToInt64(senders.First().Value);
                }
                return null;
            }
        }
    }
}

using MelvoRa.Mail.Msx.Remoting;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;
using System.Xml.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace MelvoRa.Mail.Msx.Remoting.Internal
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:group-technologies-management")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    public class UBWGetListForUser
    {
        private long listTypeField;

        private string userIDField;

        [XmlElement(Order = 0)]
        public long ListType
        {
            get
            {
                return listTypeField;
            }
            set
            {
                listTypeField = value;
            }
        }

        [XmlElement(IsNullable = true, Order = 1)]
        public string UserID
        {
            get
            {
                return userIDField;
            }
            set
            {
                userIDField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:group-technologies-management")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    public class UBWGetListForUserResponse
    {
        private string wSTRRESULTField;

        [XmlElement("WSTR-RESULT", IsNullable = true, Order = 0)]
        public string WSTRRESULT
        {
            get
            {
                return wSTRRESULTField;
            }
            set
            {
                wSTRRESULTField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:group-technologies-management")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    public class UBWGetListForUserEx
    {
        private long listTypeField;

        private string userIDField;

        [XmlElement(Order = 0)]
        public long ListType
        {
            get
            {
                return listTypeField;
            }
            set
            {
                listTypeField = value;
            }
        }

        [XmlElement(IsNullable = true, Order = 1)]
        public string UserID
        {
            get
            {
                return userIDField;
            }
            set
            {
                userIDField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:group-technologies-management")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    public class UBWGetListForUserExResponse
    {
        private string dBRESULTField;

        [XmlElement("DB-RESULT", IsNullable = true, Order = 0)]
        public string DBRESULT
        {
            get
            {
                return dBRESULTField;
            }
            set
            {
                dBRESULTField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:group-technologies-management")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    public class UBWAddToListOfUser
    {
        private long listTypeField;

        private string userIDField;

        private string addressesField;

        [XmlElement(Order = 0)]
        public long ListType
        {
            get
            {
                return listTypeField;
            }
            set
            {
                listTypeField = value;
            }
        }

        [XmlElement(IsNullable = true, Order = 1)]
        public string UserID
        {
            get
            {
                return userIDField;
            }
            set
            {
                userIDField = value;
            }
        }

        [XmlElement(IsNullable = true, Order = 2)]
        public string Addresses
        {
            get
            {
                return addressesField;
            }
            set
            {
                addressesField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:group-technologies-management")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    public class UBWAddToListOfUserResponse
    {
        private bool? bOOLRESULTField;

        private bool bOOLRESULTFieldSpecified;

        [XmlElement("BOOL-RESULT", IsNullable = true, Order = 0)]
        public bool? BOOLRESULT
        {
            get
            {
                return bOOLRESULTField;
            }
            set
            {
                bOOLRESULTField = value;
            }
        }

        [XmlIgnore]
        public bool BOOLRESULTSpecified
        {
            get
            {
                return bOOLRESULTFieldSpecified;
            }
            set
            {
                bOOLRESULTFieldSpecified = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:group-technologies-management")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    public class UBWRemoveFromListOfUser
    {
        private long listTypeField;

        private string userIDField;

        private string addressesField;

        [XmlElement(Order = 0)]
        public long ListType
        {
            get
            {
                return listTypeField;
            }
            set
            {
                listTypeField = value;
            }
        }

        [XmlElement(IsNullable = true, Order = 1)]
        public string UserID
        {
            get
            {
                return userIDField;
            }
            set
            {
                userIDField = value;
            }
        }

        [XmlElement(IsNullable = true, Order = 2)]
        public string Addresses
        {
            get
            {
                return addressesField;
            }
            set
            {
                addressesField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:group-technologies-management")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    public class UBWRemoveFromListOfUserResponse
    {
        private bool? bOOLRESULTField;

        private bool bOOLRESULTFieldSpecified;

        [XmlElement("BOOL-RESULT", IsNullable = true, Order = 0)]
        public bool? BOOLRESULT
        {
            get
            {
                return bOOLRESULTField;
            }
            set
            {
                bOOLRESULTField = value;
            }
        }

        [XmlIgnore]
        public bool BOOLRESULTSpecified
        {
            get
            {
                return bOOLRESULTFieldSpecified;
            }
            set
            {
                bOOLRESULTFieldSpecified = value;
            }
        }
    }
}

/*
 * Builds an audit log list box entry that pairs a name with an optional value source: a literal
 * string, a property reference or a control signature. Each value class writes its own XML
 * fragment and reads it back from the matching node. AsLbiAAAuditLogItem wraps one of them in a
 * name_value_pair element. When loading, it picks the class to read by the element name found
 * under value. The list box shows the name and the localized kind of source, never the stored
 * value itself.
 */
using System;
using System.Collections;
using System.Text;
using System.Xml;
using GalmeTia.Wizard;

namespace GalmeTia
{
    /// <summary>
    /// Holds a literal string; InitFromXML takes the node's InnerText, which the XML parser has
    /// already unescaped, so ToXML and InitFromXML round-trip the same text.
    /// </summary>
    public class DirectValueAuditLogItem : IAuditLogValueItem
    {
        public string GetDisplayText()
        {
            return ASResourceProvider.GetInstance().GetString("AS_RES_FromDirectValue");        
        }

        public DirectValueAuditLogItem()
        {

        }

        public DirectValueAuditLogItem(string s)
        {
            m_strValue = s;
        }

        public string ToXML()
        {
            // Escape turns XML-special characters into entities, so a value such as "a<b" stays
            // well-formed inside the direct element.
            return "<direct>" + System.Security.SecurityElement.Escape( m_strValue ) + "</direct>";
        }

        public void InitFromXML(XmlNode xn)
        {
            m_strValue = xn.InnerText;            
        }

        public string Value
        {
            get { return m_strValue; }
            set { m_strValue = value; }
        }

        private string m_strValue;
    }

    /// <summary>
    /// Refers to a property by its id, plus a flag telling whether the local property is meant.
    /// </summary>
    public class PropertyValueAuditLogItem : IAuditLogValueItem
    {
        public string GetDisplayText()
        {
            return ASResourceProvider.GetInstance().GetString("AS_RES_FromProperty");
        }

        public PropertyValueAuditLogItem()
        {
            // With no arguments, the local property is used by default.
            m_bUseLocal = true;
        }

        public PropertyValueAuditLogItem(string strPropId, bool bUseLocal)
        {
            m_strPropId = strPropId;
            m_bUseLocal = bUseLocal;         
        }

        public string ToXML()
        {
            return "<property>"+
                   "<id>"+System.Security.SecurityElement.Escape( m_strPropId )+"</id>"+
                   "<use_local_property>"+(m_bUseLocal?"1":"0")+"</use_local_property>"+
                   "</property>";
        }

        public void InitFromXML(XmlNode xn)
        {
            m_strPropId = XmlLoadUtils.GetTextFromNode(xn, "./id");
            // Only an exact "0" turns off local use; any other text, including empty, keeps it on.
            m_bUseLocal = !(XmlLoadUtils.GetTextFromNode(xn, "./use_local_property").Equals("0"));
        }

        public string PropID
        {
            get { return m_strPropId; }
            set { m_strPropId = value; }
        }

        public bool UseLocal
        {
            get { return m_bUseLocal; }
            set { m_bUseLocal = value; }
        }

        private string m_strPropId;
        private bool m_bUseLocal;
    }

    /// <summary>
    /// Identifies a control only by its signature text.
    /// </summary>
    public class ControlValueAuditLogItem : IAuditLogValueItem
    {
        public string GetDisplayText()
        {
            return ASResourceProvider.GetInstance().GetString("AS_RES_FromControl");
        }

        public ControlValueAuditLogItem()
        {
        }

        public ControlValueAuditLogItem(string strSig)
        {            
            m_strCtrlSig = strSig;
        }

        public string ToXML()
        {
            return "<control><signature>" + System.Security.SecurityElement.Escape( m_strCtrlSig ) + "</signature></control>";  
        }

        public void InitFromXML(XmlNode xn)
        {
            m_strCtrlSig = XmlLoadUtils.GetTextFromNode(xn, "./signature");
        }

        public string Sig
        {
            get { return m_strCtrlSig; }
            set { m_strCtrlSig = value; }
        }
        
        private string m_strCtrlSig;
    }

    /// <summary>
    /// Its value string is the full XML from ToXml, so the pair is stored and copied as
    /// name_value_pair markup.
    /// </summary>
    public class AsLbiAAAuditLogItem : AsListBoxItem
    {
        /// <summary>
        /// Maps the child element name under &lt;value&gt; to the class that reads it.
        /// </summary>
        static AsLbiAAAuditLogItem()
        {
            XmlToObjectMap = new Hashtable();
            XmlToObjectMap["control"] = typeof(ControlValueAuditLogItem);
            XmlToObjectMap["direct"] = typeof(DirectValueAuditLogItem);
            XmlToObjectMap["property"] = typeof(PropertyValueAuditLogItem);
        }

        protected override string GetDisplayString()
        {
            // Full and simple display are the same text; for example, the name "user" with a
            // control value gives "user," followed by the localized control text.
            return GetSimpleDisplayString();
        }

        protected override string GetSimpleDisplayString()
        {
            // A pair read without a value shows its name alone.
            return (m_strName+","+(m_pAuditLogValueItem == null ? "" : m_pAuditLogValueItem.GetDisplayText()));
        }

        protected override string GetValueString()
        {
            return ToXml();
        }

        protected override bool SetValueString(string strValue)
        {
            // Ignores the input and reports success; state changes only through the constructors.
            return true;
        }

        public override string ToXml()
        {
            // Only the name is escaped here; each value item escapes its own fields in ToXML.
            return "<name_value_pair><name>"+System.Security.SecurityElement.Escape( m_strName )+"</name>"+
                   (m_pAuditLogValueItem == null ? "" : "<value>"+m_pAuditLogValueItem.ToXML()+"</value>")+
                   "</name_value_pair>";
        }

        public AsLbiAAAuditLogItem(XmlNode xn)
        {
            m_strName = XmlLoadUtils.GetTextFromNode(xn, "./name");
            // A missing node, an unknown element name or a failed InitFromXML is swallowed,
            // leaving the value item null: the pair is then shown and saved without a value.
            try
            {
                // Takes the first element child of value; its element name is the key looked up in
                // XmlToObjectMap.
                XmlNode xnValNode = xn.SelectSingleNode("./value/child::*");
                Type t = (Type)XmlToObjectMap[xnValNode.Name];
                Type[] types = { };
                Object[] args = { };
                // Every mapped type needs a public parameterless constructor for this reflective
                // creation.
                m_pAuditLogValueItem = (IAuditLogValueItem)t.GetConstructor(types).Invoke(args);
                // InitFromXML receives the child element itself, so paths such as "./id" resolve
                // under it. The item is stored before this call runs, so if the call throws, the
                // partly read item stays in place.
                m_pAuditLogValueItem.InitFromXML(xnValNode);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Used for pairs built in code; a null pItem gives a pair with only a name.
        /// </summary>
        public AsLbiAAAuditLogItem(string strName, IAuditLogValueItem pItem)
        {
            m_strName = strName;
            m_pAuditLogValueItem = pItem;
        }

        private string m_strName = null;
        private IAuditLogValueItem m_pAuditLogValueItem = null;
        /// <summary>
        /// Shared by all instances and filled once by the static constructor before any instance is
        /// created.
        /// </summary>
        private static Hashtable XmlToObjectMap;
    }
}

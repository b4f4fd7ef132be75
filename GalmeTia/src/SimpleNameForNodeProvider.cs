namespace GalmeTia
{

using System.Collections.Generic;
 
// Singleton
    internal class SimpleNameForNodeProvider
    {
    //-------------------------------------------------
    // singleton related data
    static private SimpleNameForNodeProvider m_pInst;

    //-------------------------------------------------
    // data related to the class
Dictionary<string, string> m_dtInternalNames = new Dictionary<string, string>();
Dictionary<string, string> m_dtClassNames = new Dictionary<string, string>();
    //-------------------------------------------------
    private SimpleNameForNodeProvider()
    {
    // First, load all the data (which is in XML) into table
    string sFile;
    int iRes = ASConfig.GetSimpleNamesFile(out sFile);
    // Any result other than 1 leaves both maps empty, so every lookup returns an empty string.
    if (iRes != 1)
    {
        LogUtils.Log.Write(LogUtils.Log.ll_low, "Did not find the simple-name-file");
        return;
    }
    // We can go on only if we found the file
    try
    {
        System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
        // With no resolver, external entities and DTDs named in the file are not fetched.
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(sFile);
        System.Xml.XmlNodeList xl;
        
        // The same simple_name nodes feed both maps: the id attribute fills the class-name map and
        // alt_id fills the internal-name map.
        xl = xmlDoc.SelectNodes("//simple_name");  // this is the best way to start processing an XML document. We are NOT interested in the root element
        string kk, sval;
        System.Xml.XmlAttribute xa; // the node containing the 'id' attribute
        
            foreach (System.Xml.XmlNode xn in xl)
            {
            xa = xn.Attributes["id"];
            // A node without an id is skipped here but may still be used through its alt_id.
            if (xa != null)
            {
                kk = xa.Value;              sval = xn.InnerText;
                m_dtClassNames[kk] = sval;      // If there is a clash, the latter will get "silently" overwritten
            }
            }
            System.Xml.XmlAttribute xa2;
            foreach (System.Xml.XmlNode xn in xl)
            {
            xa2 = xn.Attributes["alt_id"];
            if (xa2 != null)
            {
                kk = xa2.Value;             sval = xn.InnerText;
                m_dtInternalNames[kk] = sval;   // If there is a clash, the latter will get "silently" overwritten
            }
            }
    }
    catch (System.Exception ex)
    {
        // A parse failure partway through keeps whatever entries were already added.
        LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught exception while reading the simple-names file. Exception = " + ex.ToString());
        return;
    }


    }
    //-------------------------------------------------
    public static SimpleNameForNodeProvider GetInstance()
    {
    if (m_pInst == null)
    {
        m_pInst = new SimpleNameForNodeProvider();
    }
    return m_pInst;
}
    //-------------------------------------------------
    public string GetSimpleNameFromClassName(NormalNodeInfo ni)
    {
    // The key is the runtime type name of the node, without its namespace, so a subclass needs its
    // own entry.
    string sInstanceName = ni.GetType().Name;
    if (m_dtClassNames.ContainsKey(sInstanceName))
        return m_dtClassNames[sInstanceName];

    return "";
    }
    //-------------------------------------------------
    public string GetSimpleNameFromInternalName(string sName)
    {
    // An empty string is returned both for bad input and for a name that has no mapping.
    if ((sName == null)||(sName.Length == 0))
    {
        LogUtils.Log.Write(LogUtils.Log.ll_low, "The passed string is null or empty");
        return "";
    }

    if (m_dtInternalNames.ContainsKey(sName))
        return m_dtInternalNames[sName];

    return "";
    }
    //-------------------------------------------------
    }
}

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Xml.Xsl;
using System.Xml.Resolvers;

using LogUtils;

namespace GalmeTia
{
    // Summary:
    //      Class for validating the data, and answering questions about it
    public class SchemaValidator
    {
        private List<String>        m_olValErrors   = new List<string>();
        private bool                m_bErr;
        private String              m_sSchemaFilePath = "";
        
        // Summary:
        //      The schema doc's element members
        private XmlSchemaCollection m_xsColl        = new XmlSchemaCollection();
        private XmlParserContext    m_xpCon;
        /// <summary>
        /// Lazily created singleton; the check in GetInstance has no lock, so it is meant to be
        /// used from one thread.
        /// </summary>
        private static SchemaValidator m_scInst                = null;

        // Summary:
        //      Constructor - initializes the schema, and the element members
        private SchemaValidator()
        {
            int                 nRet;
            NameTable           ntTable         = new NameTable();
            XmlNamespaceManager xnmNameSpaceMgr = new XmlNamespaceManager(ntTable);

            //Set the schema file path
            nRet = ASConfig.GetSchemaFilePath(out m_sSchemaFilePath);
            // When the schema path cannot be read, m_bErr stays true and m_xpCon stays null, and
            // ValidateXml returns 0 from then on.
            m_bErr = false;
            if (nRet != 1)
            {
                Log.Write(Log.ll_low, "GetSchemaFilePath failed with nRet=" + nRet);
                m_bErr = true;
                return;
            }
            //Add the schema in our file to the schema set
            m_xsColl.Add(null, m_sSchemaFilePath);
            m_xpCon = new XmlParserContext(null, xnmNameSpaceMgr, null, XmlSpace.None); 
        }

        /// <summary>
        /// Only collects messages; validation keeps reading, so one pass can report every error.
        /// </summary>
        private void ValidationCallBack(object sender, ValidationEventArgs e)
        {
            m_olValErrors.Add(e.Message);

        }

        // Summary:
        //      Property - the static instance of the class
        // Returns:
        //      The schema validator instance
        public static SchemaValidator GetInstance()
        {
            if (m_scInst == null)
            {
                m_scInst = new SchemaValidator();
            }
            return m_scInst;
        }

        // Summary:
        //      Finds whether the attribute is understood, based on the schema
        // Parameters:
        //      toCheck - the attribute node to check 
        // Pre:
        //      the schema is initialized.  The m_xsColl member should be a valid
        //      schema (i.e. - m_xsColl.IsCompiled == True).
        // Post:
        //      n/a
        // PLANG:
        //      1. Get the element based on the attribute
        //      2. Iterate through the element's attributes until we find the passed attrib
        //      3. Return the result.

        //Returns: 
        //        bool - the fact that this attrib is understood
        public bool IsAttributeUnderstood(XmlAttribute toCheck)
        {
            //start from the element to 
            if (toCheck == null)
            {
                return false;
            }

            // The attribute is matched through its owner element's schema type, so a detached
            // attribute is never understood.
            XmlElement xe = toCheck.OwnerElement;
            if (xe == null)
            {
                return false;
            }
            XmlSchemaElement xmlUFE = FindMatchingSchemaElement(xe);
            if (xmlUFE == null)
            {
                return false;
            }
            XmlSchemaComplexType xct = xmlUFE.SchemaType as XmlSchemaComplexType;
            if (xct == null || xct.Attributes == null)
            {
                return false;
            }
            
            //now iterate through xct.Attributes to find the attibute we want.
            foreach(XmlSchemaObject o in xct.Attributes)
            {
                // The cast assumes each entry in the attribute list is an XmlSchemaAttribute.
                XmlSchemaAttribute xa = (XmlSchemaAttribute)o;
                    
                //sometimes it returns in name, sometimes in ref - so I'd better compare both
                if((xa.Name != null && xa.Name.CompareTo(toCheck.Name) == 0) || (xa.Name == null &&xa.RefName.Name.CompareTo(toCheck.Name) == 0))
                {
                    return true;
                }                
            }
            return false;

        }

        // Summary:
        //      Finds whether the element is understood.  Elements can have 
        //      attributes of their own, and should be found based on their 
        //      location in the tree
        // Parameters:
        //      toCheck - the node to check
        // Pre:
        //      the schema is initialized.  The m_xsColl member should be a valid
        //      schema (i.e. - m_xsColl.IsCompiled == True)
        // Post:
        //      None.
        // Returns:
        //      bool - whether the element is understood.
        // PLANG:
        //      1. Iterate through the nodes in the xml 
        //          1.2 For each node, go through the items collection to find it
        //      2. Return the result
        public bool IsElementUnderstood(XmlNode toCheck)
        {
            return FindMatchingSchemaElement(toCheck) == null? false: true;
        }

        // Summary:
        //      Internal function to get the element described by the xmlnode
        // Parameters:
        //      XmlNode - the node to look for
        // Returns:
        //      XmlSchemaElement - the element found based on the xml location, 
        //      null if was not found.
        private XmlSchemaElement FindMatchingSchemaElement(XmlNode toCheck)
        {
            // Returns the schema element only when every node from the root down to toCheck
            // matches; otherwise it returns null.
            if (toCheck == null)
            {
                return null;
            }
            //put the nodes in a list, so that we don't have to 
            //return false right away, while iterating.
            List<XmlNode> arlNodes = new List<XmlNode>();
            // Collects the path from toCheck up to the document node, so the list runs from leaf
            // to root.
            while (toCheck != null)
            {
                arlNodes.Add(toCheck);
                toCheck = toCheck.ParentNode;
            }

            //get the reference to the items of the current schema item
            XmlSchemaObjectCollection items = m_xsColl[""].Items;
            XmlSchemaElement se = null;
            //iterate through the nodes from the document (from top to bottom)
            int i = arlNodes.Count - 1;
            // Walks from root to leaf; i is left at the node where matching stopped.
            for (; i >= 0; i--)
            {
                //if the schema items are null (nowhere to go further), exit the loop
                if (items == null)
                {
                    // No child particles are left while document nodes remain, so i stays >= 0 and
                    // null is returned.
                    break;
                }
                bool bFound = false;
                //if the xml found is element type, then it's either 
                //a reference to an existing element, or a new one we're iterating
                //through.
                //The items that are not defined in the schema 
                //have to be defined in an item of type any. (we 
                //check for that below).
                //find the right item in the children, based on the current node
                foreach (XmlSchemaObject item in items)
                {
                    XmlSchemaElement xe = item as XmlSchemaElement;
                    if (xe == null)
                    {
                        XmlSchemaAny any = item as XmlSchemaAny;
                        //if it's any, then we should find this element in the complex types.
                        //this is in case of the self closing elements - the self closing elements
                        //are of type any in the schema.

                        //This function will return any non-closing element as true, even if not 
                        //defined in the xml schema, because the schema has to provide a very limited
                        //understood language.
                        if (any != null)
                        {
                            // An xs:any wildcard is resolved against the global elements by node
                            // name; a name with no global element is skipped.
                            xe = m_xsColl[""].Elements[new XmlQualifiedName(arlNodes[i].Name)] as
                                XmlSchemaElement;
                            if (xe == null)
                            {
                                continue;
                            }
                        }
                        else
                        {
                            continue;
                        }
                    }

                    // The match is by local name only; namespaces are not compared.
                    if ((xe.Name != null && xe.Name.CompareTo(arlNodes[i].Name) == 0) || (xe.Name == null && xe.RefName.Name.CompareTo(arlNodes[i].Name) == 0))
                    {
                        bFound = true;
                        // Cleared so a failed reference lookup cannot leave the previous level's
                        // element in se.
                        se = null;
                        //get the xmlschemaelement item into se
                        if (xe.Name != null)
                        {
                            se = xe;
                        }
                        else if (xe.RefName != null)
                        {
                            se = m_xsColl[""].Elements[xe.RefName] as XmlSchemaElement;
                        }
                        // Breaks only out of the inner foreach; bFound is already true, so the
                        // outer loop goes on with the same items.
                        if (se == null)
                        {
                            //we should never reach this point
                            break;
                        }
                        XmlSchemaComplexType xsCT = se.SchemaType as XmlSchemaComplexType;
                        if (xsCT == null)
                        {
                            //seems like something when wrong with the schema XML file - this shouldn't be the case though.
                            break;
                        }
                        XmlSchemaGroupBase xmlSeq = xsCT.Particle as XmlSchemaGroupBase;
                        if (xmlSeq == null)
                        {
                            //we've reached an item w/o children - that means we've reached a leaf.
                            break;
                        }
                        //get the items of the new node
                        items = xmlSeq.Items;
                        //go to the next node                        
                        break;
                    }
                }
                //we have reached an unknown element
                if (!bFound)
                {
                    break;
                }
            }
            // Success only when the loop used every node (i == -1).
            if (i >= 0)
            {
                return null;
            }
            return se;
        }

        // Summary:
        //      Validates an XML node
        // Parameters:
        //      xnIn - the node to validate
        //      olValErrors - [out] list of strings with error messages, returned after input is validated 
        // Returns:
        //      int - 1 if the validation ran, 0 otherwise.
        // Remarks: 
        //      The errors list will be returned after validation.  It will be empty 
        //      if no errors were found.
        public int ValidateXml(XmlNode xnIn, out List<string> olValErrors)
        {
            // The list is replaced on each call, so a list returned by an earlier call is not
            // changed by a later one.
            m_olValErrors = new List<string>();
            olValErrors = m_olValErrors;

            if (xnIn == null)
            {
                Log.Write(Log.ll_low, "Passed XmlNode is null");
                return 0;
            }
            if (m_bErr)
            {
                Log.Write(Log.ll_low, "There was an error initializing the schema, returning error");
                return 0;
            }

            //now make a reader from the node's xml
            XmlTextReader trAllData = new XmlTextReader(xnIn.OuterXml, XmlNodeType.Element, m_xpCon);
            // A resolver that knows no documents on both readers stops external entities and
            // schemas from being fetched while reading (a null one makes Mono skip the schemas).
            trAllData.XmlResolver = new XmlPreloadedResolver(XmlKnownDtds.None);
            
            XmlValidatingReader vrAll = new XmlValidatingReader(trAllData);
            vrAll.XmlResolver = new XmlPreloadedResolver(XmlKnownDtds.None);
            vrAll.ValidationType = ValidationType.Schema;
            vrAll.Schemas.Add(m_xsColl);
            vrAll.ValidationEventHandler += new ValidationEventHandler(this.ValidationCallBack);

            //validate using both the handler I supplied, and validate too 
            while (vrAll.Read())
            {
            }
            //return the list of errors (hopefully empty).
            olValErrors = m_olValErrors;
            // Returns 1 even when errors were found; callers must check whether olValErrors is
            // empty.
            return 1;
        }
    }
}

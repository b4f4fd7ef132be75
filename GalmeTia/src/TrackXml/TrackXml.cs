/*
 * Records the earlier state of an XmlDocument while it is edited, then puts back attributes and
 * element subtrees that the edit dropped and that the schema validator reports as not understood.
 * Track subscribes to the document's NodeChanging and NodeRemoving events, and the handlers pass
 * the affected node, or the owner or parent of a removed node, to AddToSet. AddToSet keeps one
 * deep clone per node in a shared dictionary. Merge unsubscribes and calls MergeNodes for each
 * live node and its clone. MergeNodes pairs child elements through selectUnambiguousMatch and
 * recurses into each pair. Track and Merge must alternate: a second Track without a Merge throws.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using GalmeTia;

namespace TrackXml
{
	public class TrackXml
	{
        /// <summary>
        /// Maps each live node to a deep clone taken at its first recorded change in the session; a
        /// node is never cloned twice, so the clone holds the earliest state seen.
        /// </summary>
        IDictionary<XmlNode, XmlNode> set;
        /// <summary>
        /// Non-null only between Track and Merge, which is how Track detects an unmerged session.
        /// </summary>
        XmlDocument doc;
        /// <summary>
        /// True only while CloneNode runs in AddToSet, so any AddToSet call made during cloning is
        /// ignored.
        /// </summary>
        bool noReenter;
        public TrackXml()
        {
            set = new Dictionary<XmlNode, XmlNode>();
        }
        void doc_NodeChanging(object sender, XmlNodeChangedEventArgs e)
        {
            AddToSet(e.Node);
        }
        void doc_NodeRemoving(object sender, XmlNodeChangedEventArgs e)
        {
            // A removed attribute has no ParentNode, so its owner element is recorded instead; for
            // other nodes the parent is recorded, being the node that loses a child.
            if (e.Node is XmlAttribute)
            {
                XmlAttribute a = e.Node as XmlAttribute;
                AddToSet(a.OwnerElement);
                return;
            }

            AddToSet(e.Node.ParentNode);
        }
        void AddToSet(XmlNode node)
        {
            if (noReenter)
                return; //allow the cloning to not cause changes that we dont want

            if (node is XmlDocumentFragment)
                return; //let the nodes outside this be caught
            if (set.ContainsKey(node))
                return; //already have a clone for this node

            // The finally block resets the flag even if CloneNode throws, so later changes are
            // still recorded.
            try
            {
                noReenter = true;
                set[node] = node.CloneNode(true);//clone is called exactly once for every node
            }
            finally
            {
                noReenter = false;
            }
        }
        public void Track(XmlDocument d)
        {
            if (d == null)
                throw new Exception("[TrackXML]null document provided");
            // Merge resets doc to null, so this stops a second document from being tracked before
            // the first session's clones are merged.
            if (doc != null)
                throw new Exception("[TrackXML]previous track was not merged");

            doc = d;
            doc.NodeChanging += new XmlNodeChangedEventHandler(doc_NodeChanging);
            doc.NodeRemoving += new XmlNodeChangedEventHandler(doc_NodeRemoving);
        }
        /// <summary>
        /// Requires a prior Track, since doc is dereferenced first. Unsubscribing before merging
        /// keeps nodes restored below from being recorded as new changes.
        /// </summary>
        public void Merge()
        {
            //first unregister the events
            doc.NodeChanging -= doc_NodeChanging;
            doc.NodeRemoving -= doc_NodeRemoving;
            doc = null;

            #region Speed Analysis
            DateTime begin = DateTime.Now;
            long b = begin.Ticks;

            /*
             * Merges an edited XML with the original XML document.
             * Merge only focusses on those nodes that were edited
             * And it only focusses on reincluding the EXTRA nodes and/or
             * XML attributes that were there previously, but were not understood
             * by the schema
             */

            foreach (KeyValuePair<XmlNode, XmlNode> incomplete in set)
            {
                // rt is the live node and crt its deep clone; a fresh clone has no parent.
                XmlNode rt = incomplete.Key;
                XmlNode crt = incomplete.Value;

                XmlNode safe_root = rt.ParentNode;
                XmlNode safe_croot = crt.ParentNode;
                XmlNode cclosest = crt;
                // Walks both parent chains in step; cclosest ends as the topmost clone ancestor
                // reached, which is crt itself when the clone has no parent.
                while (safe_root != null && safe_croot != null)
                {
                    cclosest = safe_croot;
                    safe_root = safe_root.ParentNode;
                    safe_croot = safe_croot.ParentNode;
                }
                if (safe_croot == null && safe_root != null)
                {
                    // Builds a chain of shallow copies of the live ancestors above the clone,
                    // stopping below the document node. For a live node under <b> under <a>, the
                    // result is a copy of <a> holding a copy of <b> holding the clone.
                    while (safe_root != null && !(safe_root is XmlDocument))
                    {
                        safe_croot = safe_root.CloneNode(false);
                        safe_croot.AppendChild(cclosest);
                        cclosest = safe_croot;
                        safe_root = safe_root.ParentNode;
                    }
                }

                MergeNodes(rt, crt);
            }
            // Leaves an empty record for the next Track session.
            set.Clear();

            long e = DateTime.Now.Ticks;
            RealTimeLogViewer.GetInstance().AppendToGeneralTab("Merging took " + (e - b) + " ticks",
                    RealTimeLogViewer.LogType.Info);
            #endregion
        }

        #region Merge helpers
        /// <summary>
        /// after is the live node, before its clone. Nodes with different names are left as they
        /// are.
        /// </summary>
        void MergeNodes(XmlNode after, XmlNode before)
        {
            if (after.Name != before.Name)
                return;

            #region Attributes
            if (before.Attributes != null && after.Attributes != null)
            {
                List<string> afterAttrNames = new List<string>();
                foreach (XmlAttribute aA in after.Attributes)
                {
                    afterAttrNames.Add(aA.Name);
                }

                // Copied into a list so the loop does not walk before's attribute collection while
                // its attributes are appended to another element.
                List<XmlAttribute> befAttributes = new List<XmlAttribute>();
                foreach (XmlAttribute aB in before.Attributes)
                {
                    befAttributes.Add(aB);
                }

                foreach (XmlAttribute ba in befAttributes)
                {
                    // Only attributes missing by name count; an attribute whose value was edited
                    // keeps its edited value.
                    if (!afterAttrNames.Contains(ba.Name))
                    {
                        if (!SchemaValidator.GetInstance().IsAttributeUnderstood(ba))
                        {
                            RealTimeLogViewer.GetInstance().AppendToGeneralTab("Restored attr " + ba.OuterXml,
                                RealTimeLogViewer.LogType.Info);
                            after.Attributes.Append(ba);
                        }
                    }
                }
            }
            #endregion

            #region Children
            if (before.ChildNodes != null)
            {
                // Only element children take part; text, comments and other node types are never
                // restored.
                List<XmlNode> becns = new List<XmlNode>();
                foreach (XmlNode b in before.ChildNodes)
                {
                    if (b is XmlElement)
                        becns.Add(b);
                }

                List<XmlNode> aftcns = new List<XmlNode>();
                if (after.ChildNodes != null)
                {
                    foreach (XmlNode a in after.ChildNodes)
                    {
                        if (a is XmlElement)
                            aftcns.Add(a);
                    }
                }

                // Walking backwards lets RemoveAt(c) leave unvisited entries in place. An element
                // left after an ambiguous reverse match stays in becns as a candidate for later
                // reverse matches.
                for (int c = becns.Count - 1; c >= 0; c--)
                {
                    XmlNode b = becns[c];

                    //search AFTER for a uniquely match XmlNode b
                    XmlNode match;
                    MatchType mt = selectUnambiguousMatch(b, aftcns, out match);
                    if (mt == MatchType.None)
                    {
                        //this node was possibly entirely deleted
                        //restore the entire node branch if its not understood
                        if (!SchemaValidator.GetInstance().IsElementUnderstood(b))
                        {
                            // AppendChild moves b out of the clone and puts it last among the live
                            // children, not at its earlier position.
                            after.AppendChild(b);
                            RealTimeLogViewer.GetInstance().AppendToGeneralTab("Restored node " + b.OuterXml,
                                RealTimeLogViewer.LogType.Info);
                        }
                        becns.RemoveAt(c);
                    }
                    else if (mt == MatchType.MatchFound)
                    {
                        //now look BEFORE for a unique match of matching Xmlnode back to original node
                        XmlNode rmatch;
                        // The reverse search checks that the pairing is mutual. It cannot return
                        // None, because b is in becns and has match's name.
                        MatchType mt2 = selectUnambiguousMatch(match, becns, out rmatch);
                        if (mt2 == MatchType.None)
                            throw new Exception("break in the algorithm! no reverse match shouldn't be possible");
                        if (mt2 == MatchType.Ambiguous)
                            continue;
                        if (b == rmatch)
                        {
                            MergeNodes(match, b);
                            // Removing both sides stops a paired live node from being matched
                            // again.
                            aftcns.Remove(match);
                            becns.RemoveAt(c);
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// The merge walk in selectUnambiguousMatch relies on lists sorted by this same comparison.
        /// </summary>
        int nodeSortOrder(XmlNode x, XmlNode y)
        {
            return x.Name.CompareTo(y.Name);
        }
        /// <summary>
        /// Flattens one level: every child node of every input node, text nodes included under
        /// their #text name, goes into one name-sorted list.
        /// </summary>
        List<XmlNode> getSortedChildList(List<XmlNode> input)
        {
            List<XmlNode> result = new List<XmlNode>();
            foreach (XmlNode n in input)
            {
                if (n.ChildNodes != null)
                {
                    if (n.ChildNodes.Count != 0)
                    {
                        foreach (XmlNode n2 in n.ChildNodes)
                            result.Add(n2);
                    }
                }
            }
            result.Sort(nodeSortOrder);
            return result;
        }
        enum MatchType
        {
            None,
            Ambiguous,
            MatchFound,
        }
        /// <summary>
        /// Keeps candidates that have toMatch's name, then compares the name sets of both sides
        /// level by level until at most one candidate remains. Returns None only when no candidate
        /// has the name; zero or several survivors give Ambiguous.
        /// </summary>
        MatchType selectUnambiguousMatch(XmlNode toMatch, List<XmlNode> candidates, out XmlNode foundMatch)
        {
            foundMatch = null;
            if (candidates.Count == 0)
                return MatchType.None;

            Dictionary<XmlNode, List<XmlNode>> matchScore = new Dictionary<XmlNode, List<XmlNode>>();


            List<XmlNode> toMatchSet = new List<XmlNode>();
            toMatchSet.Add(toMatch);

            foreach (XmlNode n in candidates)
            {
                if (n.Name.CompareTo(toMatch.Name) == 0)
                {
                    List<XmlNode> candidateSet = new List<XmlNode>();
                    candidateSet.Add(n);
                    matchScore.Add(n, candidateSet);
                }
            }
            if (matchScore.Count == 0)
                return MatchType.None;

            //so there are potentially some elements to match!
            //shortlist the ones which could not have possibly matched:
            List<XmlNode> rejected = new List<XmlNode>();

            while (true) //break out in event of single unique candidate, or none left
            {
                rejected.Clear();
                foreach (KeyValuePair<XmlNode, List<XmlNode>> kvp in matchScore)
                {
                    List<XmlNode> thisMatchScore = kvp.Value;
                    int i = 0;
                    int j = 0;
                    bool possible = true;
                    // Merge walk over two name-sorted lists, where one shared name keeps the
                    // candidate. Example: toMatch level [id, name] against candidate [price] moves
                    // j past both names and rejects it, while a candidate [id] is kept.
                    while (i < thisMatchScore.Count && j < toMatchSet.Count)
                    {
                        //string comparisons are not costly enough for a hashindex
                        int comp = toMatchSet[j].Name.CompareTo(thisMatchScore[i].Name);
                        if (comp == 0)
                        {
                            possible = false;
                            break;
                        }
                        else if (comp > 0)
                            i++;
                        else
                            j++;
                    }
                    if (possible)
                    {
                        rejected.Add(kvp.Key);
                    }
                }
                // Removal waits until the loop ends because a Dictionary cannot change during
                // enumeration.
                foreach (XmlNode n in rejected)
                {
                    matchScore.Remove(n);
                }

                if (matchScore.Count <= 1)
                    break;//single candidate or none left

                toMatchSet = getSortedChildList(toMatchSet);
                if (toMatchSet.Count == 0)
                    break;//nothing can be matched at all

                //in the event that no information was depleted from either sets,
                //go one level deeper.
                Dictionary<XmlNode, List<XmlNode>> newmatchScore = new Dictionary<XmlNode, List<XmlNode>>();
                Dictionary<XmlNode, List<XmlNode>>.Enumerator enu = matchScore.GetEnumerator();
                bool breakme = false;
                while (enu.MoveNext())
                {
                    List<XmlNode> childrenscore = getSortedChildList(enu.Current.Value);
                    // Once a surviving candidate has no children, deeper levels cannot separate
                    // the candidates, so the search ends with two or more left.
                    if (childrenscore.Count == 0)
                    {
                        breakme = true;//it can be proved that there was no possible unique match;
                        break;
                    }
                    newmatchScore[enu.Current.Key] = childrenscore;
                }
                if (breakme)
                    break;
                matchScore = newmatchScore;
            }

            // A count of 0 after rejections is reported as Ambiguous, not None.
            if (matchScore.Count != 1)
                return MatchType.Ambiguous; //match not found!

            Dictionary<XmlNode, List<XmlNode>>.Enumerator enu2 = matchScore.GetEnumerator();
            enu2.MoveNext();
            foundMatch = enu2.Current.Key;
            return MatchType.MatchFound;
        }
        #endregion
    }
}

/*
 * Shows a list of bundles as a tree beside three read-only tabs: properties, comments and the
 * bundle's XML. SetBundles fills the tree, and selecting a node runs OnAfterSelect. That handler
 * clears the fields, shows the version, and gets the node's BundleContainer by UID, first from a
 * per-control dictionary and otherwise from the repository service. SetTabContent then fills the
 * comments, the XML viewer, the auth service ids, the access profile id and the name, in that
 * order, stopping at the first missing piece. The selected bundle's raw XML stays readable through
 * SelectedBundleXML.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Net;

namespace GalmeTia {
	public class BundleTree : BidiControl {

	    #region Private Members

		#region UI Members

		private TreeView m_tvBundles;
		private TabControl tabControl1;
		private TabPage tabPage1;
		private Label m_lblVersion;
		private TabPage tabPage3;
		private TextBox m_tbVersion;
		private TabPage tabPage2;
		private RichTextBox m_rtComments;
		private TextBox m_tbAccessProfileId;
		private Label m_lblAccessProfileId;
		private TextBox m_tbAuthServiceId;
		private Label m_lblAuthServiceIds;
		private XMLViewerControl m_xvcXml;
        private TextBox m_tbName;
        private Label m_lblName;
	
		#endregion

		#region Private Data

		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Cache of fetched containers keyed by bundle UID, written only after a repository fetch
        /// and never cleared here, so a bundle listed again by a later SetBundles is shown without
        /// another network call.
        /// </summary>
        private Dictionary<string, BundleContainer> m_dctDownloadedProfileContainer = new Dictionary<string, BundleContainer>();
        /// <summary>
        /// Holds the XML of the last container that had both a bundle and its xml, and is reset to
        /// "" only at the start of SetTabContent. ClearProperties leaves it alone, so selecting a
        /// node with no BundleDescriptor tag keeps the previous value.
        /// </summary>
        private string m_sSelectedBundleXML = "";

        #endregion

        #endregion
        
        #region C'tor/D'tor

		public BundleTree() {
			InitializeComponent();
		}

		#endregion

        #region Public

        /// <summary>
        /// Replaces the whole tree with one flat root node per descriptor; the Tag carries the
        /// descriptor that OnAfterSelect reads back. An empty array leaves the tree and every field
        /// blank.
        /// </summary>
        public void SetBundles(BundleDescriptor[] bundles) {
            m_tvBundles.Nodes.Clear();
            TreeNode tn;
            foreach (BundleDescriptor bundle in bundles) {
                // Label is name, a space and the dotted version, e.g. name with version {1,2}
                // becomes "name 1.2".
                tn = m_tvBundles.Nodes.Add(bundle.name + " " + GetStringRepOfVersion(bundle.version));
                tn.Tag = bundle;
            }
            ClearProperties();

            //  Select just the first one if exists
            if (m_tvBundles.Nodes.Count > 0) {
                // Setting SelectedNode raises AfterSelect, so the first bundle is loaded at once,
                // possibly through a repository call.
                m_tvBundles.SelectedNode = m_tvBundles.Nodes[0];
            }
        }

        #endregion

        #region Private

        #region Utility version functions

        /// <summary>
        /// Joins the levels with dots, adding a dot after every element except the last: {1,2,3}
        /// gives "1.2.3", {4} gives "4", and an empty array gives "".
        /// </summary>
        private string GetStringRepOfVersion(int[] narVersion) {
            string ret = "";
            int nPos = 0;
            foreach (int nCurPos in narVersion) {
                nPos++;
                ret = ret + nCurPos.ToString();
                if (nPos < narVersion.Length) {
                    ret = ret + ".";
                }
            }
            return ret;
        }

        /// <summary>
        /// True when the child shares every parent level except the last, has at least the parent's
        /// value at that last level, and may have more levels. Parent {1,2} with child {1,3,5}
        /// passes; child {2,0} fails at level 0; a parent {1,2,3} against child {1,2} fails on
        /// length. An empty parent matches any child.
        /// </summary>
        private bool IsVersionDescendant(int[] narParentVersion, int[] narChildVersion) {
            //  Make sure that the parent has less sublevels
            if (narParentVersion.Length > narChildVersion.Length) {
                return false;
            }

            //  Make sure that up until its own value, the levels are the same
            for (int nPos = 0; nPos < narParentVersion.Length; ++nPos) {
                //  If this is the last level - make sure, children have the same or a later version
                if (nPos == narParentVersion.Length - 1) {
                    if (narChildVersion[nPos] < narParentVersion[nPos]) {
                        return false;
                    }
                }
                else if (narChildVersion[nPos] != narParentVersion[nPos]) {
                    return false;
                }
            }

            //  Everything is OK - confirm the descendance
            return true;
        }

        #endregion
        #region Bundle Adding algorithms

        /// <summary>
        /// Only the node's Name, the key TreeNodeCollection lookups use, is set; Text and Tag stay
        /// unset. A null bundle is ignored.
        /// </summary>
        private void AddBundleToTree(BundleDescriptor bundle) {
            if (bundle == null) {
                return;
            }

            //  Convert the array of ints into a string
            TreeNode tn = new TreeNode();
            tn.Name = bundle.name + " " + GetStringRepOfVersion(bundle.version);

            //  Add to the root
            m_tvBundles.Nodes.Add(tn);
        }

        #region Branch Adding Algorithm

        /// <summary>
        /// Scans one level for nodes tagged with an AccessRepositoryBundle of the same name. A node
        /// whose version descends from the new bundle gets a single new sibling per level, shared
        /// through tnNewAtSameLevel. A node that is an ancestor of the new bundle is descended into
        /// instead. bRequiresFurtherProcess is assigned false on every path.
        /// </summary>
        private void AddBundleToBranch(TreeNodeCollection colNodes, AccessRepositoryBundle bundle, ref TreeNode tnNewAtSameLevel, out bool bRequiresFurtherProcess) {
            bRequiresFurtherProcess = false;

            //  Go through the items of this level only to locate the place
            foreach (TreeNode curNode in colNodes) {
                AccessRepositoryBundle arBundle = curNode.Tag as AccessRepositoryBundle;
                if (arBundle == null) {
                    continue;
                }

                //  Bundles must be of the same name (all models under the combobox)
                if (!arBundle.name.Equals(bundle.name)) {
                    continue;
                }
                
                //  Create only one node at the same level
                if (IsVersionDescendant(bundle.version, arBundle.version)) {
                    if (tnNewAtSameLevel == null) {
                        //  Check the parentage - if null, then we're at the top of the hierarchy
                        if (curNode.Parent == null) {
                            tnNewAtSameLevel = m_tvBundles.Nodes.Add(bundle.name);
                        }
                        else {
                            tnNewAtSameLevel = curNode.Parent.Nodes.Add(bundle.name);
                        }
                        tnNewAtSameLevel.Tag = bundle;
                    }
                }
                else if (IsVersionDescendant(arBundle.version, bundle.version)){
                    //  Found an ancestor - go down the road
                    if (curNode.Nodes.Count == 0) {
                        //  No more children - we're there
                        bRequiresFurtherProcess = false;
                        tnNewAtSameLevel = null;
                        // A childless ancestor takes the new bundle directly as its child.
                        TreeNode tn = curNode.Nodes.Add(bundle.name);
                        tn.Tag = bundle;
                    }
                    
                    //  Recursive call
                    tnNewAtSameLevel = null;
                    // tnNewAtSameLevel is reset first so the deeper level can create its own
                    // single sibling.
                    AddBundleToBranch(curNode.Nodes, bundle, ref tnNewAtSameLevel, out bRequiresFurtherProcess);
                }
            }
        }

        #endregion

        private void GetParentIfAvailable() {
        }

        #endregion

        #endregion

        #region Text Boxes Manipulations

        /// <summary>
        /// Run before every load so nothing from the previously shown bundle remains when the new
        /// one fails partway; SetTabContent itself clears only the comments.
        /// </summary>
        private void ClearProperties() {
            m_xvcXml.Clear();
            m_rtComments.Clear();
            m_tbVersion.Clear();
            m_tbName.Clear();
            m_tbAuthServiceId.Clear();
            m_tbAccessProfileId.Clear();
        }

        #endregion

        #region Event Handlers

        //  The one and only event handler - selection of the node
        private void OnAfterSelect(object sender, TreeViewEventArgs e) {
            // Nodes whose Tag is null or not a BundleDescriptor leave every field blank.
            ClearProperties();
            TreeNode curNode = e.Node;
            if (curNode == null) {
                return;
            }
            
            //  Continue to the bundle
            if (curNode.Tag == null) {
                return;
            }
            BundleDescriptor bd = curNode.Tag as BundleDescriptor;
            if (bd == null) {
                return;
            }
            //  Set the version
            m_tbVersion.Text = GetStringRepOfVersion(bd.version);

            //  Go to the caching layer to query for the actual bundle
            try {
                // On a miss, a new service is built for the configured address. The result is
                // cached before display, so a null container is cached too and is only logged
                // again on reselection.
                if (m_dctDownloadedProfileContainer.ContainsKey(bd.UID)) {
                    SetTabContent(m_dctDownloadedProfileContainer[bd.UID]);
                }
                else {
                    AccessRepositoryService repoSvc = new AccessRepositoryService(ASConfig.GetRepoServerAddress());
                    BundleContainer bc = repoSvc.GetBundleById(bd.UID);
                    m_dctDownloadedProfileContainer[bd.UID] = bc;

                    SetTabContent(bc);
                }
            } catch (WebException we) {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught exception = " + we.ToString());
                OKMessageBox.Show(string.Format(ASResourceProvider.GetInstance().GetString("AS_RES_RepoContactException"), ASConfig.GetRepoServerAddress()), ASResourceProvider.GetInstance().GetString("AS_RES_Error"));
            }
            catch (Exception ex) {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught exception = " + ex.ToString());
                OKMessageBox.Show(ASResourceProvider.GetInstance().GetString("AS_RES_CaughtUnhandledException") + " = " + ex.ToString());
            }
        }

        #endregion

        #region Access to the Results

        /// <summary>
        /// "" whenever the last load stopped before the bundle's xml was known.
        /// </summary>
        public string SelectedBundleXML {
            get { return m_sSelectedBundleXML; }
        }

        #endregion

        #region UI Data Manipulations

        /// <summary>
        /// Each guard returns early and leaves the later fields empty. For example, XML without
        /// all_data/sso_site still shows comments and the XML tree but no ids or name.
        /// </summary>
        private void SetTabContent(BundleContainer bc) {
            m_rtComments.Clear();
            m_sSelectedBundleXML = "";

            //  Make sure we have it
            if (bc == null) {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "BundleContainer passed is empty");
                return;
            }

            //  Every profile must have a bundle
            if (bc.bundle == null) {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Bundle contained in the profile is null");
                return;
            }

            //  Every bundle must have a valid profile
            if (bc.bundle.xml == null) {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Bundle's xml is null");
                return;
            }

            //  Set the saved value
            m_sSelectedBundleXML = bc.bundle.xml;

            //  Fill in the comments if they exist
            if (bc.bundle.commentList != null) {
                StringBuilder sbComments = new StringBuilder();
                foreach (BundleComment bComment in bc.bundle.commentList) {
                    //  Skip comments that are null
                    if (bComment == null) {
                        continue;
                    }

                    //  Protect from incorrectly formatted comments
                    try {
                        // Each block is a newline, a header, a blank line, the body and a dashed
                        // separator. If formatting throws, the leading newline already appended
                        // stays in the text.
                        sbComments.Append("\n");
                        if (bComment.commentDate != null && bComment.commentDate != null) {
                            // The date's ToString text is passed as argument 0 and the author as
                            // argument 1 of the resource format.
                            sbComments.Append(String.Format(ASResourceProvider.GetInstance().GetString("AS_RES_WroteOn"), bComment.commentDate.ToString(), bComment.commentAuthor));
                        }
                        else {
                            sbComments.Append(String.Format(ASResourceProvider.GetInstance().GetString("AS_RES_Wrote"), bComment.commentAuthor));
                        }
                        sbComments.Append("\n\n");
                        sbComments.Append(bComment.commentBody);
                        sbComments.Append("\n\n-------------------------------");
                        sbComments.Append("\n");
                    }
                    catch (ArgumentException) {
                        LogUtils.Log.Write(LogUtils.Log.ll_low, "Bad format string exception while creating the comment.");
                    }
                }

                //  Set it into the texxt box
                m_rtComments.Text = sbComments.ToString();
            }

            //  Set the xml
            XmlDocument xdXml = new XmlDocument();
            // A parse failure returns after logging, so the comments stay shown while the ids and
            // name stay empty, yet SelectedBundleXML still holds the unparsed text.
            try {
                xdXml.LoadXml(bc.bundle.xml);
                m_xvcXml.SetXMLNode(xdXml);
            } catch (XmlException xe) {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught exception = " + xe.ToString());
                return;
            }

            //  Set the authservice ids
            XmlNode xnSSOSite = xdXml.SelectSingleNode("all_data/sso_site");
            // The path is relative to the document node, so it needs all_data as the root element
            // with an sso_site child; only the first match is used.
            if (xnSSOSite == null) {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Couldn't find the sso-site node");
                return;
            }
            m_tbAuthServiceId.Text = DataUtils.GetAuthIdNameDisplayString(xnSSOSite);
            
            //  Finally extract the access profile id
            XmlNode xnTemplateId = xdXml.SelectSingleNode("all_data/sso_site/storage_template_id_value_pair/id");
            if (xnTemplateId == null || xnTemplateId.InnerText == null) {
                return;
            }

            //  Store the actuall profile name and bundle id
            m_tbAccessProfileId.Text = xnTemplateId.InnerText;
            // The name comes from the fetched bundle, not the tree label, and is set only when the
            // template id node exists.
            m_tbName.Text = bc.bundle.name;
        }

        #endregion

        #region Destructor

		/// <summary>
		/// The designer's component container is disposed only on an explicit Dispose, not during
		/// finalization.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}
        #endregion

        #region Windows Form Designer generated code

		/// <summary>
		/// Designer setup: builds the tree and three tabs, takes layout and text from the
		/// resources, makes every text box read-only, and wires AfterSelect to OnAfterSelect.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BundleTree));
			this.m_tvBundles = new System.Windows.Forms.TreeView();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.m_tbName = new System.Windows.Forms.TextBox();
			this.m_lblName = new System.Windows.Forms.Label();
			this.m_tbAuthServiceId = new System.Windows.Forms.TextBox();
			this.m_lblAuthServiceIds = new System.Windows.Forms.Label();
			this.m_tbAccessProfileId = new System.Windows.Forms.TextBox();
			this.m_lblAccessProfileId = new System.Windows.Forms.Label();
			this.m_tbVersion = new System.Windows.Forms.TextBox();
			this.m_lblVersion = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.m_rtComments = new System.Windows.Forms.RichTextBox();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.m_xvcXml = new GalmeTia.XMLViewerControl();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_tvBundles
			// 
			this.m_tvBundles.HideSelection = false;
			resources.ApplyResources(this.m_tvBundles, "m_tvBundles");
			this.m_tvBundles.Name = "m_tvBundles";
			this.m_tvBundles.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnAfterSelect);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.m_tbName);
			this.tabPage1.Controls.Add(this.m_lblName);
			this.tabPage1.Controls.Add(this.m_tbAuthServiceId);
			this.tabPage1.Controls.Add(this.m_lblAuthServiceIds);
			this.tabPage1.Controls.Add(this.m_tbAccessProfileId);
			this.tabPage1.Controls.Add(this.m_lblAccessProfileId);
			this.tabPage1.Controls.Add(this.m_tbVersion);
			this.tabPage1.Controls.Add(this.m_lblVersion);
			resources.ApplyResources(this.tabPage1, "tabPage1");
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// m_tbName
			// 
			resources.ApplyResources(this.m_tbName, "m_tbName");
			this.m_tbName.Name = "m_tbName";
			this.m_tbName.ReadOnly = true;
			// 
			// m_lblName
			// 
			resources.ApplyResources(this.m_lblName, "m_lblName");
			this.m_lblName.Name = "m_lblName";
			// 
			// m_tbAuthServiceId
			// 
			resources.ApplyResources(this.m_tbAuthServiceId, "m_tbAuthServiceId");
			this.m_tbAuthServiceId.Name = "m_tbAuthServiceId";
			this.m_tbAuthServiceId.ReadOnly = true;
			// 
			// m_lblAuthServiceIds
			// 
			resources.ApplyResources(this.m_lblAuthServiceIds, "m_lblAuthServiceIds");
			this.m_lblAuthServiceIds.Name = "m_lblAuthServiceIds";
			// 
			// m_tbAccessProfileId
			// 
			resources.ApplyResources(this.m_tbAccessProfileId, "m_tbAccessProfileId");
			this.m_tbAccessProfileId.Name = "m_tbAccessProfileId";
			this.m_tbAccessProfileId.ReadOnly = true;
			// 
			// m_lblAccessProfileId
			// 
			resources.ApplyResources(this.m_lblAccessProfileId, "m_lblAccessProfileId");
			this.m_lblAccessProfileId.Name = "m_lblAccessProfileId";
			// 
			// m_tbVersion
			// 
			resources.ApplyResources(this.m_tbVersion, "m_tbVersion");
			this.m_tbVersion.Name = "m_tbVersion";
			this.m_tbVersion.ReadOnly = true;
			// 
			// m_lblVersion
			// 
			resources.ApplyResources(this.m_lblVersion, "m_lblVersion");
			this.m_lblVersion.Name = "m_lblVersion";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.m_rtComments);
			resources.ApplyResources(this.tabPage2, "tabPage2");
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// m_rtComments
			// 
			this.m_rtComments.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.m_rtComments, "m_rtComments");
			this.m_rtComments.Name = "m_rtComments";
			this.m_rtComments.ReadOnly = true;
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.m_xvcXml);
			resources.ApplyResources(this.tabPage3, "tabPage3");
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// m_xvcXml
			// 
			resources.ApplyResources(this.m_xvcXml, "m_xvcXml");
			this.m_xvcXml.Name = "m_xvcXml";
			// 
			// BundleTree
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.m_tvBundles);
			this.Name = "BundleTree";
			resources.ApplyResources(this, "$this");
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.ResumeLayout(false);

		}

        #endregion
    }
}

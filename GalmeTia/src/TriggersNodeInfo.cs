/*
 * Supplies the tree node infos for a triggers collection and for each trigger kind it can hold.
 * TriggersNodeInfo builds the context menus: two fixed lists of trigger node infos, plus one
 * submenu per installed extension built from that extension's triggers. Picking a menu item adds a
 * trigger through AddItem and selects it in the state engine. ConvertTrigger swaps a trigger for a
 * new kind by copying its actions and conditions over the clipboard and then deleting the old one.
 * Each trigger class returns display text equal to the element name in its DefaultXml template,
 * and some add a Summary or build child node infos for a sections or doc_signatures element.
 */
namespace GalmeTia
{
	using LogUtils;
	using System;
	using System.Collections;
	using System.Windows.Forms;
	using System.Xml;
	using System.Collections.Generic;
	using ObserverExtensions;

	/// <summary>
	/// Collection node for triggers; its first- and second-level lists and the extension submenus
	/// decide which trigger kinds a user can add under it.
	/// </summary>
	public class TriggersNodeInfo : BaseCollectionWithAutoGenNodeInfo
	{
		public TriggersNodeInfo()
		{
		}

        //
        // This function modifies the context menu bringing up items for all the installed extensions.
        //
        override public void GetPrependMenuItems(out ArrayList allItems)
        {
            // The base builds the prepend items first; the entry at index 0 is then used as the
            // parent of the extension submenus.
            base.GetPrependMenuItems(out allItems);

            // With no extension list, the menu stays exactly as the base built it.
            List<ObsExtension> allExtensions = ObsExtension.GetAllExtensions();
            if (allExtensions == null)
                return;

            MenuItem miParentMenu = allItems[0] as MenuItem;

            foreach (ObsExtension extension in allExtensions)
            {
                // An extension whose Triggers collection is empty yields an empty list and gets no
                // submenu at all.
                ArrayList allNodeInfos = null;
                GetNodeInfosForExtension(extension, out allNodeInfos);

                if (allNodeInfos == null || allNodeInfos.Count == 0)
                    continue;

                // One submenu per extension, titled with the extension's Label, holding one item
                // per extension trigger.
                MenuItem miParent = new MenuItem();
                miParent.Text = extension.Label;

                miParentMenu.MenuItems.Add(miParent);

                foreach (ObsExtensionTriggerNodeInfo ni in allNodeInfos)
                {
                    // The item text starts as the node text so that an empty SimpleName still
                    // leaves a readable label.
                    string sDisplayText = "";
                    ni.GetNodeText(out sDisplayText);

                    MenuItemWithNodeInfo mi = new MenuItemWithNodeInfo();
                    mi.Text = sDisplayText;

                    // A non-empty SimpleName replaces the node text as the label; for example node
                    // text "abc" with SimpleName "Start" shows "Start".
                    string simpleName = ni.SimpleName;
                    if(simpleName.Length > 0)
                        mi.Text = simpleName;

                    // The separator test uses the node text, not the final label, so an item whose
                    // node text is "-" stays inert even if a SimpleName was shown; all other items
                    // get the add handler and carry their node info.
                    if (sDisplayText != "-")
                    {
                        mi.Click += new EventHandler(ConMenuAddItemHandler);
                        mi.AttachedNodeInfo = ni;
                    }

                    miParent.MenuItems.Add(mi);
                }
            }
        }
        
        //
        // This function collects the node infos to be added to the menu. These node infos are the trigger
        // infos defined as part of the tree and don't include the extension infos.
        //
        public void GetNodeInfosForMenu(out ArrayList alTriggersFirstLevel, out ArrayList alTriggersSecondLevel)
        {
            // Fills the two menu lists in a fixed order, first level then second level, each from
            // a freshly built list.
            GetFirstLevelItemNodeInfos(out alTriggersFirstLevel);
            GetSecondLevelItemNodeInfos(out alTriggersSecondLevel);
        }

        //
        // This function collects the node infos to be added to the menu. These node infos are the trigger
        // infos defined as part of extensions.
        //
        public void GetNodeInfosForExtension(ObsExtension extension, out ArrayList alTriggersExtension)
        {
            // A new list is built on each call, wrapping every trigger of the extension together
            // with the extension's Name; the order follows extension.Triggers.
            alTriggersExtension = new ArrayList();
            foreach (ObsExtensionTrigger trigger in extension.Triggers)
            {
                ObsExtensionTriggerNodeInfo ni = new ObsExtensionTriggerNodeInfo(extension.Name, trigger);
                alTriggersExtension.Add(ni);
            }
        }

		/// <summary>
		/// Short first-level list; list order is menu order, and the separator entry splits the
		/// window triggers from the web triggers.
		/// </summary>
		override public void GetFirstLevelItemNodeInfos( out ArrayList alTriggerNodeInfos )
		{
            // A fresh list and fresh node infos on each call, so no instance is shared between
            // menus.
            alTriggerNodeInfos = new ArrayList();

			alTriggerNodeInfos.Add(new WndActivateTriggerNodeInfo());
			alTriggerNodeInfos.Add(new WndCommandBnClickTriggerNodeInfo());
			alTriggerNodeInfos.Add(new DummyItemForMenuBreakNodeInfo());
			alTriggerNodeInfos.Add(new WebDocumentCompleteTriggerNodeInfo());
			alTriggerNodeInfos.Add(new WebClickItemTriggerNodeInfo());
		}

		/// <summary>
		/// Runs when a trigger menu item is clicked: AddItem creates the trigger and returns its
		/// id.
		/// </summary>
		public override void ConMenuAddItemHandler(Object sender, EventArgs e)
		{
			string sNewId = AddItem( sender, e );
			// An empty id means nothing was added, so the selection is left as it was and only a
			// low-level log entry is written.
			if( sNewId.Length == 0 )
			{
				Log.Write( Log.ll_low, "Got an empty Id back" );
				return;
			}
            // The new trigger becomes the selected node, as ConvertTrigger also does for its
            // result.
            InformStateEngineOfSelection(NodeRepType.nrt_trigger, sNewId);
		}

		/// <summary>
		/// Each new trigger node gets its id from DataUtils.GetUniqueId.
		/// </summary>
		protected override string GetNewNodeId()
		{
			return DataUtils.GetUniqueId();
		}

		/// <summary>
		/// Label for the add entry comes from the localized resource "AS_RES_AddTrigger".
		/// </summary>
		protected override string GetAddItemText()
		{
			return ASResourceProvider.GetInstance().GetString("AS_RES_AddTrigger");
		}

		/// <summary>
		/// String handed to the base class for its paste check on this collection.
		/// </summary>
		protected override string GetSearchStrForPasteCheck()
		{
			return "trigger/";
		}

		/// <summary>
		/// Long second-level list grouped by family (window, web, trm, mf, hll, gen, then
		/// java-prefixed entries); each separator entry marks a break between groups and adding a
		/// kind means placing it inside its group.
		/// </summary>
		public override void GetSecondLevelItemNodeInfos(out ArrayList alTriggerNodeInfos)
		{
			alTriggerNodeInfos = new ArrayList();

			alTriggerNodeInfos.Add(new WndKeyDownTriggerNodeInfo());
			alTriggerNodeInfos.Add(new WndIsWindowFoundTriggerNodeInfo());
			alTriggerNodeInfos.Add(new WndLButtonDownTriggerNodeInfo());
			alTriggerNodeInfos.Add(new WndRButtonDownTriggerNodeInfo());
			alTriggerNodeInfos.Add(new WndCreateTriggerNodeInfo());
			alTriggerNodeInfos.Add(new WndDestroyTriggerNodeInfo());
			alTriggerNodeInfos.Add(new WndHideWindowTriggerNodeInfo());
			alTriggerNodeInfos.Add(new WndShowWindowTriggerNodeInfo());
			alTriggerNodeInfos.Add(new WndMdiActivateTriggerNodeInfo());
			alTriggerNodeInfos.Add(new WndSetCursorTriggerNodeInfo());
			alTriggerNodeInfos.Add(new WndSetFocusTriggerNodeInfo());
			alTriggerNodeInfos.Add(new WndSetTextTriggerNodeInfo());
			alTriggerNodeInfos.Add(new WndWindowPosChangedTriggerNodeInfo());
			alTriggerNodeInfos.Add(new WndMenuClickTriggerNodeInfo());
			alTriggerNodeInfos.Add(new WndIsConsoleTextFoundTriggerNodeInfo());
			alTriggerNodeInfos.Add(new DummyItemForMenuBreakNodeInfo());
			alTriggerNodeInfos.Add(new WebBeforeNavigateTriggerNodeInfo());
			alTriggerNodeInfos.Add(new WebElemOnloadTriggerNodeInfo());
			alTriggerNodeInfos.Add(new WebKeyPressTriggerNodeInfo());
			alTriggerNodeInfos.Add(new WebBrowserCloseTriggerNodeInfo());
			alTriggerNodeInfos.Add(new WebMouseDownTriggerNodeInfo());
			alTriggerNodeInfos.Add(new WebIsElemFoundTriggerNodeInfo());
			alTriggerNodeInfos.Add(new WebElemGainFocusTriggerNodeInfo());
			alTriggerNodeInfos.Add(new WebElemLoseFocusTriggerNodeInfo());
			alTriggerNodeInfos.Add(new DummyItemForMenuBreakNodeInfo());
			alTriggerNodeInfos.Add(new TrmScreenOutputTriggerNodeInfo());
			alTriggerNodeInfos.Add(new DummyItemForMenuBreakNodeInfo());
			alTriggerNodeInfos.Add(new MfScreenOutputExTriggerNodeInfo());
			alTriggerNodeInfos.Add(new MfIsScreenTextFoundTriggerNodeInfo());
			alTriggerNodeInfos.Add(new DummyItemForMenuBreakNodeInfo());
			alTriggerNodeInfos.Add(new HllScreenOutputTriggerNodeInfo());
			alTriggerNodeInfos.Add(new HllSessionStartTriggerNodeInfo());
			alTriggerNodeInfos.Add(new DummyItemForMenuBreakNodeInfo());
			alTriggerNodeInfos.Add(new GenNullTriggerNodeInfo());
			alTriggerNodeInfos.Add(new GenSignInTriggerNodeInfo());
			alTriggerNodeInfos.Add(new GenSignOutTriggerNodeInfo());
			alTriggerNodeInfos.Add(new GenTimeOutTriggerNodeInfo());
			alTriggerNodeInfos.Add(new DummyItemForMenuBreakNodeInfo());
			alTriggerNodeInfos.Add(new JWndActivateTriggerNodeInfo());
			alTriggerNodeInfos.Add(new JWndClickTriggerNodeInfo());
			alTriggerNodeInfos.Add(new JWndIsWindowFoundTriggerNodeInfo());
			alTriggerNodeInfos.Add(new JWndKeyDownTriggerNodeInfo());
			alTriggerNodeInfos.Add(new JavaIsJVMAvailableTriggerNodeInfo());
		}

		// UI
		public override int GetNodeText(out string sDisplayText)
		{
			// Fixed text for the collection node; the 1 returned matches every GetNodeText in this
			// file.
			sDisplayText = "triggers";
			return 1;
		}

		/// <summary>
		/// Replaces baseTriggerNodeInfo with a new trigger of the kind carried by miNewNodeInfo,
		/// moving actions, conditions and the next state id across, then deleting the old trigger
		/// and selecting the new one.
		/// </summary>
		internal void ConvertTrigger(BaseTriggerNodeInfo baseTriggerNodeInfo, MenuItemWithNodeInfo miNewNodeInfo)
		{
			// Disable undo
			UndoFacility.GetInstance().UndoMonitoring = false;

			// Same AddItem path a menu click takes, with null event args.
			string sNewId = AddItem( miNewNodeInfo, null );

			// The id is resolved back to a child node; if that fails the conversion stops with the
			// old trigger still in place.
			BaseTriggerNodeInfo newTriggerNodeInfo = GetChildNodeOfId(sNewId) as BaseTriggerNodeInfo;
			if( newTriggerNodeInfo == null )
			{
				Log.Write( Log.ll_low, "Couldn't get new trigger with id = "+sNewId );
                UndoFacility.GetInstance().UndoMonitoring = true;
				return;
			}

			// Only the UnicodeText content is saved; other clipboard formats are not kept.
			IDataObject iData = Clipboard.GetDataObject();					// Save the Clipboard
			object o = iData.GetData(DataFormats.UnicodeText);	// and it's content

			// Clearing before each copy means each paste below sees only what the copy just before
			// it placed there.
			Clipboard.Clear();

			// Actions are copied and pasted first, then conditions in a second round, each into
			// the new trigger.
			baseTriggerNodeInfo.ConCopyActionsHandler(null, null);
			newTriggerNodeInfo.ConMenuPasteHandler(null, null);

			Clipboard.Clear();

			baseTriggerNodeInfo.ConCopyConditionsHandler(null, null);
			newTriggerNodeInfo.ConMenuPasteHandler(null, null);

			// In case the converted trigger has a next state id, set the next-state-id on the new trigger
			string sNextStateId = baseTriggerNodeInfo.GetNextStateId();
			if (sNextStateId.Length > 0)
			{
				newTriggerNodeInfo.SetNextStateId(sNextStateId);
			}


			// Enable the Undo
            UndoFacility.GetInstance().UndoMonitoring = true;

			// Deletion happens after undo is re-enabled, so it is the only step here that undo
			// monitoring sees.
			baseTriggerNodeInfo.ConMenuDeleteHandler( null, null );

			InformStateEngineOfSelection( NodeRepType.nrt_trigger, sNewId );

			// If no text was captured, the clipboard keeps whatever the conditions copy left
			// there.
			if( o != null )
				Clipboard.SetDataObject( o );				// and restore clipboard content
		}
	}

	/// <summary>
	/// Session-start trigger whose template also carries a short_name element.
	/// </summary>
	public class HllSessionStartTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public HllSessionStartTriggerNodeInfo()
		{
		}

		// UI
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "hll_session_start_trigger";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				// Default template; short_name starts as "*" and next_state_id starts empty.
				string sDefaultXml = "<trigger>"+
                    "<hll_session_start_trigger>"+
					"<next_state_id></next_state_id>"+
					"<short_name>*</short_name>"+
					"<actions></actions>"+
					"</hll_session_start_trigger>"+
					"</trigger>";
				return sDefaultXml;
			}
		}

		/// <summary>
		/// Defers paste checks to the base unchanged.
		/// </summary>
		public override bool IsPasteAllowed(string sSig, ref XmlNode xnAppendUnder)
		{
			return base.IsPasteAllowed(sSig, ref xnAppendUnder);
		}

		public override void GetPrependMenuItems(out ArrayList alItems)
		{
			base.GetPrependMenuItems(out alItems);
		}
	}

	/// <summary>
	/// Screen-output trigger whose template includes a sections container that becomes a child
	/// node.
	/// </summary>
	public class HllScreenOutputTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public HllScreenOutputTriggerNodeInfo()
		{
		}

		// UI
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "hll_screen_output_trigger";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				// The sections element must stay inside the inner trigger element, because
				// InitDescendentsTrigger looks for it one level below the trigger node.
				string sDefaultXml = "<trigger>"+
                    "<hll_screen_output_trigger>"+
					"<next_state_id></next_state_id>"+
					"<sections></sections>"+
					"<actions></actions>"+
					"</hll_screen_output_trigger>"+
					"</trigger>";
				return sDefaultXml;
			}
		}

		/// <summary>
		/// Builds the child node for the sections element; returns 0 only when no XML node is
		/// attached, while a missing sections element is just logged and still returns 1.
		/// </summary>
		protected override int InitDescendentsTrigger()
		{
			// Sanity
			if( AttachedXmlNode == null )
			{
				Log.Write( Log.ll_low, "Current xml node is null" );
				return 0;
			}

			// Matches sections under any child element of the trigger node, i.e. under its single
			// kind element.
			XmlNode xnSections = AttachedXmlNode.SelectSingleNode("./child::*/sections");

			if(xnSections == null)
				Log.Write( Log.ll_medium, "No sections node found" );
			else
			{
				// so, there is a sections node...
				SectionsNodeInfo sectionsNodeInfo = new SectionsNodeInfo();
				// Init receives this node as parent together with the shared subject and observer,
				// and the observer is set again afterwards.
				sectionsNodeInfo.Init(this, xnSections, m_oSubject, m_oObserver);
				sectionsNodeInfo.SetObserver(m_oObserver);
			}
			return 1;
		}

		protected override void OnBeforeShowMenu()
		{
			base.OnBeforeShowMenu ();
		}

		public override bool IsPasteAllowed(string sSig, ref XmlNode xnAppendUnder)
		{
            return base.IsPasteAllowed(sSig, ref xnAppendUnder);
		}

		public override void GetPrependMenuItems(out ArrayList alItems)
		{
			base.GetPrependMenuItems(out alItems);
		}
	}

	/// <summary>
	/// Menu separator placeholder: its node text "-" keeps GetPrependMenuItems from attaching a
	/// handler, and since it is a NormalNodeInfo it has no trigger template.
	/// </summary>
	public class DummyItemForMenuBreakNodeInfo : NormalNodeInfo
	{
	    public DummyItemForMenuBreakNodeInfo()
		{
		}

		// UI
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "-";
			return 1;
		}
	}

	/// <summary>
	/// Minimal trigger with only a next state id and actions.
	/// </summary>
	public class GenNullTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public GenNullTriggerNodeInfo()
		{
		}

		// UI
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "gen_null_trigger";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				// No signature element here, unlike most trigger templates in this file.
				string sDefaultXml = "<trigger>"+
                    "<gen_null_trigger>"+
					"<next_state_id></next_state_id>"+
					"<actions></actions></gen_null_trigger>"+
					"</trigger>";
				return sDefaultXml;
			}
		}

	}

	/// <summary>
	/// Sign-in trigger whose template adds an empty signature.
	/// </summary>
	public class GenSignInTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public GenSignInTriggerNodeInfo()
		{
		}

		// UI
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "gen_sign_in_trigger";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				string sDefaultXml = "<trigger>"+
                    "<gen_sign_in_trigger>"+ "<signature>"+
                    "</signature>"+
					"<next_state_id></next_state_id>"+
					"<actions></actions></gen_sign_in_trigger>"+
					"</trigger>";
				return sDefaultXml;
			}
		}
	}

	/// <summary>
	/// Sign-out trigger with only next state id and actions.
	/// </summary>
	public class GenSignOutTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public GenSignOutTriggerNodeInfo()
		{
		}

		// UI
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "gen_sign_out_trigger";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				string sDefaultXml = "<trigger>"+
                    "<gen_sign_out_trigger>"+
                    "<next_state_id></next_state_id>"+
					"<actions></actions></gen_sign_out_trigger>"+
					"</trigger>";
				return sDefaultXml;
			}
		}
	}

	/// <summary>
	/// Timeout trigger; its template has an empty time_out element that the Summary reads.
	/// </summary>
	public class GenTimeOutTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public GenTimeOutTriggerNodeInfo()
		{
		}

		// UI
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "gen_time_out_trigger";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				// time_out starts empty; the user fills it in later.
				string sDefaultXml = "<trigger>"+
                    "<gen_time_out_trigger>"+
					"<next_state_id></next_state_id><time_out/>"+
					"<actions></actions></gen_time_out_trigger>"+
					"</trigger>";
				return sDefaultXml;
			}
		}

		// UI
		public override string Summary
		{
			get
			{
				// Reads time_out under the first child element of the trigger node, labeled with
				// the "AS_RES_Timeout" resource.
				string sSummary = GetSummaryStringOfString(AttachedXmlNode, "child::*[1]/time_out",
					ASResourceProvider.GetInstance().GetString("AS_RES_Timeout"), false);
				return sSummary;
			}
		}
	}

	/// <summary>
	/// Mainframe text-found trigger; like the hll screen-output trigger it builds a sections child
	/// node.
	/// </summary>
	public class MfIsScreenTextFoundTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public MfIsScreenTextFoundTriggerNodeInfo()
		{
		}

		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "mf_is_screen_text_found_trigger";

			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				// The sections element is written self-closing here, which the lookup below treats
				// the same as an empty pair of tags.
				string sDefaultXml = "<trigger>"+
                    "<mf_is_screen_text_found_trigger>"+
					"<next_state_id></next_state_id><sections/>"+
					"<actions></actions></mf_is_screen_text_found_trigger>"+
					"</trigger>";
				return sDefaultXml;
			}
		}

		/// <summary>
		/// Same logic as the hll screen-output trigger: 0 when no XML is attached, otherwise 1
		/// whether or not sections exists.
		/// </summary>
		protected override int InitDescendentsTrigger()
		{
			// Sanity
			if( AttachedXmlNode == null )
			{
				Log.Write( Log.ll_low, "Current xml node is null" );
				return 0;
			}

			XmlNode xnSections = AttachedXmlNode.SelectSingleNode("./child::*/sections");

			if(xnSections == null)
				Log.Write( Log.ll_medium, "No sections node found" );
			else
			{
				// so, there is a sections node...
				SectionsNodeInfo sectionsNodeInfo = new SectionsNodeInfo();
				// Init runs before SetObserver, in the same order as in the other sections and
				// doc-signatures setups.
				sectionsNodeInfo.Init(this, xnSections, m_oSubject, m_oObserver);
				sectionsNodeInfo.SetObserver(m_oObserver);
			}
			return 1;
		}
	}

	/// <summary>
	/// Keyboard-input trigger with an empty signature.
	/// </summary>
	public class TrmKeyboardInputTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public TrmKeyboardInputTriggerNodeInfo()
		{
		}

		// UI
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "trm_keyboard_input_trigger";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				string sDefaultXml = "<trigger>"+
                    "<trm_keyboard_input_trigger>"+
                    "<signature>"+ "</signature>"+
					"<next_state_id></next_state_id>"+
					"<actions></actions></trm_keyboard_input_trigger>"+
					"</trigger>";
				return sDefaultXml;
			}
		}
	}

	/// <summary>
	/// Terminal screen-output trigger; unlike the hll and mf screen triggers it has no sections
	/// element.
	/// </summary>
	public class TrmScreenOutputTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public TrmScreenOutputTriggerNodeInfo()
		{
		}

		// UI
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "trm_screen_output_trigger";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				string sDefaultXml = "<trigger>"+
                    "<trm_screen_output_trigger>"+
					"<next_state_id></next_state_id>"+
					"<actions></actions></trm_screen_output_trigger>"+
					"</trigger>";
				return sDefaultXml;
			}

		}
	}

	/// <summary>
	/// Before-navigate trigger with no signature in its template.
	/// </summary>
	public class WebBeforeNavigateTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public WebBeforeNavigateTriggerNodeInfo()
		{
		}

		// UI
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "web_before_navigate_trigger";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				string sDefaultXml = "<trigger>"+
                    "<web_before_navigate_trigger>"+
                    "<next_state_id></next_state_id>"+
					"<actions></actions></web_before_navigate_trigger>"+
					"</trigger>";
				return sDefaultXml;
			}
		}
	}

	/// <summary>
	/// Click-item trigger with an empty signature.
	/// </summary>
	public class WebClickItemTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public WebClickItemTriggerNodeInfo()
		{
		}

		// UI
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "web_click_item_trigger";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				string sDefaultXml = "<trigger>"+
                    "<web_click_item_trigger>"+
					"<signature></signature>"+
					"<next_state_id></next_state_id>"+
					"<actions></actions></web_click_item_trigger>"+
					"</trigger>";
				return sDefaultXml;
			}
		}
	}

	/// <summary>
	/// Document-complete trigger whose template holds a doc_signatures container that becomes a
	/// child node.
	/// </summary>
	public class WebDocumentCompleteTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public WebDocumentCompleteTriggerNodeInfo()
		{
		}

		// UI
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "web_document_complete_trigger";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				// doc_signatures sits after actions inside the inner element;
				// InitDescendentsTrigger and IsPasteAllowed both look for it at that level.
				string sDefaultXml = "<trigger>"+
                    "<web_document_complete_trigger>"+
					"<signature>"+"</signature>"+
					"<next_state_id></next_state_id>"+
					"<actions></actions><doc_signatures/></web_document_complete_trigger>"+
					"</trigger>";
				return sDefaultXml;
			}
		}

		// UI
		protected override int InitDescendentsTrigger()
		{
			// Sanity
			if( AttachedXmlNode == null )
			{
				Log.Write( Log.ll_low, "Current xml node is null" );
				return 0;
			}

			XmlNode xnNode = AttachedXmlNode.SelectSingleNode("./child::*/doc_signatures");

			if( xnNode == null )
				Log.Write( Log.ll_medium, "No doc-signatures node found" );
			else
			{
				// so, there is a doc signatures node...
				DocSignaturesNodeInfo doc = new DocSignaturesNodeInfo();
				doc.Init( this, xnNode, m_oSubject, m_oObserver );
				doc.SetObserver( m_oObserver );
			}

			return 1;
		}

		/// <summary>
		/// A pasted doc_signatures is accepted directly only when this trigger has none yet,
		/// without asking the base or changing xnAppendUnder; if one exists, or for any other
		/// signature, the base decides.
		/// </summary>
		public override bool IsPasteAllowed(string sSig, ref XmlNode xnAppendUnder)
		{
			if( sSig == "doc_signatures" && AttachedXmlNode.SelectSingleNode("./child::*/doc_signatures") == null )
				return true;
			else
				return base.IsPasteAllowed(sSig, ref xnAppendUnder);
		}

		// UI
		private void ConAddDocSignatureHandler(Object sender, EventArgs e)
		{
			// sanity
			if( AttachedXmlNode == null )
			{
				Log.Write( Log.ll_low, "Current xml node is null" );
				return;
			}

			DocSignaturesNodeInfo oDoc = new DocSignaturesNodeInfo();
			// The first child element is the inner trigger element, the same level where
			// InitDescendentsTrigger expects doc_signatures.
			XmlNode xnContainer = AttachedXmlNode.SelectSingleNode("./child::*");
			CreateChildNodeInfo(xnContainer, oDoc, oDoc.DefaultXml);
		}
	}

	/// <summary>
	/// Mouse-down trigger; its display text and element name are "web_mouse_bn_down_trigger", which
	/// differs from the class name.
	/// </summary>
	public class WebMouseDownTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public WebMouseDownTriggerNodeInfo()
		{
		}

		// UI
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "web_mouse_bn_down_trigger";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				string sDefaultXml = "<trigger>"+
                    "<web_mouse_bn_down_trigger>"+
                    "<signature>"+"</signature>"+
					"<next_state_id></next_state_id>"+
					"<actions></actions></web_mouse_bn_down_trigger>"+
					"</trigger>";
				return sDefaultXml;
			}
		}

	}

	/// <summary>
	/// Web sign-out trigger with an empty signature.
	/// </summary>
	public class WebSignOutTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public WebSignOutTriggerNodeInfo()
		{
		}

		// UI
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "web_sign_out_trigger";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				string sDefaultXml = "<trigger>"+
                    "<web_sign_out_trigger>"+
                    "<signature>"+
                    "</signature>"+
					"<next_state_id></next_state_id>"+
					"<actions></actions></web_sign_out_trigger>"+
					"</trigger>";
				return sDefaultXml;
			}
		}

	}

	/// <summary>
	/// Window-activate trigger with a summary built from its window signature.
	/// </summary>
	public class WndActivateTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public WndActivateTriggerNodeInfo()
		{
		}

		// UI
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "wnd_activate_trigger";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				string sDefaultXml = "<trigger>"+
                    "<wnd_activate_trigger>"+
                    "<signature>"+
                    "</signature>"+
					"<next_state_id></next_state_id>"+
					"<actions></actions></wnd_activate_trigger>"+
					"</trigger>";
				return sDefaultXml;
			}
		}

		// UI
		public override string Summary
		{
			get
			{
				// The path names the inner element explicitly, so renaming it in DefaultXml means
				// changing it here too; this is the one single-signature Summary that passes true.
				string sSummary =
					GetSummaryStringOfWndSignature(AttachedXmlNode, "wnd_activate_trigger/signature",
					ASResourceProvider.GetInstance().GetString("AS_RES_Signature"), true);
				return sSummary;
			}
		}
	}

	/// <summary>
	/// Button-click trigger holding two signatures: one for the window and one nested under control
	/// for the button.
	/// </summary>
	public class WndCommandBnClickTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public WndCommandBnClickTriggerNodeInfo()
		{
		}

		// UI
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "wnd_command_bn_click_trigger";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				// control/signature begins self-closing and empty, next to the outer window
				// signature.
				string sDefaultXml = "<trigger>"+
                    "<wnd_command_bn_click_trigger>" +
					"<signature></signature>"+
					"<control><signature/></control>" +
					"<next_state_id></next_state_id>"+
					"<actions></actions></wnd_command_bn_click_trigger>"+
					"</trigger>";
				return sDefaultXml;
			}
		}

		// UI
		public override string Summary
		{
			get
			{
				// The summary joins the window part (label "AS_RES_WindowSignature", flag true)
				// with the button part (label "AS_RES_ButtonSignature", flag false), in that
				// order.
				return GetSummaryStringOfWndSignature(AttachedXmlNode, "wnd_command_bn_click_trigger/signature",
					ASResourceProvider.GetInstance().GetString("AS_RES_WindowSignature"), true) +
				GetSummaryStringOfWndSignature(AttachedXmlNode, "wnd_command_bn_click_trigger/control/signature",
					ASResourceProvider.GetInstance().GetString("AS_RES_ButtonSignature"), false);
			}
		}
	}

	/// <summary>
	/// Window-create trigger; its summary reads wnd_create_trigger/signature.
	/// </summary>
	public class WndCreateTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public WndCreateTriggerNodeInfo()
		{
		}

		// UI
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "wnd_create_trigger";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				string sDefaultXml = "<trigger>"+
                    "<wnd_create_trigger>"+
                    "<signature>"+
                    "</signature>"+
					"<next_state_id></next_state_id>"+
					"<actions></actions></wnd_create_trigger>"+
					"</trigger>";
				return sDefaultXml;
			}
		}

		// UI
		public override string Summary
		{
			get
			{
				// Passes false as the last argument, as do the other single-signature window
				// triggers below.
				string sSummary =
					GetSummaryStringOfWndSignature(AttachedXmlNode, "wnd_create_trigger/signature",
					ASResourceProvider.GetInstance().GetString("AS_RES_Signature"), false);

				return sSummary;
			}
		}
	}

	/// <summary>
	/// Window-destroy trigger built the same way as the create trigger.
	/// </summary>
	public class WndDestroyTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public WndDestroyTriggerNodeInfo()
		{
		}

		// UI
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "wnd_destroy_trigger";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				string sDefaultXml = "<trigger>"+
                    "<wnd_destroy_trigger>"+
                    "<signature>"+
                    "</signature>"+
					"<next_state_id></next_state_id>"+
					"<actions></actions></wnd_destroy_trigger>"+
					"</trigger>";
				return sDefaultXml;
			}
		}

		public override string Summary
		{
			get
			{
				// The path has to match the element name in DefaultXml exactly.
				string sSummary =
					GetSummaryStringOfWndSignature(AttachedXmlNode, "wnd_destroy_trigger/signature",
					ASResourceProvider.GetInstance().GetString("AS_RES_Signature"), false);
				return sSummary;
			}
		}
	}

	/// <summary>
	/// Hide-window trigger with a signature-based summary.
	/// </summary>
	public class WndHideWindowTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public WndHideWindowTriggerNodeInfo()
		{
		}

		// UI
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "wnd_hide_window_trigger";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				string sDefaultXml = "<trigger>"+
                    "<wnd_hide_window_trigger>"+
                    "<signature>"+
                    "</signature>"+
					"<next_state_id></next_state_id>"+
					"<actions></actions></wnd_hide_window_trigger>"+
					"</trigger>";
				return sDefaultXml;
			}
		}

		// UI
		public override string Summary
		{
			get
			{
				string sSummary =
					GetSummaryStringOfWndSignature(AttachedXmlNode, "wnd_hide_window_trigger/signature",
					ASResourceProvider.GetInstance().GetString("AS_RES_Signature"), false);

				return sSummary;
			}
		}
	}

	/// <summary>
	/// Is-window-found trigger with a signature-based summary.
	/// </summary>
	public class WndIsWindowFoundTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public WndIsWindowFoundTriggerNodeInfo()
		{
		}

		// UI
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "wnd_is_window_found_trigger";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				string sDefaultXml = "<trigger>"+
                    "<wnd_is_window_found_trigger>"+
                    "<signature>"+
                    "</signature>"+
					"<next_state_id></next_state_id>"+
					"<actions></actions></wnd_is_window_found_trigger>"+
					"</trigger>";
				return sDefaultXml;
			}
		}

		// UI
		public override string Summary
		{
			get
			{
				string sSummary =
					GetSummaryStringOfWndSignature(AttachedXmlNode, "wnd_is_window_found_trigger/signature",
					ASResourceProvider.GetInstance().GetString("AS_RES_Signature"), false);

				return sSummary;
			}
		}
	}

	/// <summary>
	/// Key-down trigger whose template also turns on two options.
	/// </summary>
	public class WndKeyDownTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public WndKeyDownTriggerNodeInfo()
		{
		}

		// UI
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "wnd_key_down_trigger";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				// use_hook_monitoring and handle_unicode_chars both start at 1, and actions sits
				// between them.
				string sDefaultXml =
                    "<trigger>"+
                    "<wnd_key_down_trigger>"+ "<signature></signature>"+
					"<next_state_id></next_state_id>"+ "<use_hook_monitoring>1</use_hook_monitoring>" +
					"<actions></actions>"+ "<handle_unicode_chars>1</handle_unicode_chars>" +
					"</wnd_key_down_trigger></trigger>";
				return sDefaultXml;
			}
		}

		public override string Summary
		{
			get
			{
				// The summary reads only the signature; neither option flag appears in it.
				string sSummary =
					GetSummaryStringOfWndSignature(AttachedXmlNode, "wnd_key_down_trigger/signature",
					ASResourceProvider.GetInstance().GetString("AS_RES_Signature"), false);
				return sSummary;
			}
		}
	}

	/// <summary>
	/// Left-button-down trigger with a signature-based summary.
	/// </summary>
	public class WndLButtonDownTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public WndLButtonDownTriggerNodeInfo()
		{
		}

		// UI
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "wnd_lbutton_down_trigger";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				string sDefaultXml = "<trigger>"+
                    "<wnd_lbutton_down_trigger>"+
                    "<signature>"+
                    "</signature>"+
					"<next_state_id></next_state_id>"+
					"<actions></actions></wnd_lbutton_down_trigger>"+
					"</trigger>";
				return sDefaultXml;
			}
		}

		// UI
		public override string Summary
		{
			get
			{
				// Path tied to the wnd_lbutton_down_trigger element in DefaultXml.
				string sSummary =
					GetSummaryStringOfWndSignature(AttachedXmlNode, "wnd_lbutton_down_trigger/signature",
					ASResourceProvider.GetInstance().GetString("AS_RES_Signature"), false);
				return sSummary;
			}
		}
	}

	/// <summary>
	/// MDI-activate trigger with a signature-based summary.
	/// </summary>
	public class WndMdiActivateTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public WndMdiActivateTriggerNodeInfo()
		{
		}

		// UI
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "wnd_mdi_activate_trigger";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				string sDefaultXml = "<trigger>"+
                    "<wnd_mdi_activate_trigger>"+
                    "<signature>"+
                    "</signature>"+
					"<next_state_id></next_state_id>"+
					"<actions></actions></wnd_mdi_activate_trigger>"+
					"</trigger>";
				return sDefaultXml;
			}
		}

		//UI
		public override string Summary
		{
			get
			{
				// Uses the "AS_RES_Signature" label like the other single-signature triggers.
				string sSummary =
					GetSummaryStringOfWndSignature(AttachedXmlNode, "wnd_mdi_activate_trigger/signature",
					ASResourceProvider.GetInstance().GetString("AS_RES_Signature"), false);
				return sSummary;
			}
		}
	}

	/// <summary>
	/// Set-cursor trigger with a signature-based summary.
	/// </summary>
	public class WndSetCursorTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public WndSetCursorTriggerNodeInfo()
		{
		}

		// UI
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "wnd_set_cursor_trigger";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				string sDefaultXml = "<trigger>"+
                    "<wnd_set_cursor_trigger>"+
                    "<signature>"+
                    "</signature>"+
					"<next_state_id></next_state_id>"+
					"<actions></actions></wnd_set_cursor_trigger>"+
					"</trigger>";
				return sDefaultXml;
			}
		}

		//UI
		public override string Summary
		{
			get
			{
				// Path tied to the wnd_set_cursor_trigger element in DefaultXml.
				string sSummary =
					GetSummaryStringOfWndSignature(AttachedXmlNode, "wnd_set_cursor_trigger/signature",
					ASResourceProvider.GetInstance().GetString("AS_RES_Signature"), false);
				return sSummary;
			}
		}

	}

	/// <summary>
	/// Set-focus trigger with a signature-based summary.
	/// </summary>
	public class WndSetFocusTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public WndSetFocusTriggerNodeInfo()
		{
		}

		// UI
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "wnd_set_focus_trigger";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				string sDefaultXml = "<trigger>"+
                    "<wnd_set_focus_trigger>"+
                    "<signature>"+
                    "</signature>"+
					"<next_state_id></next_state_id>"+
					"<actions></actions></wnd_set_focus_trigger>"+
					"</trigger>";
				return sDefaultXml;
			}
		}

		//UI
		public override string Summary
		{
			get
			{
				// Path tied to the wnd_set_focus_trigger element in DefaultXml.
				string sSummary =
					GetSummaryStringOfWndSignature(AttachedXmlNode, "wnd_set_focus_trigger/signature",
					ASResourceProvider.GetInstance().GetString("AS_RES_Signature"), false);
				return sSummary;
			}
		}
	}

	/// <summary>
	/// Set-text trigger with a signature-based summary.
	/// </summary>
	public class WndSetTextTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public WndSetTextTriggerNodeInfo()
		{
		}

		// UI
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "wnd_set_text_trigger";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				// Same layout as the other window templates: empty signature, empty next_state_id,
				// then actions.
				string sDefaultXml = "<trigger>"+
                    "<wnd_set_text_trigger>"+
                    "<signature>"+
                    "</signature>"+
					"<next_state_id></next_state_id>"+
					"<actions></actions></wnd_set_text_trigger>"+
					"</trigger>";
				return sDefaultXml;
			}
		}

		//UI
		public override string Summary
		{
			get
			{
				// Path tied to the wnd_set_text_trigger element in DefaultXml; the label comes
				// from "AS_RES_Signature".
				string sSummary =
					GetSummaryStringOfWndSignature(AttachedXmlNode, "wnd_set_text_trigger/signature",
					ASResourceProvider.GetInstance().GetString("AS_RES_Signature"), false);
				return sSummary;
			}
		}
	}
}

/*
 * Builds list items of each action type from three kinds of input: an item type with a string or a
 * name/value collection, a task XML node, or an injection XML node. The collection overload passes
 * the whole collection to Click and OdCtrlChar and sends every other type on to the string
 * overload with its first value. CreateTaskItem takes the type from the node, then reads each
 * field with the element paths that the shown items' ToXml methods write. The injection overload
 * checks a fixed list of child elements and builds from the first one found. Each method gives
 * null, or false, for null input or for a type it does not handle.
 */
using System;
using System.Xml;
using System.Globalization;
using System.Collections.Specialized;
using LogUtils;
using GalmeTia.Wizard;

namespace GalmeTia
{
	public class AsLbiFactory
	{
		/// <summary>
		/// The constructor is private and the class offers only static methods, so it is never
		/// instantiated.
		/// </summary>
		private AsLbiFactory()
		{
		}

		public static AsListBoxItem CreateListBoxItem( AsListBoxItem.ItemType itType, NameValueCollection nvcParams )
		{
			if( nvcParams == null )
				return null;

			switch( itType )
			{
				case AsListBoxItem.ItemType.Click:
					return  new AsLbiClick( nvcParams );;
				case AsListBoxItem.ItemType.OdCtrlChar:
					return  new AsLbiOdCtrlChar( nvcParams );;
				default:
					// For example, a Delay type whose collection has "2.5" as its first value
					// becomes CreateListBoxItem(Delay, "2.5").
					return CreateListBoxItem( itType, ((string)nvcParams[0]) );
			}

			
		}

		public static AsListBoxItem CreateListBoxItem( AsListBoxItem.ItemType itType, string strVal )
		{			
			if( strVal==null )
				return null;

			switch( itType )
			{
				case AsListBoxItem.ItemType.AditID:
					return new AsLbiAditID( strVal );
				case AsListBoxItem.ItemType.Delay:
					return new AsLbiDelay( strVal );
				case AsListBoxItem.ItemType.CtrlChar:
				{
					return new AsLbiCtrlChar( strVal );
				}
				case AsListBoxItem.ItemType.WaitForPrompt:
					return new AsLbiWaitForPrompt( strVal );
				case AsListBoxItem.ItemType.RndAditID:
					return new AsLbiRndAditID( strVal );
				case AsListBoxItem.ItemType.Click:
					return new AsLbiClick( strVal );
				case AsListBoxItem.ItemType.OdCtrlChar:
					return new AsLbiOdCtrlChar( strVal );
				case AsListBoxItem.ItemType.ClickButtonLink:
					return new AsLbiClickControl( strVal );
				case AsListBoxItem.ItemType.AAPlugin:
					return new AsLbiAAPlugin( strVal );
				case AsListBoxItem.ItemType.PressKey:
					return new AsLbiPressKey (strVal);
				case AsListBoxItem.ItemType.SendText:
					return new AsLbiSendText (strVal);
				case AsListBoxItem.ItemType.ScreenObject:
					return new AsLbiScreenObj (strVal);
				case AsListBoxItem.ItemType.CloseScreen:
					// strVal is ignored here; it only had to be non-null to pass the check above.
					return new AsLbiCloseScreen();
				case AsListBoxItem.ItemType.EnableControl:
					return new AsLbiEnableControl( strVal );
				case AsListBoxItem.ItemType.DisableControl:
					return new AsLbiDisableControl( strVal );
				case AsListBoxItem.ItemType.HideControl:
					return new AsLbiHideControl( strVal );
				case AsListBoxItem.ItemType.DisableClickOnControl:
					return new AsLbiDisableClickOnControl( strVal );
				case AsListBoxItem.ItemType.SelectMenuItem:
					return new AsLbiSelectMenuItem( strVal );
			}
			// Types missing from this switch, such as KillProcess and AuditLog, reach this null
			// return.
			return null;
		}

		public static AsListBoxItem CreateTaskItem( XmlNode xnTaskItem )
		{
			if( xnTaskItem==null )
				return null;

			// The task type decides which paths are read. A type this switch does not list returns
			// null at the end.
			AsListBoxItem.ItemType itType = XmlLoadUtils.GetTaskType( xnTaskItem );

			switch( itType )
			{
				case AsListBoxItem.ItemType.Delay:
				{
					string strVal = XmlLoadUtils.GetTextFromNode( xnTaskItem, "./delay" );
					return new AsLbiDelay( strVal );
				}
				case AsListBoxItem.ItemType.ClickButtonLink:
				{
					string strCtrlSignature = XmlLoadUtils.GetTextFromNode( xnTaskItem, "./mouse_click/signature" );
					return new AsLbiClickControl( strCtrlSignature );
				}
				case AsListBoxItem.ItemType.PressKey:
				{
					// AsLbiPressKey writes a single character as element text and a longer key
					// name as an empty child element. So when the text is empty, the first child's
					// name is taken: <key><tab/></key> gives "tab".
					string strKey = XmlLoadUtils.GetTextFromNode( xnTaskItem, "./send_key/key" );
					if( strKey.Equals("") )
					{
						XmlNode xnKeyElement = xnTaskItem.SelectSingleNode( "./send_key/key/*[1]" );
						if (xnKeyElement != null)
							strKey = xnKeyElement.Name;
					}
					// Missing modifier attributes default to "0". AsLbiPressKey treats only "1" as
					// pressed and writes each attribute only when it is set.
					string ctrl = DataUtils.GetAttribValue( xnTaskItem, "./send_key/key", "ctrl", "0" );
					string shft = DataUtils.GetAttribValue( xnTaskItem, "./send_key/key", "shft", "0" );
					string alt = DataUtils.GetAttribValue( xnTaskItem, "./send_key/key", "alt", "0" );
					return new AsLbiPressKey( strKey, ctrl, shft, alt );
				}
				case AsListBoxItem.ItemType.SendText:
				{
					String strMsg = XmlLoadUtils.GetTextFromNode( xnTaskItem, "./send_key/key" );
					// The signature is optional. AsLbiSendText writes it only when it is
					// non-empty, so it may be read back empty.
					String sig = XmlLoadUtils.GetTextFromNode( xnTaskItem, "./send_key/signature" );
					return new AsLbiSendText(strMsg, sig);
				}
				case AsListBoxItem.ItemType.AAPlugin:
				{
					string strScript = XmlLoadUtils.GetTextFromNode( xnTaskItem, "./run_script/script" );
					// A script element without a language attribute gives an empty language, not
					// the "VBScript" default of the one-argument plugin constructor.
					string strLang = DataUtils.GetAttribValue( xnTaskItem, "./run_script/script", "language", "" );
					return new AsLbiAAPlugin( strScript, strLang );
				}		
				case AsListBoxItem.ItemType.KillProcess:
					return (new AsLbiKillProc());
				case AsListBoxItem.ItemType.CloseScreen:
					return (new AsLbiCloseScreen());	
				case AsListBoxItem.ItemType.EnableControl:
				{
					string strCtrlSignature = XmlLoadUtils.GetTextFromNode( xnTaskItem, "./enable_control/signature" );
					return new AsLbiEnableControl( strCtrlSignature );
				}
				case AsListBoxItem.ItemType.DisableControl:
				{
					string strCtrlSignature = XmlLoadUtils.GetTextFromNode( xnTaskItem, "./disable_control/signature" );
					return new AsLbiDisableControl( strCtrlSignature );
				}
				case AsListBoxItem.ItemType.HideControl:
				{
					string strCtrlSignature = XmlLoadUtils.GetTextFromNode( xnTaskItem, "./hide_control/signature" );
					return new AsLbiHideControl( strCtrlSignature );
				}
				case AsListBoxItem.ItemType.DisableClickOnControl:
				{
					string strCtrlSignature = XmlLoadUtils.GetTextFromNode( xnTaskItem, "./disable_click_on_control/signature" );
					return new AsLbiDisableClickOnControl( strCtrlSignature );
				}
				case AsListBoxItem.ItemType.SelectMenuItem:
				{
					string strCtrlSignature = XmlLoadUtils.GetTextFromNode( xnTaskItem, "./select_menu_item/signature" );
					string strSelectMenuItemPath = XmlLoadUtils.GetTextFromNode( xnTaskItem, "./select_menu_item/menu_path" );
					// MenuPath has no constructor parameter, so it is set by the initializer right
					// after construction.
					return (new AsLbiSelectMenuItem( strCtrlSignature)
					{
						MenuPath = strSelectMenuItemPath
					});
				}
				case AsListBoxItem.ItemType.AuditLog:
				{
					ASAuditLogActionItem	ali;
					// The audit item reads its own codes and name/value pairs from the node.
					ali = new ASAuditLogActionItem( xnTaskItem );
					return ali;
				}
			}

			return null;
		}

		/// <summary>
		/// Checks the injection node's children in a fixed order and returns true with an item
		/// built from the first match, so the order decides which item wins when a node has more
		/// than one. When nothing matches it returns false, with aslbiNew left null.
		/// </summary>
		public static bool  CreateListBoxItem( XmlNode xnInjItem, out AsListBoxItem aslbiNew )
		{
			aslbiNew = null;
			if( xnInjItem==null )
				return false;

			XmlNode xnTempNode;
			
			string strTemp = "";
			xnTempNode = xnInjItem.SelectSingleNode( "acc_data_item/id" );
			if( xnTempNode!=null )
			{
				
				string strAditMaxLength = XmlLoadUtils.GetTextFromNode( xnInjItem, "acc_data_item/max_length" );
				
				strTemp = xnTempNode.InnerText;
				aslbiNew = new AsLbiAditID( strTemp , strAditMaxLength );

				return true;
			}

			xnTempNode = xnInjItem.SelectSingleNode( "random_acc_data_item/id" );
			if( xnTempNode!=null )
			{
				strTemp = xnTempNode.InnerText;
				aslbiNew = new AsLbiRndAditID( strTemp );
				return true;
			}

			xnTempNode = xnInjItem.SelectSingleNode( "delay" );
			if( xnTempNode!=null )
			{
				strTemp = xnTempNode.InnerText;
				// The parse is only a check; when it fails the delay falls back to "0.0". A delay is
				// read in the invariant format, or as typed in the current culture.
				try
				{
					float fDelay;
					if( !float.TryParse( strTemp, NumberStyles.Float, CultureInfo.InvariantCulture, out fDelay ) )
						float.Parse( strTemp, NumberStyles.Float );
				}
				catch( Exception e )
				{
					// For example, "1,5" fails the invariant parse. In a culture whose decimal
					// separator is a comma the second parse succeeds and "1,5" is kept as written;
					// in other cultures it throws and the delay becomes "0.0". Either way, the
					// original text is kept, not a reformatted number.
					Log.Write( Log.ll_low, "Incorrect format for delay: " + e.Message );
					strTemp = "0.0";
				}
				aslbiNew = new AsLbiDelay( strTemp );
				return true;
			}

			// Only tab and enter children match here, so a control_char holding tab gives an
			// AsLbiCtrlChar of "tab". Any other child name leaves the node to the later checks.
			xnTempNode = xnInjItem.SelectSingleNode( "control_char/child::*[name()=\"tab\" or name()=\"enter\"]" );
			if( xnTempNode!=null )
			{
				strTemp = xnTempNode.Name;
				aslbiNew = new AsLbiCtrlChar(strTemp );
				return true;
			}

			xnTempNode = xnInjItem.SelectSingleNode( "wait_for_prompt" );
			if( xnTempNode!=null )
			{
				strTemp = xnTempNode.InnerText;
				aslbiNew = new AsLbiWaitForPrompt( strTemp );
				return true;
			}

			// This set also accepts backspace and del, and it takes a repeat count.
			xnTempNode = xnInjItem.SelectSingleNode( "od_control_char/child::*[name()=\"tab\" or name()=\"enter\" or name()=\"backspace\" or name()=\"del\"]" );
			if( xnTempNode!=null )
			{
				strTemp = xnTempNode.Name;

				xnTempNode = xnInjItem.SelectSingleNode( "od_control_char/@repeat_count" );
				// A missing or blank repeat_count counts as one: an absent attribute, "" and "  "
				// all give "1". Any other text is passed on unchecked.
				string strRepCount = (xnTempNode==null) ? "1" : xnTempNode.InnerText;
				if( strRepCount.Trim().Length==0 )
					strRepCount = "1";
				aslbiNew = new AsLbiOdCtrlChar( strTemp, strRepCount );
				return true;
			}

			xnTempNode = xnInjItem.SelectSingleNode( "click" );
			if( xnTempNode!=null )
			{
				XmlNode	xnXpos = xnTempNode.SelectSingleNode( "position/x" );
				XmlNode	xnYpos = xnTempNode.SelectSingleNode( "position/y" );
				
				// A missing x or y passes an empty string, so a click with no position still
				// yields an item.
				string	strXPos = (xnXpos==null)?"":xnXpos.InnerText;
				string	strYPos = (xnYpos==null)?"":xnYpos.InnerText;

				aslbiNew = new AsLbiClick( strXPos, strYPos );
				return true;
			}

			return false;
		}
	}
}

/*
 * Wraps one trigger offered by an observer extension as a node whose XML can be generated and
 * summarised. DefaultXml builds a fresh trigger element from the extension name and trigger
 * fields. Summary later reads the extension, trigger_name and context children back from the first
 * child of the attached node, which is the obs_extension_trigger element in that layout.
 * SimpleName shows the trigger's label, while GetNodeText reports a fixed key.
 */
using System;
using System.Xml;
using System.Text;

namespace GalmeTia.ObserverExtensions
{
	public class ObsExtensionTriggerNodeInfo:BaseTriggerNodeInfo, ICloneable
	{
		private string extensionName;
		private ObsExtensionTrigger extensionTrigger;
		public ObsExtensionTriggerNodeInfo(string extensionName,ObsExtensionTrigger trigger)
		{
			this.extensionName = extensionName;
			this.extensionTrigger = trigger;
		}
		
		/// <summary>
		/// Returns 1 with the same key text for every trigger; the trigger-specific text is exposed
		/// by SimpleName.
		/// </summary>
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText=  "obs_extension_trigger";
			return 1;
		}		
		public  override string SimpleName
		{
			get
			{
				return this.extensionTrigger.Label;
			}
		}
		public override string Summary
		{
			get
			{			
				// With no attached node there is nothing to read, so the summary is empty.
				if(this.AttachedXmlNode==null)
					return "";


                StringBuilder sbBuilder = new StringBuilder();

				// Each lookup adds its labelled text only when the element exists, appended
				// directly after the previous part in extension, trigger_name, context order.
				XmlNode nodeToUpdate = this.AttachedXmlNode.SelectSingleNode("child::*[1]/extension");
				if (nodeToUpdate != null && nodeToUpdate.InnerText != null)
				    sbBuilder.Append("Extension = " + nodeToUpdate.InnerText);		
				nodeToUpdate = this.AttachedXmlNode.SelectSingleNode("child::*[1]/trigger_name");
				if (nodeToUpdate != null &&  nodeToUpdate.InnerText !=null)
					sbBuilder.Append ("Trigger Name = " + nodeToUpdate.InnerText);	
				nodeToUpdate = this.AttachedXmlNode.SelectSingleNode("child::*[1]/context");
				if (nodeToUpdate != null && nodeToUpdate.InnerText !=null)
					sbBuilder.Append("Context = " + nodeToUpdate.InnerText);

			return sbBuilder.ToString ();

			}
		}
		public string ExtensionName
		{
			get
			{
				return this.extensionName;
			}
		}
		public ObsExtensionTrigger ExtensionTrigger
		{
			get
			{
				return this.extensionTrigger;
			}
		}
		public override string DefaultXml
		{
			get
			{
				StringBuilder sbBuilder = new StringBuilder();
				sbBuilder.Append("<trigger><obs_extension_trigger>");

				// next_state_id and actions are written empty, as is context below.
				sbBuilder.Append("<next_state_id></next_state_id>");
				sbBuilder.Append("<actions></actions>");									
				// Names and label are XML-escaped before insertion so markup characters keep
				// the XML well formed.
				sbBuilder.Append("<extension>" + System.Security.SecurityElement.Escape(this.extensionName) + "</extension>");				
				sbBuilder.Append("<trigger_name>" + System.Security.SecurityElement.Escape(this.extensionTrigger.Name) + "</trigger_name>");
				// ui_class_type is written only when the trigger names one; null or empty leaves
				// the element out.
				if(!string.IsNullOrEmpty(this.extensionTrigger.UiClassType))
					sbBuilder.Append("<ui_class_type>" + System.Security.SecurityElement.Escape(this.extensionTrigger.UiClassType) + "</ui_class_type>");
				
				sbBuilder.Append("<alias>" + System.Security.SecurityElement.Escape(this.extensionTrigger.Label)  + "</alias>");
				sbBuilder.Append("<context></context>");

				sbBuilder.Append("</obs_extension_trigger></trigger>");
				return sbBuilder.ToString();
			}

	
		}

		#region ICloneable Members

		public object Clone()
		{
			// The copy is built from the name and trigger alone, through the constructor.
			ObsExtensionTriggerNodeInfo clone = new ObsExtensionTriggerNodeInfo (this.extensionName,this.extensionTrigger);
			return clone;
		}

		#endregion
	}
}

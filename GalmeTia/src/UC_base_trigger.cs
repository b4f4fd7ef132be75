/*
 * Edits the next-state choice of a trigger, with conditions and description panes as child
 * controls. CheckAndNormalizeXml makes sure the concrete trigger element has a next_state_id
 * child. ClearFormEditor points the state combo box at the enclosing state engine so it can list
 * states. LoadFormEditor and SaveFormEditor then copy next_state_id between the XML and the combo
 * box.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;


namespace GalmeTia
{
	public class UC_base_trigger : BasePaneWithSubjectAndXMLEditUI
	{
		protected System.Windows.Forms.Label m_lblNextState;
		protected StatesSelAllCombBox statesSelAllCombBox1;
		protected Conditions m_oConditions;
		protected Comment m_oDescription;
		private System.ComponentModel.Container components = null;

		public UC_base_trigger()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();	
			// Replaces the designer's "." so the description is located under the trigger's first
			// child element.
			m_oDescription.XPathToParent = "child::*[1]";
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public int ConditionsTopLocation
		{
			get{return m_oConditions.Top;}
			set{m_oConditions.Top=value;}
		}

		public int DescriptionTopLocation
		{
			get{return m_oDescription.Top;}
			set{m_oDescription.Top=value;}
		}


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_base_trigger));
            this.m_lblNextState = new System.Windows.Forms.Label();
            this.statesSelAllCombBox1 = new GalmeTia.StatesSelAllCombBox();
            this.m_oConditions = new GalmeTia.Conditions();
            this.m_oDescription = new GalmeTia.Comment();
            this.SuspendLayout();
            // 
            // m_lblNextState
            // 
            resources.ApplyResources(this.m_lblNextState, "m_lblNextState");
            this.m_lblNextState.Name = "m_lblNextState";
            // 
            // statesSelAllCombBox1
            // 
            this.statesSelAllCombBox1.DefaultItem = "";
            this.statesSelAllCombBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.statesSelAllCombBox1, "statesSelAllCombBox1");
            this.statesSelAllCombBox1.Name = "statesSelAllCombBox1";
            this.statesSelAllCombBox1.SelectedItem = "";
            this.statesSelAllCombBox1.Tag = "ct_next_state_id";
            // 
            // m_oConditions
            // 
            resources.ApplyResources(this.m_oConditions, "m_oConditions");
            this.m_oConditions.ChildItemCount = 0;
            this.m_oConditions.Name = "m_oConditions";
            this.m_oConditions.Tag = "pn_conditions";
            // 
            // m_oDescription
            // 
            this.m_oDescription.ChildItemCount = 0;
            resources.ApplyResources(this.m_oDescription, "m_oDescription");
            this.m_oDescription.Name = "m_oDescription";
            this.m_oDescription.Tag = "pn_base_trigger";
            this.m_oDescription.XPathToParent = ".";
            // 
            // UC_base_trigger
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.m_oDescription);
            this.Controls.Add(this.m_oConditions);
            this.Controls.Add(this.statesSelAllCombBox1);
            this.Controls.Add(this.m_lblNextState);
            this.Name = "UC_base_trigger";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		public override  int  CheckAndNormalizeXml(XmlNode xnIn)
		{
			if(xnIn==null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low,"Input xml node is null");
				return 0;
			}
			
			// The first child is the concrete trigger element, such as obs_extension_trigger
			// inside trigger.
			XmlNode xnTrigger=xnIn.SelectSingleNode("./child::*");
			if(xnTrigger==null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low,"Failed to get the child node of 'trigger'");
				return 0;
			}
			XmlNode xnInterval;
			// LoadFormEditor and SaveFormEditor use next_state_id without a null check, so it must
			// be present before they run.
			DataUtils.CheckAndAppendElement(xnTrigger,"next_state_id",out xnInterval);
			return 1;
		}

		public override  int LoadFormEditor (XmlNode xnIn)
		{
			XmlNode xnNextStateId=xnIn.SelectSingleNode("./child::*/next_state_id");
			this.statesSelAllCombBox1.SelectedItem=xnNextStateId.InnerText;
			return 1;
		}

		public override  int  SaveFormEditor(XmlNode xnIn)
		{
			XmlNode xnNextStateId=xnIn.SelectSingleNode("./child::*/next_state_id");
			xnNextStateId.InnerText=this.statesSelAllCombBox1.SelectedItem;
			return 1;
		}

		public override  void ClearFormEditor(XmlNode xn)
		{
			// Matches only when xn sits at state_engine_sso_support/states/state/triggers/xn;
			// otherwise the combo box is given null.
			XmlNode xnNewStateEngineSupportNode=xn.SelectSingleNode("parent::triggers/parent::state/parent::states/parent::state_engine_sso_support");
			this.statesSelAllCombBox1.StateEngineSupportXmlNode=xnNewStateEngineSupportNode;
			this.statesSelAllCombBox1.RefreshView();
		}

	}
}

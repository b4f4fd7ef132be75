/*
 * Offers a drop-down of 37 keys: Enter first, then the letters a to z, then the digits 0 to 9.
 * GetItemsList builds the entries in that order, and SelectedItemXmlFrag turns the current
 * selection into an XML fragment. Only the Enter entry is given a fragment here, "<enter/>". The
 * constructor runs designer setup that applies the class's resources and name, and Dispose
 * releases the designer container before handing on to the base.
 */
using System.ComponentModel;
using System.Collections.Generic;

namespace GalmeTia
{
	/// <summary>
	/// Summary for WebKeySelComboBox
	/// </summary>
	public class WebKeySelComboBox : BaseDropListComboBox
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components;

		/// <summary>
		/// Runs the designer setup that applies this class's resources and sets its Name.
		/// </summary>
		public WebKeySelComboBox()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Releases the designer container only when disposing is true and the container exists. It
		/// then always passes on to the base so the base's resources are freed too.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

        public string SelectedItemXmlFrag
        {
            get
            {
                // Both an empty selection and the base's DefaultRetString mean nothing is chosen,
                // so the property returns "" before touching the item table.
                if (SelectedItem == "" || SelectedItem == BaseDropListComboBox.DefaultRetString)
                {
                    return "";
                }
                else
                {
                    // A null entry, or one whose m_sXmlFrag is null, also yields "". Selecting
                    // Enter returns "<enter/>". Letters and digits get no fragment in
                    // GetItemsList, so for them the result is whatever m_sXmlFrag holds by
                    // default, or "" when that is null.
                    AsDataComboBoxItem item = (AsDataComboBoxItem)m_hsItems[SelectedItem];
                    if (item == null || item.m_sXmlFrag == null)
                    {
                        return "";
                    }
                    return item.m_sXmlFrag;
                }
            }
        }


        protected override List<AsDataComboBoxItem> GetItemsList()
        {
            // ds holds the entries in display order: index 0 is Enter, indexes 1 to 26 are the
            // letters and 27 to 36 are the digits. For example, item28 holds "0" and sits at index
            // 27.
            List<AsDataComboBoxItem> ds = new List<AsDataComboBoxItem>();

                AsDataComboBoxItem item01 = new AsDataComboBoxItem();
                AsDataComboBoxItem item02 = new AsDataComboBoxItem();
                AsDataComboBoxItem item03 = new AsDataComboBoxItem();
                AsDataComboBoxItem item04 = new AsDataComboBoxItem();
                AsDataComboBoxItem item05 = new AsDataComboBoxItem();
                AsDataComboBoxItem item06 = new AsDataComboBoxItem();
                AsDataComboBoxItem item07 = new AsDataComboBoxItem();
                AsDataComboBoxItem item08 = new AsDataComboBoxItem();
                AsDataComboBoxItem item09 = new AsDataComboBoxItem();
                AsDataComboBoxItem item10 = new AsDataComboBoxItem();
                AsDataComboBoxItem item11 = new AsDataComboBoxItem();
                AsDataComboBoxItem item12 = new AsDataComboBoxItem();
                AsDataComboBoxItem item13 = new AsDataComboBoxItem();
                AsDataComboBoxItem item14 = new AsDataComboBoxItem();
                AsDataComboBoxItem item15 = new AsDataComboBoxItem();
                AsDataComboBoxItem item16 = new AsDataComboBoxItem();
                AsDataComboBoxItem item17 = new AsDataComboBoxItem();
                AsDataComboBoxItem item18 = new AsDataComboBoxItem();
                AsDataComboBoxItem item19 = new AsDataComboBoxItem();
                AsDataComboBoxItem item20 = new AsDataComboBoxItem();
                AsDataComboBoxItem item21 = new AsDataComboBoxItem();
                AsDataComboBoxItem item22 = new AsDataComboBoxItem();
                AsDataComboBoxItem item23 = new AsDataComboBoxItem();
                AsDataComboBoxItem item24 = new AsDataComboBoxItem();
                AsDataComboBoxItem item25 = new AsDataComboBoxItem();
                AsDataComboBoxItem item26 = new AsDataComboBoxItem();
                AsDataComboBoxItem item27 = new AsDataComboBoxItem();
                AsDataComboBoxItem item28 = new AsDataComboBoxItem();
                AsDataComboBoxItem item29 = new AsDataComboBoxItem();
                AsDataComboBoxItem item30 = new AsDataComboBoxItem();
                AsDataComboBoxItem item31 = new AsDataComboBoxItem();
                AsDataComboBoxItem item32 = new AsDataComboBoxItem();
                AsDataComboBoxItem item33 = new AsDataComboBoxItem();
                AsDataComboBoxItem item34 = new AsDataComboBoxItem();
                AsDataComboBoxItem item35 = new AsDataComboBoxItem();
                AsDataComboBoxItem item36 = new AsDataComboBoxItem();
                AsDataComboBoxItem item37 = new AsDataComboBoxItem();

                // Enter is the only entry whose id and text differ. Its id is the fixed "enter"
                // while its text is localized, so the id does not change with the language.
                item01.m_sText  = ASResourceProvider.GetInstance().GetString("AS_RES_EnterKey");
                item01.m_sId = "enter";
                // This is the only fragment assigned in the list, so Enter is the one key for
                // which SelectedItemXmlFrag returns a non-empty value set here.
                item01.m_sXmlFrag = "<enter/>";
                // Letters and digits use the character itself as both id and display text, so
                // their ids are unique single characters and cannot clash with "enter".
                item02.m_sText = item02.m_sId = "a";
                item03.m_sText = item03.m_sId = "b";
                item04.m_sText = item04.m_sId = "c";
                item05.m_sText = item05.m_sId = "d";
                item06.m_sText = item06.m_sId = "e";
                item07.m_sText = item07.m_sId = "f";
                item08.m_sText = item08.m_sId = "g";
                item09.m_sText = item09.m_sId = "h";
                item10.m_sText = item10.m_sId = "i";
                item11.m_sText = item11.m_sId = "j";
                item12.m_sText = item12.m_sId = "k";
                item13.m_sText = item13.m_sId = "l";
                item14.m_sText = item14.m_sId = "m";
                item15.m_sText = item15.m_sId = "n";
                item16.m_sText = item16.m_sId = "o";
                item17.m_sText = item17.m_sId = "p";
                item18.m_sText = item18.m_sId = "q";
                item19.m_sText = item19.m_sId = "r";
                item20.m_sText = item20.m_sId = "s";
                item21.m_sText = item21.m_sId = "t";
                item22.m_sText = item22.m_sId = "u";
                item23.m_sText = item23.m_sId = "v";
                item24.m_sText = item24.m_sId = "w";
                item25.m_sText = item25.m_sId = "x";
                item26.m_sText = item26.m_sId = "y";
                item27.m_sText = item27.m_sId = "z";
                // Digits follow the letters: item28 through item37 hold "0" through "9", so itemNN
                // holds the digit NN minus 28. For example, item33 holds "5".
                item28.m_sText = item28.m_sId = "0";
                item29.m_sText = item29.m_sId = "1";
                item30.m_sText = item30.m_sId = "2";
                item31.m_sText = item31.m_sId = "3";
                item32.m_sText = item32.m_sId = "4";
                item33.m_sText = item33.m_sId = "5";
                item34.m_sText = item34.m_sId = "6";
                item35.m_sText = item35.m_sId = "7";
                item36.m_sText = item36.m_sId = "8";
                item37.m_sText = item37.m_sId = "9";

            // Items are added in the numeric order of their variable names, which sets the
            // drop-down order. Adding a key needs both an assignment above and an Add call here.
            ds.Add(item01);
            ds.Add(item02);
            ds.Add(item03);
            ds.Add(item04);
            ds.Add(item05);
            ds.Add(item06);
            ds.Add(item07);
            ds.Add(item08);
            ds.Add(item09);
            ds.Add(item10);
            ds.Add(item11);
            ds.Add(item12);
            ds.Add(item13);
            ds.Add(item14);
            ds.Add(item15);
            ds.Add(item16);
            ds.Add(item17);
            ds.Add(item18);
            ds.Add(item19);
            ds.Add(item20);
            ds.Add(item21);
            ds.Add(item22);
            ds.Add(item23);
            ds.Add(item24);
            ds.Add(item25);
            ds.Add(item26);
            ds.Add(item27);
            ds.Add(item28);
            ds.Add(item29);
            ds.Add(item30);
            ds.Add(item31);
            ds.Add(item32);
            ds.Add(item33);
            ds.Add(item34);
            ds.Add(item35);
            ds.Add(item36);
            ds.Add(item37);

            return ds;
        }

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebKeySelComboBox));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.Name = "WebKeySelComboBox";
            this.ResumeLayout(false);

		}       
	
		#endregion		
	}
}

/*
 * Supplies a combo box item list made of a star entry followed by the letters A to Z, building on
 * UCAlphabetComboBox.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace GalmeTia.TemplateSupport.Mainframe
{
	public class UCAlphabetWithStarComboBox : UCAlphabetComboBox
	{
		public UCAlphabetWithStarComboBox()
		{
			//
			// Required designer support.
			//
			this.InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// UCAlphabetWithStarComboBox
			// 
			this.Name = "UCAlphabetWithStarComboBox";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Each item uses column 0 of its row as both text and id and column 1 as its XML fragment;
		/// the row {"*", "*"} sets all three to '*'.
		/// </summary>
		protected override List<AsDataComboBoxItem> GetItemsList()
		{
			List<AsDataComboBoxItem> list = new System.Collections.Generic.List<AsDataComboBoxItem>();
			AsDataComboBoxItem[] as_cmb_value_set = new AsDataComboBoxItem[28];
			string[,] cmb_value = { 
									  {"", ""},
									  {"*", "*"},
									  {"A", "A",},
									  {"B", "B",},
									  {"C", "C",},
									  {"D", "D",},
									  {"E", "E",},
									  {"F", "F",},
									  {"G", "G",},
									  {"H", "H",},
									  {"I", "I",},
									  {"J", "J",},
									  {"K", "K",},
									  {"L", "L",},
									  {"M", "M",},
									  {"N", "N",},
									  {"O", "O",},
									  {"P", "P",},
									  {"Q", "Q",},
									  {"R", "R",},
									  {"S", "S",},
									  {"T", "T",},
									  {"U", "U",},
									  {"V", "V",},
									  {"W", "W",},
									  {"X", "X",},
									  {"Y", "Y",},
									  {"Z", "Z"}
				};

			// Starting at 1 skips row 0, the empty pair, so the list holds 27 items, '*' then A
			// through Z, and slot 0 of the array stays null.
			for (int i = 1; i < as_cmb_value_set.Length; i++)
			{
				as_cmb_value_set[i] = new AsDataComboBoxItem();
				as_cmb_value_set[i].m_sText = as_cmb_value_set[i].m_sId = cmb_value[i, 0];
				as_cmb_value_set[i].m_sXmlFrag = cmb_value[i, 1];
				list.Add(as_cmb_value_set[i]);
			}
			return list;
		}
	}
}

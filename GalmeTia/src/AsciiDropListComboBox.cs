using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace GalmeTia
{
    public class AsciiDropListComboBox: BaseDropListComboBox
    {
        private List<Pair> m_arlAsciiRanges = new List<Pair>();

        /// <summary>
        /// This constructor registers the initial range of ASCII symbols from
        /// nMinAscii to nMaxAscii
        /// </summary>
        public AsciiDropListComboBox(int nMinAscii, int nMaxAscii)
        {
            // add initial range
            if(nMaxAscii > nMinAscii)
                m_arlAsciiRanges.Add(new Pair(nMinAscii, nMaxAscii));
        }//ctor

        /// <summary>
        /// Default constructor
        /// </summary>
        public AsciiDropListComboBox():base()
        {
        }

        /// <summary>
        /// Add ASCII symbols according to range
        /// </summary>
        public int AddAsciiRange(int nMin, int nMax)
        {
			// Only codes 33 to 255 are accepted, so space and control characters cannot be added.
			return AddRange(nMin, nMax, 33, 255); //engine limitations
        }//AddRange

        /// <summary>
        /// Add symbols from 0-9 according to range
        /// </summary>
        public int AddNumberRange(int nMin, int nMax)
        {
            // Digit values map to characters by adding 48; for example 0..9 becomes codes 48..57.
            int nOffsetToCharZero = 48;     // offset of a character that represent zero in ASCII
            return AddRange(nMin + nOffsetToCharZero, nMax + nOffsetToCharZero, 48, 57); //ASCII '0 - '9'
		}//AddNumberRange

        /// <summary>
        /// Add symbols a-z or A-Z according to range
        /// </summary>
        public int AddAlphaRange(char cMin, char cMax)
        {
            int nMin=0, nMax=0;
            try
            {
                nMin = cMin;
                nMax = cMax;
            }
            catch(Exception)
            {
                return 0;
            }
            // Characters below '[' (code 91) are checked against A-Z, all others against a-z, so
            // both bounds must lie in one case range.
            if (cMin < '[')
                return AddRange(nMin, nMax, 65, 90); //ASCII A-Z
			else
				return AddRange(nMin, nMax, 97, 122); //ASCII a-z
		}//AddAlphaRange

        private int AddRange(int nMin, int nMax, int checkMin, int checkMax)
        {
            // Returns 0 and adds nothing when a bound is out of range; nMin greater than nMax is
            // accepted and later gives no items.
            if(nMin < checkMin || nMax > checkMax)
                return 0;

            m_arlAsciiRanges.Add(new Pair(nMin, nMax));
            return 1;
        }

        /// <summary>
        /// This function builds the list according to registered ranges.
        /// </summary>
        override protected List<AsDataComboBoxItem> GetItemsList()
        {
            List<AsDataComboBoxItem> arl = new List<AsDataComboBoxItem>();
            // Ranges are expanded in registration order, so earlier ranges decide the item order.
            foreach (Pair p in m_arlAsciiRanges)
            {
                ProcessOneRange((int)p.First, (int)p.Second, arl);
            }
            return arl;
        }//GetItemsList

        private void ProcessOneRange(int nMin, int nMax, List<AsDataComboBoxItem> arl)
        {
            AsDataComboBoxItem acItem;
            for(int i=nMin; i<=nMax; i++)
            {
                acItem = new AsDataComboBoxItem();
                acItem.m_sId =  ((char)i).ToString();
                acItem.m_sText = ((char)i).ToString();
                string sId = acItem.m_sId;
                // Overlapping ranges keep only the first item for each character.
                if( ! arl.Exists(x => x.m_sId == sId)) // don't add if already exists
                    arl.Add(acItem);
            }
        }//ProcessOneRange

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsciiDropListComboBox));
            this.SuspendLayout();
            // 
            // AsciiDropListComboBox
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "AsciiDropListComboBox";
            this.ResumeLayout(false);

        }
        #endregion

        private class Pair
        {
            private object first;
            private object second;
            public Pair(object oFirst, object oSecond)
            {
                first = oFirst;
                second = oSecond;
            }
            public object First
            {
                get{return first;}
                set{first = value;}
            }

            public object Second
            {
                get{return second;}
                set{second = value;}
            }
        }
    }
}

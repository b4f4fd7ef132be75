/*
 * Provides the shared base for drawable items: id, selection state, move-locator flag,
 * right-to-left text handling, and schema checking of the backing XML. The constructor reads the
 * installed language once and fixes the string format that DrawString uses. Subclasses supply
 * their type and hit test, and use the protected helpers to draw the locator, parse polygon points
 * and validate XML. PlayableUIRepObject adds a played flag backed by one static dictionary keyed
 * by id and shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace GalmeTia
{
    internal abstract class UIRepObject
    {
        #region Protected Members
        protected string m_sId;
        protected bool m_bSelected;
        protected bool m_bShowMoveLocator;
        /// <summary>
        /// Fixed at construction, so a later language change does not affect how an existing object
        /// draws, although NormalizeForRTL checks the language on each call.
        /// </summary>
        private readonly StringFormat m_oStringFormat;
        private readonly bool m_bIsRightToLeft;
        protected bool m_bHasErrors;
        protected List<string> m_olSchemaErrors;
        protected XmlNode m_xnSSOSite;
        #endregion

        #region Public Methods
        public UIRepObject()
        {
            m_bSelected = false;

            if (ASConfig.InstalledLangIsRtl())
            {
                m_oStringFormat = new StringFormat(StringFormatFlags.DirectionRightToLeft);
                m_bIsRightToLeft = true;
            }
            else
            {
                m_oStringFormat = new StringFormat();
                m_bIsRightToLeft = false;
            }
        }
        #endregion

        #region Protected Methods
        protected string NormalizeForRTL(string sText)
        {
            if (true == ASConfig.InstalledLangIsRtl())
            {
                // Swaps each comma-space for a space followed by the Arabic comma so that
                // separators read correctly in right-to-left text; for other languages the text is
                // returned unchanged.
                string sModifiedText = sText.Replace(", ", " ،");

                return sModifiedText;
            }
            else
            {
                return sText;
            }
        }

        /// <summary>
        /// Draws a dark gray 1.5-pixel line between the points, then two 2-pixel diagonal strokes
        /// meeting at each end: from the left at the start and from the right at the end.
        /// </summary>
        protected void DrawMoveLocator(Graphics graph, Point ptStart, Point ptEnd)
        {
            Pen pen = new Pen(Color.FromArgb(60, 60, 60), 1.5f);
            graph.DrawLine(pen, ptStart, ptEnd);

            Point ptStartBottom = ptStart;
            int off = 2;
            ptStartBottom.X = ptStartBottom.X - off;
            ptStartBottom.Y = ptStartBottom.Y - off;

            Point ptStartTop = ptStart;
            ptStartTop.X = ptStartTop.X - off;
            ptStartTop.Y = ptStartTop.Y + off;

            graph.DrawLine(pen, ptStartBottom, ptStart);
            graph.DrawLine(pen, ptStartTop, ptStart);

            Point ptEndBottom = ptEnd;
            ptEndBottom.X = ptEndBottom.X + off;
            ptEndBottom.Y = ptEndBottom.Y - off;

            Point ptEndTop = ptEnd;
            ptEndTop.X = ptEndTop.X + off;
            ptEndTop.Y = ptEndTop.Y + off;

            graph.DrawLine(pen, ptEndBottom, ptEnd);
            graph.DrawLine(pen, ptEndTop, ptEnd);
        }

        protected void DrawString(Graphics graph, string text, int textWidth, Font arial, Brush brushError, Point pt)
        {
            if( m_bIsRightToLeft )
            {
                // With the right-to-left format the point marks the right edge, so shifting it by
                // the measured width keeps the string in the box the caller computed.
                pt.X = pt.X + textWidth;
            }
            graph.DrawString(text, arial, brushError, pt, m_oStringFormat);            
        }
        #endregion

        #region Member Accessors
        public bool ShowMoveLocator
        {
            get
            {
                return m_bShowMoveLocator;
            }
            set
            {
                m_bShowMoveLocator = value;
            }
        }
        #endregion

        /// <summary>
        /// Reports through the flag whether the call changed anything; selecting an already
        /// selected object leaves it selected and reports false.
        /// </summary>
        public void Select(ref bool bSelectionChanged)
        {
            bSelectionChanged = false;

            if (m_bSelected)
            {
                bSelectionChanged = false;
                return;
            }

            m_bSelected = true;

            bSelectionChanged = true;
        }
        public string Id
        {
            get
            {
                return m_sId;
            }
        }
        public abstract NodeRepType Type
        {
            get;
        }
        public abstract bool CheckMouseOver(Point pt, ref bool bChanged);
        public virtual Rectangle GetRectangleToCenter()
        {
            return new Rectangle(0, 0, 0, 0);
        }
        public virtual UIRepObjectDnDData GetDndData()
        {
            return null;
        }
        /// <summary>
        /// Mirror of Select: reports true only when the object was selected before the call.
        /// </summary>
        public void Deselect(ref bool bSelectionChanged)
        {
            bSelectionChanged = false;

            if (!m_bSelected)
            {
                bSelectionChanged = false;
                return;
            }

            m_bSelected = false;

            bSelectionChanged = true;
        }
        /// <summary>
        /// Reads the points attribute as x,y pairs and offsets each pair by (tx, ty), parsing
        /// doubles and truncating them to int. For "10,20 30.5,-4" with offsets of 5 and 5, the
        /// result is (15,25) and (35,1). Without the attribute the array stays null, and with no
        /// pairs it is empty.
        /// </summary>
        protected void GetPolygonData(
            XmlNode xnIn, int tx, int ty, out Point[] ptArray
        )
        {
            ptArray = null;

            XmlNode xnPts = xnIn.SelectSingleNode("@points");
            if (null != xnPts)
            {
                string sRegExp = @"([\-0-9\.]+),([\-0-9\.]+)";
                string sPts = xnPts.Value.ToString();

                Match m1 = Regex.Match(sPts, sRegExp);
                if (null == m1)
                {
                    ptArray = null;
                    return;
                }

                // A first pass counts the matches so that the array can be sized before the second
                // pass fills it.
                int nCount = 0;
                while (m1.Success)
                {
                    nCount++;
                    m1 = m1.NextMatch();
                }

                Match m = Regex.Match(sPts, sRegExp);
                ptArray = new Point[nCount];

                int j = 0;
                int x, y;
                while (m.Success)
                {
                    if (m.Groups.Count < 3)
                    {
                        Debug.Assert(false);
                        return;
                    }

                    x = (int)Convert.ToDouble(m.Groups[1].Value.ToString(), DataUtils.GenericNumberFormatInfo);
                    y = (int)Convert.ToDouble(m.Groups[2].Value.ToString(), DataUtils.GenericNumberFormatInfo);

                    ptArray[j].X = x + tx;
                    ptArray[j].Y = y + ty;

                    m = m.NextMatch();
                    j++;
                }
            }
        }
        /// <summary>
        /// A null node counts as erroneous and returns true with a null list; otherwise the shared
        /// validator fills the list, and any entry in it means errors.
        /// </summary>
        protected virtual bool HasSchemaErrors(XmlNode xnToCheck, out List<string> olSchemaErrors)
        {
            olSchemaErrors = null;

            if (null == xnToCheck)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Passed a null node to check for schema errors");
                return true;
            }

            SchemaValidator.GetInstance().ValidateXml(xnToCheck, out olSchemaErrors);
            if ((olSchemaErrors != null) && (olSchemaErrors.Count > 0))
            {
                // Schema errors found
                return true;
            }

            // No schema errors
            return false;
        }
    }
    internal abstract class PlayableUIRepObject : UIRepObject
    {
        #region Public Class Members
        /// <summary>
        /// Clears the shared record for every object; existing instances keep their cached Played
        /// value until SetPlayStatus runs again.
        /// </summary>
        public static void ClearStatusDictionary()
        {
            if (PlayStatusDictionary != null)
            {
                PlayStatusDictionary.Clear();
            }
        }
        #endregion

        #region Private/Protected Members
        /// <summary>
        /// Creates the shared dictionary on first use and copies whether this id is present into
        /// the instance flag.
        /// </summary>
        protected void SetPlayStatus()
        {
            if (PlayStatusDictionary == null)
            {
                PlayStatusDictionary = new Dictionary<string, bool>();
            }
            m_bPlayed = PlayStatusDictionary.ContainsKey(m_sId);
        }

        private static Dictionary<string, bool> PlayStatusDictionary = null;
        private bool m_bPlayed = false;
        #endregion

        #region Public class Methods
        public virtual void DoPlay()
        {
            try
            {
                // Adding an id that is already recorded throws; the exception is logged and
                // ignored, so playing twice still ends with the object marked played.
                PlayStatusDictionary.Add(this.Id, true);
            }
            catch (Exception e)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_debug, e.ToString());
            }
            m_bPlayed = true;
        }

        public virtual void MarkUnplayed()
        {
            // Removing an absent id does nothing, so an object that was never played can still be
            // marked unplayed.
            PlayStatusDictionary.Remove(this.Id);
            m_bPlayed = false;
        }
        #endregion

        #region Public Accessors
        public bool Played
        {
            get
            {
                return m_bPlayed;
            }
        }
        #endregion
    }
}

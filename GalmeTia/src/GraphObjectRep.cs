using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.Text.RegularExpressions;
using GalmeTia;

namespace GalmeTia
{
    internal abstract class GraphObjectRep    
    {

        /// <summary>
        /// Draw a move locator at the current position of the node on the map
        /// </summary>
        protected void DrawMoveLocator(Graphics graph, Point ptStart, Point ptEnd)
        {
            Pen pnPen = new Pen(Color.FromArgb(60, 60, 60), 1.5F);
            Point ptHStart, ptHEnd;
            int iPlus = 2;

            graph.DrawLine(pnPen, ptStart, ptEnd);

            ptHStart = ptStart;
            ptHStart.X -= iPlus;
            ptHStart.Y -= iPlus;
            ptHEnd = ptStart;
            ptHEnd.X -= iPlus;
            ptHEnd.Y += iPlus;

            graph.DrawLine(pnPen, ptHStart, ptStart);
            graph.DrawLine(pnPen, ptHEnd, ptStart);

            ptHStart = ptEnd;
            ptHStart.X += iPlus;
            ptHStart.Y -= iPlus;
            ptHEnd = ptEnd;
            ptHEnd.X += iPlus;
            ptHEnd.Y += iPlus;

            graph.DrawLine(pnPen, ptHStart, ptEnd);
            graph.DrawLine(pnPen, ptHEnd, ptEnd);
        }

        public bool ShowMoveLocator
        {
            get { return m_bShowMoveLocator; }
            set { m_bShowMoveLocator = value; }
        } 



        /// <summary>
        /// Default constructor
        /// </summary>
        public GraphObjectRep()
        {
            m_bSelected = false;
        }

        /// <summary>
        /// bSelectionChanged is true only when the object goes from unselected to selected;
        /// selecting an already selected object reports no change.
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

        /// <summary>
        /// The XML id of this graph object
        /// </summary>
        public string Id
        {
            get { return m_sId; }
        }

        /// <summary>
        /// Return the native rectangle to center on during navigation when bringing this item
        /// into view
        /// </summary>
        public virtual Rectangle GetRectangleToCenter()
        {
            return new Rectangle(0, 0, 0, 0);
        }

        /// <summary>
        /// Return the node dnd data for this node
        /// </summary>
        public virtual GraphObjectDndData GetDndData()
        {
            return null;
        }
        
        /// <summary>
        /// De-select this graph object, and return the boolen value indicating whether
        /// the deselection caused a change if the object was previously selected.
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
        /// Whether this node has schema validation errors
        /// </summary>
        protected bool m_bHasErrors;

        /// <summary>
        /// Returns the type of the node within the view
        /// </summary>        
        abstract public NodeRepType Type { get; }

        /// <summary>
        /// Given an item, check for mouseovers and return whether the state changed and whether
        /// the item is being moused over or not.
        /// </summary>
        abstract public bool CheckMouseOver(Point pt, ref bool bChanged);

        /// <summary>
        /// The object's id within the document
        /// </summary>
        protected string m_sId;

        protected bool m_bSelected;
        protected bool m_bShowMoveLocator;

        /// <summary>
        /// errors at the schema layer
        /// </summary>
        protected List<string> m_olSchemaErrors;



        protected XmlNode m_xnSSOSite;

        /// <summary>
        /// Parses the points attribute as "x,y" pairs, truncates each value to int and offsets it
        /// by tx and ty. For example "10.7,5 20,-3" with tx=100, ty=0 gives (110,5) and (120,-3).
        /// Without a points attribute ptArray stays null; with no matching pairs it is an empty
        /// array.
        /// </summary>
        protected void GetPolygonData(XmlNode xnIn, int tx, int ty, out Point[] ptArray)
        {
            ptArray = null;

            XmlNode xnPoints = xnIn.SelectSingleNode("@points");
            if (xnPoints != null)
            {
                int ix, iy;
                string sRegex = @"([\-0-9\.]+),([\-0-9\.]+)";
                string sPoints = xnPoints.Value.ToString();
                
                Match mMatch = Regex.Match(sPoints, sRegex);
                // Regex.Match returns a Match object rather than null, so an unmatched string
                // falls through with a count of zero.
                if (mMatch == null)
                {
                    ptArray = null;
                    return;
                }

                // The first pass only counts matches so the array can be sized exactly before the
                // second pass fills it.
                int iCount = 0;
                while (mMatch.Success)
                {
                    iCount++;
                    mMatch = mMatch.NextMatch();
                }

                Match mEnumerate = Regex.Match(sPoints, sRegex);
                ptArray = new Point[iCount];
                int iPoint = 0;
                while (mEnumerate.Success)
                {
                    if (mEnumerate.Groups.Count < 3)
                    {                        
                        return;
                    }
                    // Parsing uses a fixed number format so that the decimal point is read the
                    // same way regardless of the machine's culture.
                    ix = (int)Convert.ToDouble(mEnumerate.Groups[1].Value.ToString(), DataUtils.GenericNumberFormatInfo);
                    iy = (int)Convert.ToDouble(mEnumerate.Groups[2].Value.ToString(), DataUtils.GenericNumberFormatInfo);

                    ptArray[iPoint].X = ix + tx;
                    ptArray[iPoint].Y = iy + ty;
                    iPoint++;
                    mEnumerate = mEnumerate.NextMatch();
                }
            }
        }


        /// <summary>
        /// Determine whether the given node has any associated schema errors.  Return
        /// true if there are errors and pass them back.  Return false if there aren't
        /// and pass back an empty list of schema errors (since there are none)
        /// </summary>
        protected virtual bool HasSchemaErrors(XmlNode xnToCheck, out List<string> olSchemaErrors)
        {
            // On a null node this reports errors but passes back a null list, so callers must
            // allow for null even when true is returned.
            olSchemaErrors = null;
            if (xnToCheck == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Passed a null node to check for schema errors");
                return true;
            }

            // olSchemaErrors is whatever the validator passes back; both null and an empty list
            // count as no errors.
            SchemaValidator.GetInstance().ValidateXml(xnToCheck, out olSchemaErrors);
            if (olSchemaErrors != null && olSchemaErrors.Count > 0)
                return true;

            return false;
        }
    }
}

/*
 * Supplies the GDI+ pens, brushes and fonts used to paint connectors and widgets in four
 * interaction states: not hovered, hovered, selected, and hovered and selected. Each concrete
 * class builds its drawing objects once in field initializers, and its overriding properties hand
 * back those same cached instances, so every caller shares them. The connector variants (enabled,
 * faded, disabled) differ in gray levels, while the disabled one collapses all four states onto
 * one set. Widget classes are reached through static GetDisplayStateObject factories that return
 * one shared singleton for ds_enabled and null for anything else. The expanded variants inherit
 * another class's resources and at most replace the unselected fill.
 */
using GalmeTia;
using System.Drawing;
using System.Windows.Forms;
using System.Web.Services.Description;

namespace GalmeTia
{
    /// <summary>
    /// Connector resources for the enabled case. The border gray stays at 70 when the mouse comes
    /// over it and only its width grows from 1 to 2, selection lightens the border to 90, and hover
    /// plus selection darkens it to 40 at width 2.
    /// </summary>
    public class UIRepPinnedStateToWidgetConnectorDisplayStateEnabled : UIRepPinnedStateToWidgetConnectorDisplayState
    {
 
        //MOUSE OVER STATE
        Pen m_opMouseOverLinePen = new Pen(m_ocMouseOverBorderColor, m_nMouseOverBorderWidth);
        /// <summary>
        /// Instance initializers may use static fields declared further down, because static
        /// initializers run when the type is first touched, before any instance exists. FontSize
        /// and FontGraphUnit must be static members of the base class, since field initializers
        /// cannot read instance members, and their values at construction fix the size of this
        /// font.
        /// </summary>
        Font m_ofMouseOverTextFont = new Font(new FontFamily("Arial"), FontSize, m_soMouseOverFontStyle, FontGraphUnit);

        /// <summary>
        /// Border grays by state: 40 for hovered and selected, 70 for both plain and hovered, 90
        /// for selected alone.
        /// </summary>
        private static Color m_ocMouseOverAndSelectedBorderColor = Color.FromArgb(40, 40, 40);
        private static Color m_ocMouseNotOverBorderColor = Color.FromArgb(70, 70, 70);            //NOT MOUSE OVER
        private static Color m_ocMouseOverBorderColor = Color.FromArgb(70, 70, 70);
        private static Color m_ocSelectedBorderColor = Color.FromArgb(90, 90, 90);            //SELECTED

        /// <summary>
        /// Only the not-hovered outline is 1 wide, so any interaction thickens the border by one
        /// unit of the Graphics page unit.
        /// </summary>
        private static int m_nMouseNotOverBorderWidth = 1;
        private static int m_nMouseOverBorderWidth = 2;
        private static int m_nMouseOverAndSelectedBorderWidth = 2;
        private static int m_nSelectedBorderWidth = 2;
        /// <summary>
        /// Built from the statics above; the "not over" pen is therefore gray 70 at width 1.
        /// </summary>
        Pen m_opMouseNotOverLinePen = new Pen(m_ocMouseNotOverBorderColor, m_nMouseNotOverBorderWidth);                //NOT MOUSE OVER

        /// <summary>
        /// The style flags add up: hover adds Underline, selection adds Bold, and both together
        /// give Bold | Underline.
        /// </summary>
        private static FontStyle m_soMouseOverAndSelectedFontStyle = FontStyle.Bold | FontStyle.Underline;
        private static FontStyle m_soMouseNotOverFontStyle = FontStyle.Regular;
        private static FontStyle m_soSelectedFontStyle = FontStyle.Bold;
        private static FontStyle m_soMouseOverFontStyle = FontStyle.Underline;
        /// <summary>
        /// A Font's style cannot be changed after creation, so each state needs its own Font
        /// instance rather than one font restyled at draw time.
        /// </summary>
        Font m_ofMouseOverAndSelectedTextFont = new Font(new FontFamily("Arial"), FontSize, m_soMouseOverAndSelectedFontStyle, FontGraphUnit);

        Font m_ofMouseNotOverTextFont = new Font(new FontFamily("Arial"), FontSize, m_soMouseNotOverFontStyle, FontGraphUnit);
        Font m_ofSelectedTextFont = new Font(new FontFamily("Arial"), FontSize, m_soSelectedFontStyle, FontGraphUnit);
        
        /// <summary>
        /// Text grays: 120 when not hovered, 110 when hovered, and 40 whenever the connector is
        /// selected, with or without hover.
        /// </summary>
        Brush m_obMouseOverAndSelectedTextBrush = new SolidBrush(Color.FromArgb(40, 40, 40));                      //MOUSE OVER AND SELECTED
        Brush m_obMouseNotOverTextBrush = new SolidBrush(Color.FromArgb(120, 120, 120));                          //NOT MOUSE OVER
        Brush m_obSelectedTextBrush = new SolidBrush(Color.FromArgb(40, 40, 40));                      //SELECTED
        Brush m_obMouseOverTextBrush = new SolidBrush(Color.FromArgb(110, 110, 110));                  //MOUSE OVER

        /// <summary>
        /// Fill grays: the hovered fill (90) is lighter than the plain one (70), selection keeps
        /// 70, and hover plus selection drops to 40.
        /// </summary>
        Brush m_obMouseOverAndSelectedFillBrush = new SolidBrush(Color.FromArgb(40, 40, 40));                      //MOUSE OVER AND SELECTED
        Brush m_obMouseNotOverFillBrush = new SolidBrush(Color.FromArgb(70, 70, 70));                              //NOT MOUSE OVER
        Brush m_obSelectedFillBrush = new SolidBrush(Color.FromArgb(70, 70, 70));                      //SELECTED
        Brush m_obMouseOverFillBrush = new SolidBrush(Color.FromArgb(90, 90, 90));

        //SELECTED STATE
        Pen m_opSelectedLinePen = new Pen(m_ocSelectedBorderColor, m_nSelectedBorderWidth);
        //MOUSE OVER AND SELECTED STATE
        Pen m_opMouseOverAndSelectedLinePen = new Pen(m_ocMouseOverAndSelectedBorderColor, m_nMouseOverAndSelectedBorderWidth);

        /// <summary>
        /// Each getter returns the same cached object on every call. A caller that disposes one, or
        /// changes a pen's width or color, changes it for every connector drawn with this instance.
        /// </summary>
        public override Pen MouseOverLinePen { get { return (m_opMouseOverLinePen); } }
        public override Pen MouseOverAndSelectedLinePen { get { return (m_opMouseOverAndSelectedLinePen); } }
        public override Pen SelectedLinePen { get { return (m_opSelectedLinePen); } }
        public override Pen MouseNotOverLinePen { get { return (m_opMouseNotOverLinePen); } }
        /// <summary>
        /// These fonts are returned without a RefreshFontSize call, unlike the faded and disabled
        /// variants, so they keep the size FontSize had when this object was constructed.
        /// </summary>
        public override Font MouseOverTextFont { get { return (m_ofMouseOverTextFont); } }
        public override Font MouseNotOverTextFont { get { return (m_ofMouseNotOverTextFont); } } 
        public override Font MouseOverAndSelectedTextFont { get { return (m_ofMouseOverAndSelectedTextFont); } }
        public override Font SelectedTextFont { get { return (m_ofSelectedTextFont); } }
        public override Brush MouseOverAndSelectedTextBrush { get { return (m_obMouseOverAndSelectedTextBrush); } }
        public override Brush MouseOverTextBrush { get { return (m_obMouseOverTextBrush); } }
        public override Brush MouseNotOverTextBrush { get { return (m_obMouseNotOverTextBrush); } }
        public override Brush SelectedTextBrush { get { return (m_obSelectedTextBrush); } }
        public override Brush MouseOverFillBrush { get { return (m_obMouseOverFillBrush); } }
        public override Brush MouseNotOverFillBrush { get { return (m_obMouseNotOverFillBrush); } }
        public override Brush SelectedFillBrush { get { return (m_obSelectedFillBrush); } }
        public override Brush MouseOverAndSelectedFillBrush { get { return (m_obMouseOverAndSelectedFillBrush); } }
    }

    /// <summary>
    /// Disabled connector resources: one pen, one font, one text brush and one fill brush serve all
    /// four states, so hovering or selecting changes nothing on screen. Example: any state draws a
    /// gray 50 border at width 1 around a white (255) fill, with gray 75 text.
    /// </summary>
    public class UIRepPinnedStateToWidgetConnectorDisplayStateDisabled : UIRepPinnedStateToWidgetConnectorDisplayState
    {
        Brush m_obTextBrush = new SolidBrush(Color.FromArgb(75, 75, 75));
        Brush m_obFillBrush = new SolidBrush(Color.FromArgb(255, 255, 255));

        private static Color m_ocBorderColor = Color.FromArgb(50, 50, 50);
        private static int m_nBorderWidth = 1;
        private static FontStyle m_soFontStyle = FontStyle.Regular;

        /// <summary>
        /// Shared by all four line-pen getters below.
        /// </summary>
        Pen m_opLinePen = new Pen(m_ocBorderColor, m_nBorderWidth);
        Font m_ofTextFont = new Font(new FontFamily("Arial"), FontSize, m_soFontStyle, FontGraphUnit);

        public override Pen MouseOverLinePen { get { return (m_opLinePen); } }
        public override Pen MouseNotOverLinePen { get { return (m_opLinePen); } }
        public override Pen SelectedLinePen { get { return (m_opLinePen); } }
        public override Pen MouseOverAndSelectedLinePen { get { return (m_opLinePen); } }        

        /// <summary>
        /// Each font getter passes the single shared font field by ref to RefreshFontSize, which
        /// may therefore replace the field with a new Font before it is returned. Because all four
        /// getters use the same field, a refresh through any one of them is seen by the others.
        /// </summary>
        public override Font MouseOverTextFont { get { RefreshFontSize(ref m_ofTextFont); return (m_ofTextFont); } }
        public override Font MouseNotOverTextFont { get { RefreshFontSize(ref m_ofTextFont); return (m_ofTextFont); } }
        public override Font SelectedTextFont { get { RefreshFontSize(ref m_ofTextFont); return (m_ofTextFont); } }
        public override Font MouseOverAndSelectedTextFont { get { RefreshFontSize(ref m_ofTextFont); return (m_ofTextFont); } }
  
        /// <summary>
        /// All text getters share one brush, and all fill getters below share another.
        /// </summary>
        public override Brush MouseOverTextBrush { get { return (m_obTextBrush); } }
        public override Brush MouseNotOverTextBrush { get { return (m_obTextBrush); } }
        public override Brush MouseOverAndSelectedTextBrush { get { return (m_obTextBrush); } }
        public override Brush SelectedTextBrush { get { return (m_obTextBrush); } }

        public override Brush MouseOverFillBrush { get { return (m_obFillBrush); } }
        public override Brush MouseNotOverFillBrush { get { return (m_obFillBrush); } }
        public override Brush SelectedFillBrush { get { return (m_obFillBrush); } }
        public override Brush MouseOverAndSelectedFillBrush { get { return (m_obFillBrush); } }
    }

    /// <summary>
    /// Faded connector resources: the same widths, font styles and structure as the enabled class,
    /// but with the grays raised to 140–200 so connectors draw lighter. Within each state the
    /// border, text and fill use one gray, for example 200 for all three when not hovered.
    /// </summary>
    public class UIRepPinnedStateToWidgetConnectorDisplayStateFaded : UIRepPinnedStateToWidgetConnectorDisplayState
    {
        //MOUSE OVER STATE
        Pen m_opMouseOverLinePen = new Pen(m_ocMouseOverBorderColor, m_nMouseOverBorderWidth);
        Font m_ofMouseOverTextFont = new Font(new FontFamily("Arial"), FontSize, m_soMouseOverFontStyle, FontGraphUnit);

        /// <summary>
        /// Hovered and selected both map to gray 170, so those two states differ only by
        /// width-neutral font style: underline versus bold. Hover plus selection is darkest at 140.
        /// </summary>
        private static Color m_ocMouseOverAndSelectedBorderColor = Color.FromArgb(140, 140, 140);
        private static Color m_ocMouseNotOverBorderColor = Color.FromArgb(200, 200, 200);            //NOT MOUSE OVER
        private static Color m_ocMouseOverBorderColor = Color.FromArgb(170, 170, 170);
        private static Color m_ocSelectedBorderColor = Color.FromArgb(170, 170, 170);            //SELECTED
        /// <summary>
        /// The widths match the enabled connector: 1 when not hovered, 2 in every other state.
        /// </summary>
        private static int m_nMouseNotOverBorderWidth = 1;
        private static int m_nMouseOverBorderWidth = 2;
        private static int m_nMouseOverAndSelectedBorderWidth = 2;
        private static int m_nSelectedBorderWidth = 2;
        Pen m_opMouseNotOverLinePen = new Pen(m_ocMouseNotOverBorderColor, m_nMouseNotOverBorderWidth);                //NOT MOUSE OVER

        private static FontStyle m_soMouseOverAndSelectedFontStyle = FontStyle.Bold | FontStyle.Underline;
        private static FontStyle m_soMouseNotOverFontStyle = FontStyle.Regular;
        private static FontStyle m_soSelectedFontStyle = FontStyle.Bold;
        private static FontStyle m_soMouseOverFontStyle = FontStyle.Underline;
        Font m_ofMouseOverAndSelectedTextFont = new Font(new FontFamily("Arial"), FontSize, m_soMouseOverAndSelectedFontStyle, FontGraphUnit);

        Font m_ofMouseNotOverTextFont = new Font(new FontFamily("Arial"), FontSize, m_soMouseNotOverFontStyle, FontGraphUnit);
        Font m_ofSelectedTextFont = new Font(new FontFamily("Arial"), FontSize, m_soSelectedFontStyle, FontGraphUnit);
        
        /// <summary>
        /// Text grays repeat the border grays for the same state: 140, 200, 170 and 170.
        /// </summary>
        Brush m_obMouseOverAndSelectedTextBrush = new SolidBrush(Color.FromArgb(140, 140, 140));                      //MOUSE OVER AND SELECTED
        Brush m_obMouseNotOverTextBrush = new SolidBrush(Color.FromArgb(200, 200, 200));                          //NOT MOUSE OVER
        Brush m_obSelectedTextBrush = new SolidBrush(Color.FromArgb(170, 170, 170));                              //SELECTED
        Brush m_obMouseOverTextBrush = new SolidBrush(Color.FromArgb(170, 170, 170));

        /// <summary>
        /// Fill grays also repeat the border grays, so a faded connector in a given state is drawn
        /// in one flat tone.
        /// </summary>
        Brush m_obMouseOverAndSelectedFillBrush = new SolidBrush(Color.FromArgb(140, 140, 140));
        Brush m_obMouseNotOverFillBrush = new SolidBrush(Color.FromArgb(200, 200, 200));
        Brush m_obSelectedFillBrush = new SolidBrush(Color.FromArgb(170, 170, 170));  
        Brush m_obMouseOverFillBrush = new SolidBrush(Color.FromArgb(170, 170, 170));
        //SELECTED STATE
        Pen m_opSelectedLinePen = new Pen(m_ocSelectedBorderColor, m_nSelectedBorderWidth);
        //MOUSE OVER AND SELECTED STATE
        Pen m_opMouseOverAndSelectedLinePen = new Pen(m_ocMouseOverAndSelectedBorderColor, m_nMouseOverAndSelectedBorderWidth);

        public override Pen MouseOverLinePen { get { return (m_opMouseOverLinePen); } }
        public override Pen MouseOverAndSelectedLinePen { get { return (m_opMouseOverAndSelectedLinePen); } }
        public override Pen SelectedLinePen { get { return (m_opSelectedLinePen); } }
        public override Pen MouseNotOverLinePen { get { return (m_opMouseNotOverLinePen); } }
        /// <summary>
        /// Each state's font getter refreshes its own field by ref, so each font is resized
        /// independently and only when it is read.
        /// </summary>
        public override Font MouseOverTextFont { get { RefreshFontSize(ref m_ofMouseOverTextFont); return (m_ofMouseOverTextFont); } }
        public override Font MouseNotOverTextFont { get { RefreshFontSize(ref m_ofMouseNotOverTextFont); return (m_ofMouseNotOverTextFont); } }
        public override Font MouseOverAndSelectedTextFont { get { RefreshFontSize(ref m_ofMouseOverAndSelectedTextFont); return (m_ofMouseOverAndSelectedTextFont); } }
        public override Font SelectedTextFont { get { RefreshFontSize(ref m_ofSelectedTextFont); return (m_ofSelectedTextFont); } }
        public override Brush MouseOverAndSelectedTextBrush { get { return (m_obMouseOverAndSelectedTextBrush); } }
        public override Brush MouseOverTextBrush { get { return (m_obMouseOverTextBrush); } }
        public override Brush MouseNotOverTextBrush { get { return (m_obMouseNotOverTextBrush); } }
        public override Brush SelectedTextBrush { get { return (m_obSelectedTextBrush); } }
        public override Brush MouseOverFillBrush { get { return (m_obMouseOverFillBrush); } }
        public override Brush MouseNotOverFillBrush { get { return (m_obMouseNotOverFillBrush); } }
        public override Brush SelectedFillBrush { get { return (m_obSelectedFillBrush); } }
        public override Brush MouseOverAndSelectedFillBrush { get { return (m_obMouseOverAndSelectedFillBrush); } }
    }






    /// <summary>
    /// Abstract base for widget drawing resources. It declares sixteen abstract getters in four
    /// groups (fill brush, border pen, text font, text brush), each with one member per interaction
    /// state.
    /// </summary>
    public abstract class UIRepWidgetDisplayState : UIRepObjectDisplayState
    {
        /// <summary>
        /// The only mapping here is ds_enabled; any other DisplayState value returns null, so
        /// callers must check the result. The returned object is one static instance shared by all
        /// widgets.
        /// </summary>
        public static UIRepWidgetDisplayState GetDisplayStateObject(DisplayState dsIn)
        {
            if (dsIn == DisplayState.ds_enabled)
                return (m_surWidgetDisplayStateEnabled);

            // Every non-enabled state ends here.
            return (null);
        }

        /// <summary>
        /// Fill brushes for the widget body, one per interaction state.
        /// </summary>
        public abstract Brush MouseOverAndSelectedBrush { get; }
        public abstract Brush SelectedBrush { get; }
        public abstract Brush MouseOverBrush { get; }
        public abstract Brush UnselectedBrush { get; }

        /// <summary>
        /// Border pens, one per interaction state.
        /// </summary>
        public abstract Pen MouseOverAndSelectedBorderPen { get; }
        public abstract Pen MouseOverBorderPen { get; }
        public abstract Pen SelectedBorderPen { get; }
        public abstract Pen MouseNotOverBorderPen { get; }

        /// <summary>
        /// Text fonts, one per interaction state.
        /// </summary>
        public abstract Font MouseOverAndSelectedTextFont { get; }
        public abstract Font SelectedTextFont { get; }
        public abstract Font MouseOverTextFont { get; }
        public abstract Font MouseNotOverTextFont { get; }

        /// <summary>
        /// Text brushes, one per interaction state.
        /// </summary>
        public abstract Brush MouseOverAndSelectedTextBrush { get; }
        public abstract Brush MouseOverTextBrush { get; }
        public abstract Brush SelectedTextBrush { get; }
        public abstract Brush MouseNotOverTextBrush { get; }

        /// <summary>
        /// Created once, when this type is initialized. It is built from the concrete
        /// UIRepWidgetDisplayStateEnabled, whose own statics initialize when that instance is
        /// constructed.
        /// </summary>
        private static UIRepWidgetDisplayState m_surWidgetDisplayStateEnabled = new UIRepWidgetDisplayStateEnabled();                        // enabled state brushes/pens/fonts etc
    }

    /////////////////////////////////////////////////////////////////////////////////////////////////////////////////

    public class UIRepWidgetDisplayStateEnabled : UIRepWidgetDisplayState
    {
        /// <summary>
        /// Enabled widget resources. The fills are warm tones that step down by 5 in every channel
        /// as interaction increases: unselected 255,240,230; hovered 250,235,225; selected
        /// 245,230,220; hovered and selected 240,225,215.
        /// </summary>
        public override Brush MouseOverAndSelectedBrush { get { return (m_soMouseOverAndSelectedBrush); } }
        public override Brush MouseOverBrush { get { return (m_soMouseOverBrush); } }
        public override Brush SelectedBrush { get { return (m_soSelectedBrush); } }
        public override Brush UnselectedBrush { get { return (m_soUnselectedBrush); } }

        /// <summary>
        /// Border and text getters return cached instances, so changing or disposing one affects
        /// every widget using the shared singleton.
        /// </summary>
        public override Pen MouseOverAndSelectedBorderPen { get { return (m_opMouseOverAndSelectedBorderPen); } }
        public override Pen MouseOverBorderPen { get { return (m_opMouseOverBorderPen); } }
        public override Pen SelectedBorderPen { get { return (m_opSelectedBorderPen); } }
        public override Pen MouseNotOverBorderPen { get { return (m_opMouseNotOverBorderPen); } }

        /// <summary>
        /// The fonts are built once at construction from the static FontSize, and no refresh
        /// happens on read.
        /// </summary>
        public override Font MouseOverAndSelectedTextFont { get { return (m_ofMouseOverAndSelectedTextFont); } }
        public override Font SelectedTextFont { get { return (m_ofSelectedTextFont); } }
        public override Font MouseOverTextFont { get { return (m_ofMouseOverTextFont); } }
        public override Font MouseNotOverTextFont { get { return (m_ofMouseNotOverTextFont); } }

        public override Brush MouseOverAndSelectedTextBrush { get { return (m_obMouseOverAndSelectedTextBrush); } }
        public override Brush MouseOverTextBrush { get { return (m_obMouseOverTextBrush); } }
        public override Brush SelectedTextBrush { get { return (m_obSelectedTextBrush); } }
        public override Brush MouseNotOverTextBrush { get { return (m_obMouseNotOverTextBrush); } }

        // enabled state brushes, pens, fonts and sizings
        ////////////////////////////////

        SolidBrush m_soMouseOverAndSelectedBrush = new SolidBrush(Color.FromArgb(240,225,215));           // orange
        SolidBrush m_soSelectedBrush = new SolidBrush(Color.FromArgb(245,230,220));                       // orange
        SolidBrush m_soMouseOverBrush = new SolidBrush(Color.FromArgb(250,235,225));                       // orange
        SolidBrush m_soUnselectedBrush = new SolidBrush(Color.FromArgb(255,240,230));                   // orange

        /// <summary>
        /// Border grays: 100 when not hovered, 80 for either hover or selection, and 50 for both.
        /// </summary>
        static Color m_ocMouseOverAndSelectedBorderColor = Color.FromArgb(50, 50, 50);
        static Color m_ocMouseOverBorderColor = Color.FromArgb(80, 80, 80);
        static Color m_ocSelectedBorderColor = Color.FromArgb(80, 80, 80);
        static Color m_ocMouseNotOverBorderColor = Color.FromArgb(100, 100, 100);

        /// <summary>
        /// As with the connectors, only the not-hovered border is width 1; the other three states
        /// use 2.
        /// </summary>
        static int m_nMouseOverAndSelectedBorderPenWidth = 2;
        static int m_nMouseOverBorderPenWidth = 2;
        static int m_nSelectedBorderPenWidth = 2;
        static int m_nMouseNotOverBorderPenWidth = 1;

        Pen m_opMouseOverAndSelectedBorderPen = new Pen(m_ocMouseOverAndSelectedBorderColor, m_nMouseOverAndSelectedBorderPenWidth);
        Pen m_opMouseOverBorderPen = new Pen(m_ocMouseOverBorderColor, m_nMouseOverBorderPenWidth);
        Pen m_opSelectedBorderPen = new Pen(m_ocSelectedBorderColor, m_nSelectedBorderPenWidth);
        Pen m_opMouseNotOverBorderPen = new Pen(m_ocMouseNotOverBorderColor, m_nMouseNotOverBorderPenWidth);

        /// <summary>
        /// Hover adds Underline, selection adds Bold, and both combine.
        /// </summary>
        static FontStyle m_soMouseOverAndSelectedFontStyle = FontStyle.Bold | FontStyle.Underline;
        static FontStyle m_soSelectedFontStyle = FontStyle.Bold;
        static FontStyle m_soMouseOverFontStyle = FontStyle.Underline;
        static FontStyle m_soMouseNotOverFontStyle = FontStyle.Regular;

        Font m_ofMouseOverAndSelectedTextFont = new Font(new FontFamily("Arial"), FontSize, m_soMouseOverAndSelectedFontStyle, FontGraphUnit);
        Font m_ofSelectedTextFont = new Font(new FontFamily("Arial"), FontSize, m_soSelectedFontStyle, FontGraphUnit);
        Font m_ofMouseOverTextFont = new Font(new FontFamily("Arial"), FontSize, m_soMouseOverFontStyle, FontGraphUnit);
        Font m_ofMouseNotOverTextFont = new Font(new FontFamily("Arial"), FontSize, m_soMouseNotOverFontStyle, FontGraphUnit);

        /// <summary>
        /// Text grays follow the border pattern one step darker: 90 plain, 70 for hover or
        /// selection, 40 for both.
        /// </summary>
        static Color m_ocMouseOverAndSelectedTextColor = Color.FromArgb(40, 40, 40);
        static Color m_ocMouseOverTextColor = Color.FromArgb(70, 70, 70);
        static Color m_ocSelectedTextColor = Color.FromArgb(70, 70, 70);
        static Color m_ocMouseNotOverTextColor = Color.FromArgb(90, 90, 90);

        /// <summary>
        /// Each text brush wraps the matching static color above.
        /// </summary>
        Brush m_obMouseOverAndSelectedTextBrush = new SolidBrush(m_ocMouseOverAndSelectedTextColor);
        Brush m_obMouseOverTextBrush = new SolidBrush(m_ocMouseOverTextColor);
        Brush m_obSelectedTextBrush = new SolidBrush(m_ocSelectedTextColor);
        Brush m_obMouseNotOverTextBrush = new SolidBrush(m_ocMouseNotOverTextColor);

        // end enabled state
        ///////////////////////////////////
    }

    /////////////////////////////////////////////////////////////////////////////////////////////////////////////////

    public abstract class UIRepExpandedWidgetDisplayState : UIRepWidgetDisplayStateEnabled
    {
        /// <summary>
        /// Expanded widget resources. This class derives from UIRepWidgetDisplayStateEnabled and so
        /// inherits all of its brushes, pens and fonts. Its static GetDisplayStateObject hides the
        /// inherited one with the same parameter, so which singleton a call returns depends on the
        /// type name it is made through. As before, only ds_enabled maps, and everything else
        /// returns null.
        /// </summary>
        public static UIRepExpandedWidgetDisplayState GetDisplayStateObject(DisplayState dsIn)
        {
            if (dsIn == DisplayState.ds_enabled)
                return (m_surExpandedWidgetDisplayStateEnabled);

            return (null);
        }

        /// <summary>
        /// The enabled subclass adds no members, so it draws exactly like a plain enabled widget
        /// but owns a separate set of GDI+ objects.
        /// </summary>
        private static UIRepExpandedWidgetDisplayState m_surExpandedWidgetDisplayStateEnabled = new UIRepExpandedWidgetDisplayStateEnabled();                        // enabled state brushes/pens/fonts etc
    }

    /////////////////////////////////////////////////////////////////////////////////////////////////////////////////

    public class UIRepExpandedWidgetDisplayStateEnabled : UIRepExpandedWidgetDisplayState
    {

    }

    /////////////////////////////////////////////////////////////////////////////////////////////////////////////////

    public abstract class UIRepExpandedWidgetStateDisplayState : UIRepStateDisplayStateEnabled
    {
        /// <summary>
        /// Same factory pattern, but built on UIRepStateDisplayStateEnabled; only ds_enabled
        /// returns the shared instance, and other states get null.
        /// </summary>
        public static UIRepExpandedWidgetStateDisplayState GetDisplayStateObject(DisplayState dsIn)
        {
            if (dsIn == DisplayState.ds_enabled)
                return (m_surExpandedWidgetStateDisplayStateEnabled);

            return (null);
        }

        /// <summary>
        /// A single instance is shared by every caller, created when this type initializes.
        /// </summary>
        private static UIRepExpandedWidgetStateDisplayState m_surExpandedWidgetStateDisplayStateEnabled = new UIRepExpandedWidgetStateDisplayStateEnabled();                        // enabled state brushes/pens/fonts etc
    }

    /////////////////////////////////////////////////////////////////////////////////////////////////////////////////

    public class UIRepExpandedWidgetStateDisplayStateEnabled : UIRepExpandedWidgetStateDisplayState
    {
        //UN-SELECTED
        ///////////////////////////////////       
        public override Brush UnselectedBrush { get { return (m_soUnselectedBrush); } }

        /// <summary>
        /// Only the unselected fill is replaced, with 245,225,215; every other brush, pen and font
        /// comes unchanged from UIRepStateDisplayStateEnabled.
        /// </summary>
        SolidBrush m_soUnselectedBrush = new SolidBrush(Color.FromArgb(245, 225, 215));
    }

    /////////////////////////////////////////////////////////////////////////////////////////////////////////////////

    public abstract class UIRepExpandedWidgetPinnableStateDisplayState : UIRepStateDisplayStateEnabled
    {
        /// <summary>
        /// The pinnable variant uses the same pattern: ds_enabled yields the one shared instance,
        /// and anything else returns null.
        /// </summary>
        public static UIRepExpandedWidgetPinnableStateDisplayState GetDisplayStateObject(DisplayState dsIn)
        {
            if (dsIn == DisplayState.ds_enabled)
                return (m_surExpandedWidgetPinnableStateDisplayStateEnabled);

            return (null);
        }

        /// <summary>
        /// Created once at type initialization and handed out to every caller.
        /// </summary>
        private static UIRepExpandedWidgetPinnableStateDisplayState m_surExpandedWidgetPinnableStateDisplayStateEnabled = new UIRepExpandedWidgetPinnableStateDisplayStateEnabled();                        // enabled state brushes/pens/fonts etc
    }

    /////////////////////////////////////////////////////////////////////////////////////////////////////////////////

    public class UIRepExpandedWidgetPinnableStateDisplayStateEnabled : UIRepExpandedWidgetPinnableStateDisplayState
    {
        //UN-SELECTED
        ///////////////////////////////////       
        public override Brush UnselectedBrush { get { return (m_soUnselectedBrush); } }

        /// <summary>
        /// The fill is 245,215,205, which is 10 lower in green and blue than the expanded-state
        /// fill of 245,225,215, so pinnable states show a redder tint. All other resources are
        /// inherited.
        /// </summary>
        SolidBrush m_soUnselectedBrush = new SolidBrush(Color.FromArgb(245, 215, 205));
    }
}

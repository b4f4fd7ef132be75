using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace GalmeTia
{
    /// <summary>
    /// Form that mirrors its layout when the installed language is right-to-left, walking every
    /// child control once and again as controls are added later.
    /// </summary>
    public class BidiForm : Form
    {
        /// <summary>
        /// Per control type, cached accessors for a bool RightToLeftLayout property, or null when
        /// the type has none, so reflection runs once per type.
        /// </summary>
        private static readonly Dictionary<Type, PropertyMethods<Control, bool>> rightToLeftLayoutEnabled =
            new Dictionary<Type, PropertyMethods<Control, bool>>();

        /// <summary>
        /// Guards plain controls against being mirrored twice; BidiControl instances use
        /// HasBeenFlipped instead.
        /// </summary>
        private static readonly Dictionary<Control, bool> alreadyAligned =
            new Dictionary<Control, bool>();

        protected BidiForm()
        {
            if (ASConfig.InstalledLangIsRtl())
            {
                RightToLeftLayout = true;
                RightToLeft = RightToLeft.Yes;
                // Children added after construction are mirrored as they arrive; the form itself
                // already has RightToLeftLayout, hence true.
                ControlAdded += (sender, e) => makeDescendantsBidi(e.Control, true);
            }
        }

        /// <summary>
        /// Typed wrapper over a property's getter and setter; throws ArgumentException when the
        /// declaring type or property type does not match Target or Value.
        /// </summary>
        private class PropertyMethods<Target, Value>
        {
            private readonly MethodInfo getMethod;
            private readonly MethodInfo setMethod;

            public PropertyMethods(PropertyInfo propertyInfo)
            {
                Type targetType = typeof(Target), valueType = typeof(Value);
                if (targetType.IsAssignableFrom(propertyInfo.DeclaringType))
                {
                    if (valueType.IsAssignableFrom(propertyInfo.PropertyType))
                    {
                        getMethod = propertyInfo.GetGetMethod();
                        setMethod = propertyInfo.GetSetMethod();
                    }
                    else throw new ArgumentException(
                        string.Format("{0} is not assignable from {1}",
                        valueType.FullName, propertyInfo.PropertyType.FullName),
                        "propertyInfo");
                }
                else throw new ArgumentException(
                    string.Format("{0} is not assignable from {1}",
                    targetType.FullName, propertyInfo.DeclaringType.FullName),
                    "propertyInfo");
            }

            public Value GetValue(Target target)
            {
                return (Value)getMethod.Invoke(target, null);
            }

            public void SetValue(Target target, Value value)
            {
                setMethod.Invoke(target, new object[] { value });
            }
        }

        /// <summary>
        /// Mirrors one control and its subtree. parentHasRTLLayout says whether the parent already
        /// flips its children, in which case positions are left alone.
        /// </summary>
        private static void makeDescendantsBidi(Control control, bool parentHasRTLLayout)
        {
            if (control is BidiControl) // they know what they are doing
            {
                BidiControl bidiControl = control as BidiControl;
                // Opted out or already done: stop here, so the subtree is skipped too.
                if (!bidiControl.FlipForBidi || bidiControl.HasBeenFlipped)
                    return;
                // Marked before recursing so a re-entrant ControlAdded cannot process it again.
                bidiControl.HasBeenFlipped = true;
            }
            else
            {
                if (alreadyAligned.ContainsKey(control))
                    return;

                alreadyAligned.Add(control, true);
            }
            control.Disposed += (sender, e) => { alreadyAligned.Remove(control); oldSizes.Remove(control); };
            control.SuspendLayout();
            Type controlType = control.GetType();
            PropertyMethods<Control, bool> get_setRightToLeftLayout = null;
            if (!rightToLeftLayoutEnabled.TryGetValue(controlType, out get_setRightToLeftLayout))
            {
                PropertyInfo rightToLeftProperty = controlType.GetProperty("RightToLeftLayout", typeof(bool));
                get_setRightToLeftLayout = rightToLeftProperty == null ? null : new PropertyMethods<Control, bool>(rightToLeftProperty);
                rightToLeftLayoutEnabled.Add(controlType, get_setRightToLeftLayout);
            }
            bool hasRightToLeftLayout = get_setRightToLeftLayout != null; // test for RightToLeftLayout property type

            if (!controlType.Namespace.Contains("DotNetMagic") && // skip DotNetMagic controls
                !(control is SplitterPanel) && // skip SplitterPanel
                !(control.Parent is FlowLayoutPanel)) // skip FlowLayoutPanel
            {
                if (hasRightToLeftLayout) get_setRightToLeftLayout.SetValue(control, true);
                // Only when the parent does not mirror by itself is Left recomputed by hand.
                if (control.Parent != null && !parentHasRTLLayout)
                {
                    // Non-scrolling parents use their visible width; scrolling ones use the larger
                    // of preferred and actual width so content beyond the view is mirrored too.
                    int width = control.Parent is ScrollableControl && !((ScrollableControl)control.Parent).AutoScroll
                        ? control.Parent.Width
                        : Math.Max(control.Parent.PreferredSize.Width, control.Parent.Width);
                    // Reflects the control across the parent: with width 300, Left 20 and Width
                    // 100, Left becomes 180.
                    control.Left = width - (control.Left + control.Width);
                    makeRightAnchored(control);
                }
            }
            // A control with its own RightToLeftLayout mirrors its children, so they are told not
            // to be moved again.
            control.ControlAdded += (sender, e) => makeDescendantsBidi(e.Control, hasRightToLeftLayout);
            foreach (Control subControl in control.Controls)
            {
                makeDescendantsBidi(subControl, hasRightToLeftLayout);
            }
            if (control is IHasFlippableImages) // has lists of pictures that need to be flipped
            {
                foreach (PictureBox pictureBox in ((IHasFlippableImages)control).PictureBoxes)
                {
                    // Flips the shared Image object in place; running this twice would restore the
                    // original.
                    pictureBox.Image.RotateFlip(RotateFlipType.RotateNoneFlipX);
                }
            }
            control.ResumeLayout();
            if (control is BidiControl)
                ((BidiControl)control).HasBeenFlipped = true;
        }

        /// <summary>
        /// Last known size per re-anchored control, used to keep its right edge fixed as it
        /// resizes.
        /// </summary>
        private static readonly Dictionary<Control, Size> oldSizes = new Dictionary<Control, Size>();

        /// <summary>
        /// Swaps a single-sided left or right anchor to the opposite side so mirrored controls
        /// stick to the mirrored edge; docked or two-sided anchors are untouched.
        /// </summary>
        private static void makeRightAnchored(Control control)
        {
            if (control is MdiWindowBase || control is AllDataXmlView) return; // skip document windows

            if (control.Dock == DockStyle.None && (control.Anchor & AnchorStyles.Left) == AnchorStyles.Left && (control.Anchor & AnchorStyles.Right) != AnchorStyles.Right) // Left anchored and not right anchored, make right anchored
            {
                control.Anchor &= ~AnchorStyles.Left;
                control.Anchor |= AnchorStyles.Right;

                oldSizes[control] = control.Size;

                if (!(control.Parent is GroupBox) && // GroupBoxes change their own width as text changes, skip them
                    !(control is CheckBox)) // CheckBoxes can change their own width as text is changed
                    control.SizeChanged += control_SizeChanged;
            }
            else if (control.Dock == DockStyle.None && (control.Anchor & AnchorStyles.Right) == AnchorStyles.Right && (control.Anchor & AnchorStyles.Left) != AnchorStyles.Left) // Right anchored and not left anchored, make left anchored
            {
                control.Anchor &= ~AnchorStyles.Right;
                control.Anchor |= AnchorStyles.Left;

                oldSizes[control] = control.Size;

                if (!(control.Parent is GroupBox) && // GroupBoxes change their own width as text changes, skip them
                    !(control is CheckBox)) // CheckBoxes can change their own width as text changes
                    control.SizeChanged += control_SizeChanged;
            }
        }

        private static void control_SizeChanged(object sender, EventArgs e)
        {
            Control control = sender as Control;
            Size oldSize;
            // Only right-anchored, undocked controls with a recorded size are shifted.
            if (oldSizes.TryGetValue(control, out oldSize) && // we have comparison value
                control.Dock == DockStyle.None && // only make other controls correct, not controls docked as Fill, etc
                (control.Anchor & AnchorStyles.Right) == AnchorStyles.Right && (control.Anchor & AnchorStyles.Left) != AnchorStyles.Left) // only right anchored controls
            {
                // A control that grows by 10 moves 10 left, so its right edge stays put.
                control.Left += (oldSize.Width - control.Size.Width); // shift by the change in width
            }
            // Recorded every time so the next change is measured from the current size.
            oldSizes[control] = control.Size;
        }
    }
}

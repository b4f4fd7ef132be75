/*
 * A RichTextBox that paints styled ranges lazily, keeping formatting only around the visible part
 * of the text. Ranges and regex matches are recorded per depth as unapplied, then painted and
 * moved to applied by UpdateBuffer once they fall inside a window a few lines beyond the view.
 * Ranges that lose their style go into a removed set; they are reset and repainted from the
 * remaining applied styles. Painting works by selecting text, so selection, scroll position and
 * redraw are saved and restored around it, and user selection and scroll events are held back
 * while that happens.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

using System.Windows.Forms;
using Microsoft.Win32.SafeHandles;
using Utilities.Collections;

namespace Logviewer.UI {
	public class SmartTextBox : RichTextBox {
		[DllImport("user32")]
		private static extern bool GetCaretPos(out Point lpPoint);

		[DllImport("user32")]
		private static extern bool SetCaretPos(Point lpPoint);

		/// <summary>
		/// Sizes of the styling window in characters: LOG_VIEW_BUFFER is 2000, i.e. ten lines of
		/// 200.
		/// </summary>
		private static readonly int LOG_VIEW_LINE_LENGTH = 200;
		private static readonly int LOG_VIEW_BUFFER = 10 * LOG_VIEW_LINE_LENGTH;
		private static readonly int LOG_VIEW_PREFILL_SPACE = 100 * LOG_VIEW_LINE_LENGTH;
		public const int MAX_LINE_LENGTH = 2000;

		private const int WM_SETREDRAW = 0X000B;
		private const int WM_USER = 0x400;
		private const int EM_GETEVENTMASK = (WM_USER + 59);
		private const int EM_SETEVENTMASK = (WM_USER + 69);
		private const int EM_GETFIRSTVISIBLELINE = 0xCE;
		private const int EM_CHARFROMPOS = 0x00D7;
		private const int EM_GETSCROLLPOS = (WM_USER + 221);
		private const int SB_HORZ = 0x0;
		private const int SB_VERT = 0x1;
		private const int WM_HSCROLL = 0x114;
		private const int WM_VSCROLL = 0x115;
		private const int SB_THUMBPOSITION = 4;

		[DllImport("user32")]
		private static extern IntPtr SendMessage(IntPtr hWnd, UInt32 Msg, Int32 wParam, Int32 lParam);

		[DllImport("user32.dll")]
		private static extern int SendMessage(IntPtr hwndLock, int wMsg, int wParam, ref Point pt);

		public event Action<SmartTextBox> OnUserSelectionChanged;
		public event Action<SmartTextBox> OnUserVScroll;
		
		/// <summary>
		/// Set between the outermost SuspendLayout and its ResumeLayout; selection and scroll
		/// notifications are held back while it is set.
		/// </summary>
		private bool suspended = false;
		/// <summary>
		/// True only while SelectNonUser runs, so its Select call raises no SelectionChanged.
		/// </summary>
		private bool nonUser = false;
		/// <summary>
		/// Nesting depth of SuspendLayout calls; only the outermost pair touches redraw and
		/// position.
		/// </summary>
		private int paintFrozen = 0;
		/// <summary>
		/// Keyed by depth: ranges recorded but not yet painted, because they lay outside the
		/// styling window when added.
		/// </summary>
		private RedBlackTree<int, RangeCollection<Style>> unAppliedStyles = new RedBlackTree<int, RangeCollection<Style>>();
		/// <summary>
		/// Keyed by depth: ranges already painted into the control's formatting.
		/// </summary>
		private RedBlackTree<int, RangeCollection<Style>> appliedStyles = new RedBlackTree<int, RangeCollection<Style>>();
		/// <summary>
		/// Regex and style per depth, searched again over the window on each scroll through
		/// CheckBuffer.
		/// </summary>
		private RedBlackTree<int, KeyValuePair<Regex, Style>> regexStyles = new RedBlackTree<int, KeyValuePair<Regex, Style>>();
		/// <summary>
		/// Spans whose painted formatting must be reset to the control's defaults and repainted
		/// from what stays applied.
		/// </summary>
		private RangeCollection<Style> removedStyles = new RangeCollection<Style>();
		private Stack<Position> positionStack = new Stack<Position>();
		StringBuilder textCache = new StringBuilder();
		private IntPtr eventMask = IntPtr.Zero;

		int previousBufferPoint = 0;

		/// <summary>
		/// Caret, line and visible-range properties are kept up to date by the selection and scroll
		/// handlers wired here.
		/// </summary>
		public SmartTextBox() {
			this.SelectionChanged += this.LogTextBox_SelectionChanged;
			this.VScroll += this.LogTextBox_VScroll;
			this.TextChanged += this.SmartTextBox_TextChanged;
		}

		private void SmartTextBox_TextChanged(object sender, EventArgs e) {
		}

		/// <summary>
		/// Suppresses the SelectionChanged event entirely, including this class's own handler,
		/// during suspended painting and programmatic selection.
		/// </summary>
		protected override void OnSelectionChanged(EventArgs e) {
			if (!suspended && !nonUser) {
				base.OnSelectionChanged(e);
			}
		}

		private void SetToDefaultStyle(int start, int length) {
			this.SelectNonUser(start, length);
			this.SelectionFont = this.Font;
			this.SelectionBackColor = this.BackColor;
			this.SelectionColor = this.ForeColor;
			this.SelectionAlignment = HorizontalAlignment.Left;
		}


		private string CleanText(string text) {
			// Turns CRLF and lone CR into LF, so offsets count each line break as one character.
			return Regex.Replace(text, "(\\r\\n)|(\\r)", "\n");
		}

		private void StretchIndex(int from, int length) {
			foreach (var e in appliedStyles) {
				e.Value.Stretch(from, length);
			}
			foreach (var e in unAppliedStyles) {
				e.Value.Stretch(from, length);
			}
			removedStyles.Stretch(from, length);
		}

		public int CaretIndex {
			get;
			private set;
		}

		public int FirstVisibleLine {
			get;
			private set;
		}

		public int FirstVisibleChar {
			get;
			private set;
		}

		public int LastVisibleChar {
			get;
			private set;
		}

		public int CurrentLine {
			get;
			private set;
		}

		public int CurrentLineFirstChar {
			get;
			private set;
		}

		public void AddRegexStyle(int depth, Regex regex, Style style) {
			AddRegexStyle(depth, regex, style, true);
		}

		/// <summary>
		/// Matches are searched only inside the current window and recorded as unapplied before
		/// UpdateBuffer paints them.
		/// </summary>
		public void AddRegexStyle(int depth, Regex regex, Style style, bool suspend) {
			regexStyles.Add(depth, new KeyValuePair<Regex, Style>(regex, style));
			SearchRegexStyle(depth, regex, style);
			UpdateBuffer(false, suspend);
		}


		public void AddStyle(int depth, int start, int length, Style style) {
			AddStyle(depth, start, length, style, true);
		}
		public void AddStyle(int depth, int start, int length, Style style, bool suspend) {
			// The new range only waits as unapplied here; it is painted by the UpdateBuffer call
			// at the end if it lies in the window.
			RangeCollection<Style> styles = unAppliedStyles.GetOrCreate(depth, () => new RangeCollection<Style>());
			styles.Add(start, length, style);
			// The check range grows to cover every displaced range, so later depths also give up
			// applied styles overlapping those.
			int regexCheckStart = start, regexCheckEnd = start + length;

			foreach (var e in appliedStyles) {
				var removedAppliedRanges = e.Value.Remove(regexCheckStart, regexCheckEnd - regexCheckStart);
				foreach (var range in removedAppliedRanges) {
					// Applied ranges overlapping the new one go back to unapplied, so they are
					// repainted together with it.
					var unAppliedStyle = unAppliedStyles.GetOrCreate(e.Key, () => new RangeCollection<Style>());
					unAppliedStyle.Add(range.Start, range.Length, range.Value);

					regexCheckStart = Math.Min(range.Start, regexCheckStart);
					regexCheckEnd = Math.Max(range.Start + range.Length, regexCheckEnd);
				}
			}

			UpdateBuffer(false, suspend);
		}

		/// <summary>
		/// Gathers ranges covering a position from every depth, applied ones first, whether painted
		/// yet or not.
		/// </summary>
		public IList<Range<Style>> GetStyles(int start) {
			List<Range<Style>> all = new List<Range<Style>>();
			foreach (var e in appliedStyles) {
				all.AddRange(e.Value.Get(start));
			}
			foreach (var e in unAppliedStyles) {
				all.AddRange(e.Value.Get(start));
			}
			return all;
		}

		public IList<Range<Style>> GetStyles(int start, int length) {
			List<Range<Style>> all = new List<Range<Style>>();
			foreach (var e in appliedStyles) {
				all.AddRange(e.Value.Get(start, length));
			}
			foreach (var e in unAppliedStyles) {
				all.AddRange(e.Value.Get(start, length));
			}
			return all;
		}

		public IList<Range<Style>> GetStylesInDepth(int depth, int start) {
			List<Range<Style>> all = new List<Range<Style>>();
			RangeCollection<Style> styles;
			if (appliedStyles.TryGetValue(depth, out styles)) {
				all.AddRange(styles.Get(start));
			}
			if (unAppliedStyles.TryGetValue(depth, out styles)) {
				all.AddRange(styles.Get(start));
			}
			return all;
			
		}

		public IList<Style> GetStylesInDepth(int depth, int start, int length) {
			List<Style> all = new List<Style>();
			RangeCollection<Style> styles;
			if (appliedStyles.TryGetValue(depth, out styles)) {
				foreach (var range in styles.Get(start, length)) {
					all.Add(range.Value);
				}
			}
			if (unAppliedStyles.TryGetValue(depth, out styles)) {
				foreach (var range in styles.Get(start, length)) {
					all.Add(range.Value);
				}
			}
			return all;
		}

		public void RemoveStyles(int depth, int start, int length) {
			RemoveStyles(depth, start, length, true);
		}

		/// <summary>
		/// Unapplied ranges are just dropped; applied ones are queued in removedStyles for reset
		/// and returned, so the result holds only ranges that had been painted.
		/// </summary>
		public IList<Range<Style>> RemoveStyles(int depth, int start, int length, bool suspend) {
			List<Range<Style>> rtn = new List<Range<Style>>();
			RangeCollection<Style> styles;
			IList<Range<Style>> lstRemovedRanges = null;
			if (unAppliedStyles.TryGetValue(depth, out styles)) {
				styles.Remove(start, length);
			}
			if (appliedStyles.TryGetValue(depth, out styles)) {
				lstRemovedRanges = styles.Remove(start, length);
				foreach (var range in lstRemovedRanges) {
					removedStyles.Add(range);
					rtn.Add(range);
				}
				UpdateBuffer(false, suspend);
			}
			return rtn;
		}

		public void RemoveStyles(int depth) {
			RemoveStyles(depth, true);
		}

		/// <summary>
		/// Also drops the depth's regex, so no new matches are recorded for it.
		/// </summary>
		public void RemoveStyles(int depth, bool suspend) {
			regexStyles.Remove(depth);
			unAppliedStyles.Remove(depth);
			RangeCollection<Style> styles;
			if (appliedStyles.TryGetValue(depth, out styles)) {
				foreach (var style in styles) {
					removedStyles.Add(style.Start, style.Length, style.Value);
				}
				appliedStyles.Remove(depth);
			}
			this.UpdateBuffer(false, suspend);
		}

		private void CheckBuffer() {
			UpdateBuffer(true, true);
		}

		private void ClearStyle(int start, int length) {
			this.Select(start, length);
			this.SelectionBackColor = this.BackColor;
			this.SelectionColor = this.ForeColor;
			this.SelectionFont = this.Font;
		}

		/// <summary>
		/// Paints whatever lies in the window around the view. Example: FirstVisibleChar 5000 and
		/// LastVisibleChar 9000 give leftBuffer 3000 and a length of 4000 + 4000 = 8000, covering
		/// characters 3000 to 11000.
		/// </summary>
		private void UpdateBuffer(bool searchRegex, bool suspend) {
			previousBufferPoint = this.FirstVisibleChar;
			int leftBuffer = Math.Max(0, this.FirstVisibleChar - LOG_VIEW_BUFFER);
			int rightBuffer = this.LastVisibleChar - this.FirstVisibleChar + LOG_VIEW_BUFFER * 2;

			if (searchRegex) {
				foreach (var e in regexStyles) {
					SearchRegexStyle(e.Key, e.Value.Key, e.Value.Value);
				}
			}

			// Reapply removed styles
			bool pushedPosition = false;
			// Suspension or the position push starts lazily at the first range that needs
			// painting, so a call with nothing to paint leaves selection and redraw untouched.
			foreach (var style in removedStyles.Remove(leftBuffer, rightBuffer)) {
				if (!pushedPosition) {
					if (suspend) {
						this.SuspendLayout();
					}
					else {
						this.PushPosition();
					}
					pushedPosition = true;
				}
				// The span is reset to defaults, then every applied range overlapping it is
				// painted again; ranges painted later win where they overlap.
				this.ClearStyle(style.Start, style.Length);

				int searchStart = style.Start;
				int searchEnd = style.Start + style.Length;

				foreach (var depth in this.appliedStyles) {
					foreach (var range in depth.Value.Get(searchStart, searchEnd - searchStart)) {
						ApplyStyle(range.Start, range.Length, range.Value, false);

						// Widening the search span lets later depths catch ranges that overlap a
						// range just repainted.
						searchStart = Math.Min(range.Start, searchStart);
						searchEnd = Math.Max(range.Start + range.Length, searchEnd);
					}
				}
			}

			// Apply unapplied styles
			foreach (var e in this.unAppliedStyles) {
				var styles = e.Value.Remove(leftBuffer, rightBuffer);
				foreach (var range in styles) {
					if (!pushedPosition) {
						if (suspend) {
							this.SuspendLayout();
						}
						else {
							this.PushPosition();
						}
						pushedPosition = true;
					}
					// Painted ranges move from the unapplied to the applied collection of the same
					// depth.
					ApplyStyle(range.Start, range.Length, range.Value, false);
					this.appliedStyles.GetOrCreate(e.Key, () => new RangeCollection<Style>()).Add(range.Start, range.Length, range.Value);
				}
			}

			// Restores selection and scroll, since painting moved the selection.
			if (pushedPosition) {
				if (suspend) {
					this.ResumeLayout();
				}
				else {
					this.PopPosition();
				}
			}
		}

		private void SearchRegexStyle(int depth, Regex regex, Style style) {
			int leftBuffer = Math.Max(0, this.FirstVisibleChar - LOG_VIEW_BUFFER);
			int rightBuffer = this.LastVisibleChar - this.FirstVisibleChar + LOG_VIEW_BUFFER * 2;
			var styleCollection = appliedStyles.GetOrCreate(depth, () => new RangeCollection<Style>());
			var unappliedStyles = unAppliedStyles.GetOrCreate(depth, () => new RangeCollection<Style>());

			string text = this.Text;
			// Text is cut to the window and match offsets are shifted back by searchIndex; e.g.
			// searchIndex 3000 and match.Index 12 give absolute offset 3012.
			int searchIndex = Math.Max(0, leftBuffer);
			int searchLength = Math.Min(rightBuffer, (text.Length - searchIndex) - 1);
			if (searchIndex >= 0 && searchIndex < text.Length && searchIndex + searchLength >= 0 && searchIndex + searchLength < text.Length) {
				string bufferedText = text.Substring(searchIndex, searchLength);
				for (Match match = regex.Match(bufferedText); match.Success; match = match.NextMatch()) {
					// A match overlapping a range already recorded at this depth, painted or not,
					// is skipped.
					if (styleCollection.Get(searchIndex + match.Index, match.Length).Count == 0) {
						if (unappliedStyles == null || unappliedStyles.Get(searchIndex + match.Index, match.Length).Count == 0) {
							unappliedStyles.Add(searchIndex + match.Index, match.Length, style);
						}
					}
				}
			}
		}

		/// <summary>
		/// The style acts on whatever is selected, so the range is selected first without raising
		/// user selection events.
		/// </summary>
		private void ApplyStyle(int from, int length, Style stylePlace, bool suspend) {
			this.SelectNonUser(from, length);
			stylePlace.ApplyStyleDel(new StyleView(this));
		}

		/// <summary>
		/// Maps the style's view onto the current selection's formatting, so reading or setting a
		/// colour, font or alignment affects only the selected text.
		/// </summary>
		private struct StyleView : Style.IStyleView {
			SmartTextBox textBox;
			public StyleView(SmartTextBox textBox) {
				this.textBox = textBox;
			}
			public Color BackColor {
				get {
					return textBox.SelectionBackColor;
				}
				set {
					textBox.SelectionBackColor = value;
				}
			}
			public Color ForeColor {
				get {
					return textBox.SelectionColor;
				}
				set {
					textBox.SelectionColor = value;
				}
			}
			public Font Font {
				get {
					return textBox.SelectionFont;
				}
				set {
					textBox.SelectionFont = value;
				}
			}
			public HorizontalAlignment Alignment {
				get {
					return textBox.SelectionAlignment;
				}
				set {
					textBox.SelectionAlignment = value;
				}
			}
		}

		private class Position {
			public int SelectionStart;
			public int SelectionLength;
			public int VScrollPos;
			public int HScrollPos;
		}

		/// <summary>
		/// When the caret sits at or before the selection start, the selection is stored from its
		/// end with negated length; e.g. selection 10..15 with caret at 10 is stored as start 15,
		/// length -5.
		/// </summary>
		public void PushPosition() {
			int start = this.SelectionStart;
			int length = this.SelectionLength;
			if (this.CaretIndex <= start) {
				start = start + length;
				length = -length;
			}

			positionStack.Push(new Position {
				SelectionStart = start,
				SelectionLength = length,
				VScrollPos = this.VScrollPos,
				HScrollPos = this.HScrollPos
			});
		}

		/// <summary>
		/// Must pair with an earlier PushPosition; restores selection, then vertical and horizontal
		/// scroll.
		/// </summary>
		public void PopPosition() {
			Position p = positionStack.Pop();
			this.SelectNonUser(p.SelectionStart, p.SelectionLength);
			this.VScrollPos = p.VScrollPos;
			this.HScrollPos = p.HScrollPos;
		}

		/// <summary>
		/// The listener field is detached during Select and put back afterwards, so a programmatic
		/// selection never reaches OnUserSelectionChanged subscribers.
		/// </summary>
		public void SelectNonUser(int start, int length) {
			nonUser = true;

			Action<SmartTextBox> tempUserSelectionChanged = OnUserSelectionChanged;
			OnUserSelectionChanged = null;
			this.Select(start, length);
			OnUserSelectionChanged = tempUserSelectionChanged;

			nonUser = false;
		}


		/// <summary>
		/// Unlike SelectNonUser, nonUser stays false, so caret and line properties are still
		/// updated; only listeners are skipped.
		/// </summary>
		public void SelectAllNonUser() {
			Action<SmartTextBox> tempUserSelectionChanged = OnUserSelectionChanged;
			OnUserSelectionChanged = null;
			this.SelectAll();
			OnUserSelectionChanged = tempUserSelectionChanged;
		}

		private void ClearStyles() {
			appliedStyles.Clear();
			unAppliedStyles.Clear();
			removedStyles.Clear();
		}

		/// <summary>
		/// Drops painted, pending and removed styles but keeps regexStyles, so regex styles are
		/// found again in the new text on the next scroll.
		/// </summary>
		public new void Clear() {
			ClearStyles();

			base.Clear();
		}

		public void ClearNonUser() {
			Action<SmartTextBox> tempUserSelectionChanged = OnUserSelectionChanged;
			OnUserSelectionChanged = null;
			Clear();
			OnUserSelectionChanged = tempUserSelectionChanged;
		}

		public void ScrollToCaretIfNotVisible() {
			Point p = this.GetPositionFromCharIndex(this.SelectionStart);
			// Scrolls only when the selection start lies above the top edge or below the control's
			// height.
			if (p.Y > this.Height || p.Y < 0) {
				this.ScrollToCaret();
			}
		}

		/// <summary>
		/// Nested calls only count up; the outermost one stops redraw and saves selection and
		/// scroll.
		/// </summary>
		public void SuspendLayout() {
			if (paintFrozen == 0) {
				suspended = true;
				if (this.IsHandleCreated) {
					SendMessage(this.Handle, WM_SETREDRAW, 0, 0);
				}
				this.PushPosition();
			}
			paintFrozen++;
		}

		/// <summary>
		/// Redraw comes back and the saved position is restored only when the outermost call ends;
		/// extra calls at depth zero do nothing.
		/// </summary>
		public void ResumeLayout() {
			if (paintFrozen == 1) {
				this.PopPosition();
				if (this.IsHandleCreated) {
					SendMessage(this.Handle, WM_SETREDRAW, 1, 0);
				}
				this.Invalidate(true);
				suspended = false;
			}
			if (paintFrozen > 0) {
				paintFrozen--;
			}
		}

		public int HScrollPos {
			get {
				Point pt = new Point();
				// EM_GETSCROLLPOS fills the point with the current scroll offset in pixels.
				SendMessage(this.Handle, EM_GETSCROLLPOS, 0, ref pt);
				return pt.X;
			}
			set {
				// WM_HSCROLL takes SB_THUMBPOSITION in the low word and the position in the high
				// word; e.g. 300 gives 4 + 65536 × 300 = 19660804, and only positions up to 65535
				// fit.
				int ScrollPosition = SB_THUMBPOSITION + (65536 * value);
				SendMessage(this.Handle, WM_HSCROLL, ScrollPosition, 0);
			}
		}

		public int VScrollPos {
			get {
				Point pt = new Point();
				SendMessage(this.Handle, EM_GETSCROLLPOS, 0, ref pt);
				return pt.Y;
			}
			set {
				// Listeners are detached so a programmatic scroll is not reported as a user
				// scroll.
				Action<SmartTextBox> tempUserVScroll = OnUserVScroll;
				OnUserVScroll = null;
				int ScrollPosition = SB_THUMBPOSITION + (65536 * value);
				SendMessage(this.Handle, WM_VSCROLL, ScrollPosition, 0);
				OnUserVScroll = tempUserVScroll;
			}
		}

		/// <summary>
		/// Caret index comes from the caret's screen point rather than SelectionStart, so it marks
		/// the end the caret is at.
		/// </summary>
		private void LogTextBox_SelectionChanged(object sender, EventArgs e) {
			Point p;
			if (GetCaretPos(out p)) {
				this.CaretIndex = this.GetCharIndexFromPosition(p);
			}

			this.CurrentLineFirstChar = this.GetFirstCharIndexOfCurrentLine();
			this.CurrentLine = this.GetLineFromCharIndex(this.CurrentLineFirstChar);
			if (!suspended && this.OnUserSelectionChanged != null) {
				this.OnUserSelectionChanged.Invoke(this);
			}


		}

		private void LogTextBox_VScroll(object sender, EventArgs e) {
			// Detached while running so scrolls caused by painting and restoring position do not
			// re-enter this handler.
			this.VScroll -= this.LogTextBox_VScroll;
			this.FirstVisibleLine = (int)SendMessage(this.Handle, EM_GETFIRSTVISIBLELINE,
			   0, 0);
			this.FirstVisibleChar = this.GetFirstCharIndexFromLine(this.FirstVisibleLine);
			// The last visible character is the one nearest the client area's bottom-right corner.
			this.LastVisibleChar = this.GetCharIndexFromPosition(new Point(this.ClientSize.Width, this.ClientSize.Height));
			
			if (!suspended) {
				if (this.OnUserVScroll != null) {
					this.OnUserVScroll.Invoke(this);
				}
				// A user scroll moves the window, so regexes are searched again and pending styles
				// painted with redraw suspended.
				this.CheckBuffer();
			}

			this.VScroll += this.LogTextBox_VScroll;
		}
	}
}

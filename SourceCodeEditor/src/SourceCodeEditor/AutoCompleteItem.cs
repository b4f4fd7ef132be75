using System;

namespace SourceCodeEditor
{
    /// <summary>
    /// Represents a single auto-complete item in the ListBox of the AutoCompleteBox.
    /// </summary>
    class AutoCompleteItem : IComparable
    {
        /// <summary>
        /// Constructor used to create auto complete items(listbox items).
        /// </summary>
        /// <param name="text">Test to be displayed in the list box box.</param>
        /// <param name="index">Index within the image group.</param>
        public AutoCompleteItem(string text, int index)
        {
            this.text = text;
            imageIndex = index;
        }

        public AutoCompleteItem(string text, int index, BlockType type)
        {
            this.text = text;
            imageIndex = index;
            Type = type;
        }

        public BlockType Type { get; private set; }

        public AutoCompleteItem(string text, int index, ScriptUtils.ICOMElement COMElement)
        {
            this.text = text;
            imageIndex = index;
            this.COMElement = COMElement;
        }

        public ScriptUtils.ICOMElement COMElement { get; private set; }

        /// <summary>
        /// Constructor used to create auto complete items(listbox items).
        /// </summary>
        /// <param name="text">Test to be displayed in the list box box.</param>
        /// <param name="tag">Text to be used when completing.</param>
        /// <param name="index">Index within the image group.</param>
        public AutoCompleteItem(string text, string tag, int index)
        {
            this.tag = tag;
            this.text = text;
            imageIndex = index;
        }

        /// <summary>
        /// Constructor used to create auto complete items(listbox items).
        /// </summary>
        /// <param name="text">Test to be displayed in the box.</param>
        public AutoCompleteItem(string text) : this(text, -1) { }

        /// <summary>
        /// Constructor used to create auto complete items(listbox items).
        /// </summary>
        public AutoCompleteItem() : this("Unnamed item") { }

        /// <summary>
        /// Returns the tag to be submitted.
        /// </summary>
        /// <returns>the tag, or the text when no tag is set</returns>
        public override string ToString()
        {
            return Tag;
        }

        private string tag = string.Empty;

        /// <summary>
        /// Attribute containing the text to be displayed.
        /// </summary>
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }

        /// <summary>
        /// Image index of the image belonging to the item.
        /// </summary>
        public int ImageIndex
        {
            get
            {
                return imageIndex;
            }
            private set
            {
                imageIndex = value;
            }
        }

        public string Tag 
        {
            get
            {
                if (tag != string.Empty)
                {
                    return tag;
                }
                return text;
            }

            private set
            {
                tag = value;
            }
        }

        /// <summary>
        /// Ordering uses Text with culture-aware string comparison; null or other kinds of object
        /// compare as equal.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj != null)
            {
                if (obj is AutoCompleteItem)
                {
                    AutoCompleteItem a = (AutoCompleteItem)obj;
                    return Text.CompareTo(a.Text);
                }
                else
                {
                    return 0;
                }
            }
            return 0;
        }
        private string text;
        private int imageIndex;
    }
}

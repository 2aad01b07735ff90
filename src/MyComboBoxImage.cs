/*
 * Shows a drop-down list whose rows the control paints itself: each row has an optional image from
 * an ImageList at the left and its text to the right of the image width. OnDrawItem reads each
 * ImageComboItem's text, image index, bold mark and colour to choose the font and brush, and draws
 * other kinds of item as plain text. SelectedStringValue converts between the selection and the
 * items' ItemValue strings, matching without regard to case.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrareLor
{
    //----------------------------------------------------------
    // Classe MyComboBoxImage
    //----------------------------------------------------------
    public class MyComboBoxImage : ComboBox
    {
        /// <summary>
        /// The list starts empty, but its ImageSize width still sets the text offset on every row,
        /// so text is indented even when no images are used.
        /// </summary>
        private ImageList _ImageList = new ImageList();

        public MyComboBoxImage()
        {
            // OwnerDrawFixed makes the control raise OnDrawItem for each row at one fixed height;
            // without it the override below would never run.
            this.DrawMode = DrawMode.OwnerDrawFixed;
        }

        public ImageList ImageList
        {
            get { return _ImageList; }
            set { _ImageList = value; }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            e.DrawFocusRectangle();

            // Index is -1 when there is no item to draw, such as the edit area with nothing
            // selected, so the control's own Text is drawn there.
            if (e.Index < 0)
                using (SolidBrush brush = new SolidBrush(e.ForeColor)) e.Graphics.DrawString(this.Text, e.Font, brush, e.Bounds.Left + _ImageList.ImageSize.Width, e.Bounds.Top);
            else
            {
                if (Items[e.Index].GetType() == typeof(ImageComboItem))
                {
                    ImageComboItem item = (ImageComboItem)this.Items[e.Index];
                    // Transparent is the item's default and means that no colour was chosen, so
                    // such items use the colour passed in the event, which follows selection
                    // highlighting.
                    Color c = item.ForeColor != Color.FromKnownColor(KnownColor.Transparent) ? item.ForeColor : e.ForeColor;
                    Font f = item.Mark ? new Font(e.Font, FontStyle.Bold) : e.Font;
                    SolidBrush brush = new SolidBrush(c);
                    // An ImageIndex of -1 means no image; both branches start the text at the same
                    // x, so rows with and without images line up.
                    if (item.ImageIndex != -1)
                    {
                        this.ImageList.Draw(e.Graphics, e.Bounds.Left, e.Bounds.Top, item.ImageIndex);
                        e.Graphics.DrawString(item.Text, f, brush, e.Bounds.Left + _ImageList.ImageSize.Width, e.Bounds.Top);
                    }
                    else
                        e.Graphics.DrawString(item.Text, f, brush, e.Bounds.Left + _ImageList.ImageSize.Width, e.Bounds.Top);
                    // The brush and the bold font made here are released; the list's font is not.
                    brush.Dispose();
                    if (item.Mark) f.Dispose();
                }
                else
                    using (SolidBrush brush = new SolidBrush(e.ForeColor)) e.Graphics.DrawString(this.Items[e.Index].ToString(), e.Font, brush, e.Bounds.Left + _ImageList.ImageSize.Width, e.Bounds.Top);
            }

            // The base call raises DrawItem for any outside handlers after this drawing is done.
            base.OnDrawItem(e);
        }

        public string SelectedStringValue
        {
            // Returns null when nothing is selected.
            get { if (this.SelectedIndex != -1) return (this.SelectedItem as ImageComboItem).ItemValue; else return null; }
            set
            {
                // Scans items in order and compares upper-cased strings, so "abc" selects an item
                // whose ItemValue is "ABC"; the first match wins, and with no match the selection
                // stays as it was.
                for (int lp = 0; lp < this.Items.Count; lp++)
                {
                    string element = (this.Items[lp] as ImageComboItem).ItemValue.ToUpper();
                    if (element == value.ToUpper())
                    {
                        this.SelectedIndex = lp;
                        return;
                    }
                }
            }
        }
    }


    //----------------------------------------------------------
    // class ImageComboItem
    //----------------------------------------------------------
    public class ImageComboItem
    {
        /// <summary>
        /// Transparent here means "use the list's colour" in OnDrawItem.
        /// </summary>
        Color forecolor = Color.FromKnownColor(KnownColor.Transparent);
        bool mark = false;
        /// <summary>
        /// -1 means no image is drawn for this item.
        /// </summary>
        int imageindex = -1;
        object tag = null;
        string text = null;
        string _itemValue = null;

        public ImageComboItem()
        {
        }

        public ImageComboItem(string Text)
        {
            this.text = Text;
        }

        public ImageComboItem(string Text, int ImageIndex)
        {
            this.text = Text;
            this.imageindex = ImageIndex;
        }

        public ImageComboItem(string Text, int ImageIndex, bool Mark)
        {
            this.text = Text;
            this.imageindex = ImageIndex;
            this.mark = Mark;
        }

        public ImageComboItem(string Text, int ImageIndex, bool Mark, Color ForeColor)
        {
            this.text = Text;
            this.imageindex = ImageIndex;
            this.mark = Mark;
            this.forecolor = ForeColor;
        }

        public ImageComboItem(string Text, int ImageIndex, bool Mark, Color ForeColor, object Tag)
        {
            this.text = Text;
            this.imageindex = ImageIndex;
            this.mark = Mark;
            this.forecolor = ForeColor;
            this.tag = Tag;
        }

        public string ItemValue
        {
            get { return _itemValue; }
            set { _itemValue = value; }
        }

        public Color ForeColor
        {
            get { return forecolor; }
            set { forecolor = value; }
        }

        public int ImageIndex
        {
            get { return imageindex; }
            set { imageindex = value; }
        }

        public bool Mark
        {
            get { return mark; }
            set { mark = value; }
        }

        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// The ComboBox converts items to strings with this, for example for its Text.
        /// </summary>
        public override string ToString()
        {
            return text;
        }

    }



}

/*
 * A combo box that binds a list of image items as its data source and paints each item's image,
 * horizontally centred, in place of text. The constructor hands the list to the base for binding,
 * sizes every row to the first image's height and switches to owner drawing. Disposal releases
 * each item's image and empties the list before the base detaches the data source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace TORLATIX.App.WinCan.VX
{
    public class ImageComboBox : SourceComboBox
    {
        private List<ImageSelectionListItem> mImageList;

        #region Dispose-Abbildung

        bool IsDisposed_ImageComboBox;

        public ImageComboBox(List<ImageSelectionListItem> imageList, string displayMember = null, string valueMember = null) : base(imageList, displayMember, valueMember)
        {            
            mImageList = new List<ImageSelectionListItem>();
            mImageList = imageList;            
            // Needs at least one item: an empty or null list throws here, after the base has
            // already bound it.
            ItemHeight = imageList[0].Image.Height;            
            DrawMode = DrawMode.OwnerDrawFixed;
        }
		
        protected override void Dispose(bool disposing)
        {            
            // The flag stops a second Dispose call from disposing the items' images again.
            if (IsDisposed_ImageComboBox) return;
            IsDisposed_ImageComboBox = true;
            if (disposing)
            {
                foreach (ImageSelectionListItem item in mImageList)
                {
                    item.Dispose();
                }
                mImageList.Clear();
            }
            base.Dispose(disposing);			
        }

        #endregion

        public List<ImageSelectionListItem> ImageList
        {
            get 
            { 
                return mImageList; 
            }
            set 
            { 
                mImageList = value; 
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            e.DrawBackground();
            e.DrawFocusRectangle();

            if (e.Index >= 0 && e.Index < mImageList.Count)
            {
                Image image = ((ImageSelectionListItem)Items[e.Index]).Image;
                // Integer division centres the image, for example with left 0, width 100 and image
                // width 40: 0 + 50 - 20 = 30.
                float x = e.Bounds.Left + e.Bounds.Width / 2 - image.Width / 2;
                e.Graphics.DrawImage(image, x, e.Bounds.Top);
            }
        }
    }

    public class ImageSelectionListItem
    {
        public ImageSelectionListItem(object value, Image image)
        {            
            Value = value;
            Image = image;
        }

        public void Dispose()
        {
            Value = null;
            if (Image != null) Image.Dispose();
            Image = null;
        }

        public object Value { get; set; }
        public Image Image { get; set; }

        public override string ToString()
        {
            // Gives the text the combo box shows when no display member is set; a null Value
            // throws.
            return Value.ToString();
        }
    }
}

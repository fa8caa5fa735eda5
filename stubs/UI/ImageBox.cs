// Stand-in for Emgu CV's ImageBox, which no package registry here serves: a PictureBox that shows an IImage.
using System.Drawing;
using System.Windows.Forms;

namespace Emgu.CV.UI
{
    public class ImageBox : PictureBox
    {
        public enum FunctionalModeOption
        {
            Minimum
        }

        IImage _image;

        public FunctionalModeOption FunctionalMode { get; set; }

        public new IImage Image
        {
            get { return _image; }
            set
            {
                _image = value;
                Image shown = base.Image;
                base.Image = (value == null) ? null : value.Bitmap;
                if (shown != null) shown.Dispose();
            }
        }
    }
}

using System.Drawing;
using System.Resources;

namespace ZallaTra.Properties
{
    /// <summary>
    /// The images of Resources.resx
    /// </summary>
    internal class Resources
    {
        private static readonly ResourceManager resourceManager = new ResourceManager("ZallaTra.Properties.Resources", typeof(Resources).Assembly);

        internal static Bitmap tabBtnColor_Image
        {
            get { return (Bitmap)resourceManager.GetObject("tabBtnColor_Image"); }
        }

        internal static Bitmap tabBtnWidth_Image
        {
            get { return (Bitmap)resourceManager.GetObject("tabBtnWidth_Image"); }
        }

        internal static Bitmap tabBtnHand_Image
        {
            get { return (Bitmap)resourceManager.GetObject("tabBtnHand_Image"); }
        }

        internal static Bitmap tabBtnPencil_Image
        {
            get { return (Bitmap)resourceManager.GetObject("tabBtnPencil_Image"); }
        }

        internal static Bitmap tabBtnRect_Image
        {
            get { return (Bitmap)resourceManager.GetObject("tabBtnRect_Image"); }
        }

        internal static Bitmap tabBtnArrow_Image
        {
            get { return (Bitmap)resourceManager.GetObject("tabBtnArrow_Image"); }
        }

        internal static Bitmap tabBtnText_Image
        {
            get { return (Bitmap)resourceManager.GetObject("tabBtnText_Image"); }
        }

        internal static Bitmap tabBtnCrop_Image
        {
            get { return (Bitmap)resourceManager.GetObject("tabBtnCrop_Image"); }
        }

        internal static Bitmap editor_logo
        {
            get { return (Bitmap)resourceManager.GetObject("editor_logo"); }
        }

        internal static Bitmap Space
        {
            get { return (Bitmap)resourceManager.GetObject("Space"); }
        }
    }
}

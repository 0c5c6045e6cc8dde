/*
 * Provides helpers for the ribbon. RibbonItem is a plain data holder behind IRibbonItem, with a
 * click callback in OnClickEvent. ConvertPicture derives from AxHost only to reach its protected
 * static helpers, which convert between System.Drawing images and OLE IPictureDisp pictures.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Valdavia.Common.Service;
using WindForms = System.Windows.Forms;

namespace Valdavia.VstoAddin.Vsto
{
    public class RibbonItem : IRibbonItem
    {
        /// <summary>
        /// Visible starts as true, while Checked and Enabled keep the default false until set.
        /// </summary>
        public RibbonItem()
        {
            this.Visible = true;
        }

        public string Id { get; set; }

        public bool Checked { get; set; }

        public bool Enabled { get; set; }

        public bool Visible { get; set; }

        public string Label { get; set; }

        public string Desc { get; set; }

        public Bitmap Image { get; set; }

        public Action<IRibbonItem> OnClickEvent { get; set; }
    }


    public class ConvertPicture : AxHost
    {
        /// <summary>
        /// The constructor is private, so the class cannot be instantiated. Only its static
        /// conversion methods are used.
        /// </summary>
        private ConvertPicture()
            : base("")
        {

        }

        public static stdole.IPictureDisp ImageToPictureDisp(System.Drawing.Image image)
        {
            return (stdole.IPictureDisp)GetIPictureDispFromPicture(image);
        }

        public static System.Drawing.Image PictureDispToImage(stdole.IPictureDisp pictureDisp)
        {
            return GetPictureFromIPicture(pictureDisp);
        }
    }



}

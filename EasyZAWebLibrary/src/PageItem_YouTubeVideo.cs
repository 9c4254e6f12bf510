/*
 * Places a YouTube player on a page. In the designer the item is a PictureBox that is dragged and
 * sized like other items. GenerateHTMLDiv turns its position and size into an absolutely placed
 * div holding an iframe whose src is the stored URL. The property panel comes from PageItem with
 * text editing turned off.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace EasyZAWeb.Library
{
    [Serializable]
    public class YouTubeVideo : PageItem
    {
        /// <summary>
        /// Creates no PictureBox and attaches no mouse handlers, unlike the (Form, Panel)
        /// constructor; the parameterless CloneItem calls this one.
        /// </summary>
        public YouTubeVideo()
        { }
        protected override void SetLinkColour(string namedColour)
        {
        }
        /// <summary>
        /// Reads the position and size from the designer control, so that control must exist. With
        /// the control at (20, 30) and a size of 560 by 315, the div gets left:20px; top:30px;
        /// width:560px; height:315px, and the iframe gets the same width and height.
        /// </summary>
        public override string GenerateHTMLDiv()
        {
            string strDiv;

            // Null settings are replaced on the item itself, so the defaults remain after this
            // call returns.
            if (YouTubeInformation == null)
                YouTubeInformation = new YouTubeInformation();

            if (YouTubeInformation.YouTubeURL == null)
            {
                YouTubeInformation.YouTubeURL = "";
            }
            if (TextInformation == null)
            {
                TextInformation = new TextInformation();
                TextInformation.Colour = System.Drawing.Color.Black.Name;
                TextInformation.Font = "";
                TextInformation.Size = 12;
            }

            strDiv = "<div name=\"Image\" style=\" position:absolute; left:" + designerControl.Location.X.ToString() + "px; top:" + designerControl.Location.Y.ToString() +
                "px; width:" + designerControl.Width.ToString() + "px; height:" + designerControl.Height.ToString() + "px; overflow:hidden;\">";
            
            strDiv += 
                "<iframe title=\"YouTube video player\" width=\"" + designerControl.Width.ToString() +
                "\" height=\"" + designerControl.Height.ToString() + "\" src=\"" + YouTubeInformation.YouTubeURL + "\" frameborder=\"0\" allowfullscreen></iframe>";

            strDiv += " </div>";




            return strDiv;
        }

        public override bool ReadFromHTMLDiv(String divHTML)
        {
            return false;
        }

        private void aBorderCheckBox_Click(object sender, EventArgs e)
        {
            UseBorder = ((CheckBox)sender).Checked;
            if (UseBorder == false)
            {
                ((PictureBox)designerControl).BorderStyle = BorderStyle.None;
            }
            else
            {
                ((PictureBox)designerControl).BorderStyle = BorderStyle.FixedSingle;
            }
        }

        /// <summary>
        /// Uses a PictureBox as the designer control and connects its mouse events to the PageItem
        /// handlers. MouseClick runs two handlers in the order they are added: OnClick_Designer
        /// selects the item, and then OnMouseClick_Designer rebuilds the property panel.
        /// </summary>
        public YouTubeVideo(Form ParentForm, Panel ParentPropertyPanel)
            : base(ParentForm, ParentPropertyPanel)
        {
            PictureBox aBox = new System.Windows.Forms.PictureBox();
            aBox.ForeColor = Color.Transparent;
            designerControl = aBox;
            designerControl.MouseClick += new MouseEventHandler(OnClick_Designer);
            designerControl.MouseDown += new MouseEventHandler(OnMouseDown_Designer);
            designerControl.MouseMove += new MouseEventHandler(OnMouseMove_Designer);
            designerControl.MouseLeave += new EventHandler(OnMouseOff_Designer);
            designerControl.MouseHover += new EventHandler(OnMouseOver_Designer);
            designerControl.MouseUp += new MouseEventHandler(OnMouseUp_Designer);
            designerControl.MouseClick += new MouseEventHandler(OnMouseClick_Designer);
        }

        /// <summary>
        /// Works like the base handler but passes false for TextEnabled, so the panel's text box is
        /// disabled for videos.
        /// </summary>
        public override void OnMouseClick_Designer(object o1, MouseEventArgs e)
        {
            ParentPropertyPanel.Controls.Clear();
            ParentPropertyPanel.Controls.Add(GenerateDesignerPropertyPanel(false, true));
            UpdateControlInformation();
            this.wasMovedBeforeClick = false;
        }

        public override System.Windows.Forms.Panel GenerateDesignerPropertyPanel(bool TextEnabled, bool allowImageSizing)
        {
            return base.GenerateDesignerPropertyPanel(TextEnabled, allowImageSizing);
        }
    }
}

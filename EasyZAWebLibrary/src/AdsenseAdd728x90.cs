/*
 * Places a fixed 728 by 90 pixel banner ad on a designed page. A PictureBox stands in for it in
 * the designer, and the base class's mouse handlers move and select that box. GenerateHTMLDiv
 * reads only the box's location and writes an absolutely positioned div around the ad's script
 * tags. A click on the box fills the shared property panel with this item's settings.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace EasyZAWeb.Library
{
    [Serializable]
	public class AdsenseAdd728x90 : PageItem
	{
        public AdsenseAdd728x90()
        {
        }
		/// <summary>
		/// Left empty, because the banner has no link colour to set.
		/// </summary>
		protected override void SetLinkColour(String namedColour)
		{
		}

        public override String GenerateHTMLDiv()
        {

            if(this.YouTubeInformation == null)
                this.YouTubeInformation = new YouTubeInformation();
           
            // The div takes left and top from the designer box but always uses 728px by 90px,
            // whatever size the box has. A box at (0, 10) yields left:0px; top:10px; width:728px;
            // height:90px;.
            String aDivString = "<div name=\"Image\" " + "style=\" " + "position:absolute; " +  "left:" + designerControl.Location.X + "px; " + "top:" + designerControl.Location.Y + "px; " + "width:728px; " + "height:90px; " + "overflow:hidden;\">";

            // The inline script sets the ad variables before the external script loads, and the
            // external script draws the ad into the enclosing div, which clips overflow.
            aDivString += @"
<script type=""text/javascript""><!--
google_ad_client = ""ca-pub-XXXXXXXXXXXXXXXX"";
/* 728x90 Add */
google_ad_slot = ""XXXXXXXXXX"";
google_ad_width = 728;
google_ad_height = 90;
//-->
</script>
<script type=""text/javascript""
src=""http://pagead2.googlesyndication.com/pagead/show_ads.js"">
</script>
";

            aDivString += @" </div>";

            return aDivString;
        }

        public override Boolean ReadFromHTMLDiv(String divHTML)
        {
            return false;
        }
        /// <summary>
        /// Creates the PictureBox preview as designerControl and attaches the base class's drag,
        /// hover and selection handlers.
        /// </summary>
        public AdsenseAdd728x90(Form ParentForm, Panel ParentPropertyPanel)
            : base(ParentForm, ParentPropertyPanel)
        {
			PictureBox aPictureBox = new PictureBox();
			aPictureBox.ForeColor = Color.Transparent;
            designerControl = aPictureBox;

            // Both this handler and OnMouseClick_Designer below listen to MouseClick, and they run
            // in the order they were added.
            designerControl.MouseClick += new MouseEventHandler(OnClick_Designer);
            designerControl.MouseDown += new MouseEventHandler(OnMouseDown_Designer);
            designerControl.MouseMove += new MouseEventHandler(OnMouseMove_Designer);
            designerControl.MouseLeave += new EventHandler(OnMouseOff_Designer);
            designerControl.MouseHover += new EventHandler(OnMouseOver_Designer);
            designerControl.MouseUp += new MouseEventHandler(OnMouseUp_Designer);
            designerControl.MouseClick += new MouseEventHandler(OnMouseClick_Designer);
        }
        /// <summary>
        /// Clears the property panel and fills it with a panel that has text editing off and image
        /// sizing on, then calls UpdateControlInformation and resets wasMovedBeforeClick.
        /// </summary>
        public override void OnMouseClick_Designer(object o1, MouseEventArgs e)
        {
            ParentPropertyPanel.Controls.Clear();
            ParentPropertyPanel.Controls.Add(GenerateDesignerPropertyPanel(false, true));

            
            
            UpdateControlInformation();
            wasMovedBeforeClick = false;
        }

        /// <summary>
        /// Returns the base panel unchanged, so no extra controls are offered for the banner.
        /// </summary>
        public override Panel GenerateDesignerPropertyPanel(Boolean TextEnabled, Boolean allowImageSizing)
        {
            return base.GenerateDesignerPropertyPanel(TextEnabled, allowImageSizing);
        }
        private void aBorderCheckBox_Click(Object sender, EventArgs e)
        {
            this.UseBorder = ((CheckBox)sender).Checked;

            if(!UseBorder)
            {
                ((PictureBox)designerControl).BorderStyle = BorderStyle.None;
            }
            else
            {
                ((PictureBox)designerControl).BorderStyle = BorderStyle.FixedSingle;
            }

        }
    }
}

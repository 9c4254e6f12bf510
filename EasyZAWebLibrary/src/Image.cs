/*
 * Represents a picture placed on a page, previewed in the designer by a PictureBox.
 * GenerateHTMLDiv writes an absolutely positioned div placed and sized like that box. The div
 * shows the chosen file from the images folder either as a CSS background (tiled or unrepeated)
 * or, for Stretch, as an img scaled to the box. The property panel adds a Show Border checkbox
 * whose handler keeps UseBorder and the preview's border in step.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace EasyZAWeb.Library
{
    [Serializable]
	public class Image : PageItem
	{
        public Image()
        {
        }
		protected override void SetLinkColour(String namedColour)
		{
		}

        public override String GenerateHTMLDiv()
        {
            // Missing image information is created on demand, and a null file name becomes empty,
            // so an item with no image chosen still produces a div.
            if(BackgroundImageInformation == null)
                BackgroundImageInformation = new ImageInformation();

            // Tile keeps this default. Normal switches it to no-repeat. Stretch also keeps repeat,
            // but for Stretch no background image is written, so the value has no visible effect.
            String repeatStyle = "background-repeat:repeat";

            if (BackgroundImageInformation.ImageFileName == null)
            {
                BackgroundImageInformation.ImageFileName = "";
            }

            if(this.TextInformation == null)
            {
                this.TextInformation = new TextInformation();
                this.TextInformation.Colour = Color.Black.Name;
                this.TextInformation.Font = "";
                this.TextInformation.Size = 12f;
            }
            
            if (BackgroundImageInformation.Style == ImageStyle.Normal)
                repeatStyle = "background-repeat:no-repeat";
            // Single quotes in the file name become %27 so they cannot close the quoted url('').
            // For example, a 300 by 200 box at (10, 20) showing logo.png as Tile gives left:10px;
            // top:20px; width:300px; height:200px; overflow:hidden; background-image:
            // url('images/logo.png');background-repeat:repeat;.
            String aDivString = "<div name=\"Image\" " + "style=\" " + "position:absolute; " +  "left:" + designerControl.Location.X + "px; " + "top:" + designerControl.Location.Y + "px; " + "width:" + designerControl.Width + "px; " + "height:" + designerControl.Height + "px; " + "overflow:hidden" + (BackgroundImageInformation.Style != ImageStyle.Stretch ? "; background-image: url('images/" + BackgroundImageInformation.ImageFileName.Replace("'", "%27") + "')" : "") + ";" + repeatStyle + ";\">";


            // Stretch draws the picture as an img element given the box's width and height, so it
            // fills the div instead of tiling.
            if(BackgroundImageInformation.Style == ImageStyle.Stretch)
            {
                aDivString += "<img src='images/" + BackgroundImageInformation.ImageFileName.Replace("'", "%27") + "'width=" + designerControl.Width + " px height=" + designerControl.Height + " px>";
            }


            aDivString += @" </div>";

            return aDivString;
        }

        public override Boolean ReadFromHTMLDiv(String divHTML)
        {
            return false;
        }
        /// <summary>
        /// Builds the PictureBox preview as designerControl and hooks the base class's mouse
        /// handlers to it; the two MouseClick handlers run in subscription order.
        /// </summary>
        public Image(Form ParentForm, Panel ParentPropertyPanel)
            : base(ParentForm, ParentPropertyPanel)
        {
			PictureBox aPictureBox = new PictureBox();
			aPictureBox.ForeColor = Color.Transparent;
            designerControl = aPictureBox;

            designerControl.MouseClick += new MouseEventHandler(OnClick_Designer);
            designerControl.MouseDown += new MouseEventHandler(OnMouseDown_Designer);
            designerControl.MouseMove += new MouseEventHandler(OnMouseMove_Designer);
            designerControl.MouseLeave += new EventHandler(OnMouseOff_Designer);
            designerControl.MouseHover += new EventHandler(OnMouseOver_Designer);
            designerControl.MouseUp += new MouseEventHandler(OnMouseUp_Designer);
            designerControl.MouseClick += new MouseEventHandler(OnMouseClick_Designer);
        }
        /// <summary>
        /// Rebuilds the property panel with text editing off and image sizing on, then calls
        /// UpdateControlInformation and resets wasMovedBeforeClick.
        /// </summary>
        public override void OnMouseClick_Designer(object o1, MouseEventArgs e)
        {
            ParentPropertyPanel.Controls.Clear();
            ParentPropertyPanel.Controls.Add(GenerateDesignerPropertyPanel(false, true));

            UpdateControlInformation();
            wasMovedBeforeClick = false;
        }

        /// <summary>
        /// Adds a Show Border checkbox to the base panel, placed at the vertical position held in
        /// currentPropertyY.
        /// </summary>
        public override Panel GenerateDesignerPropertyPanel(Boolean TextEnabled, Boolean allowImageSizing)
        {
            Panel ReturnValue = base.GenerateDesignerPropertyPanel(TextEnabled, allowImageSizing);

            CheckBox aBorderCheckbox = new CheckBox();

            aBorderCheckbox.Text = "Show Border";
            ReturnValue.Controls.Add(aBorderCheckbox);
            aBorderCheckbox.Location = new Point(2, currentPropertyY);
            aBorderCheckbox.Checked = UseBorder;
            aBorderCheckbox.Click += new EventHandler(aBorderCheckBox_Click);

            // Runs the handler once by hand so the preview border matches the stored UseBorder as
            // soon as the panel opens; the null event argument is never read.
            aBorderCheckBox_Click(aBorderCheckbox, null);
            return ReturnValue;
        }
        /// <summary>
        /// Copies the checkbox state into UseBorder and shows it in the designer as a single-line
        /// border or none.
        /// </summary>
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

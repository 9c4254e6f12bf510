/*
 * Represents a block of text on a page, previewed in the designer by a WinForms Label.
 * GenerateHTMLDiv writes a div at the same place and size. The div's style carries the background
 * image, the repeat mode and the font family, size and colour from TextInformation, and the
 * designer text goes inside it. The Underline checkbox in the property panel sets UseBorder, which
 * underlines both the preview font and the written text.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;


namespace EasyZAWeb.Library
{
    [Serializable]
	public class Label : PageItem
	{
        public Label()
        {
        }
        public override String GenerateHTMLDiv()
        {
            // Missing image information is created on demand, and a null file name becomes empty,
            // so the style can always be assembled.
            if(BackgroundImageInformation == null)
                BackgroundImageInformation = new ImageInformation();

            String repeatStyle = "background-repeat:repeat";

            if (BackgroundImageInformation.ImageFileName == null)
            {
                BackgroundImageInformation.ImageFileName = "";
            }

            // Without text settings the div falls back to black 12pt text with no font named.
            if(this.TextInformation == null)
            {
                this.TextInformation = new TextInformation();
                this.TextInformation.Colour = Color.Black.Name;
                this.TextInformation.Font = "";
                this.TextInformation.Size = 12f;
            }
            
            // Only Normal turns repeating off. Tile and Stretch both keep
            // background-repeat:repeat, so a Stretch background is tiled here rather than scaled.
            if (BackgroundImageInformation.Style == ImageStyle.Normal)
                repeatStyle = "background-repeat:no-repeat";
            // Font size is written in pt from TextInformation.Size, so 12 gives font-size:12pt, and
            // 12.5 gives 12.5pt in every culture. UseBorder underlines the text, as in the designer.
            String aDivString = "<div name=\"Label\" " + " style=\" " + "position:absolute; " +  "left:" + designerControl.Location.X + "px; " + "top:" + designerControl.Location.Y + "px; " + "width:" + designerControl.Width + "px; " + "height:" + designerControl.Height + "px; " + "overflow:hidden; background-image: url(images/" + BackgroundImageInformation.ImageFileName + "); " + repeatStyle + "; font-size:" + this.TextInformation.Size.ToString(CultureInfo.InvariantCulture) + "pt; font-family:" + this.TextInformation.Font + "; color:" + this.TextInformation.Colour + ";" + (UseBorder ? " text-decoration:underline;" : "") + "\">";
            
            
            
            // Newlines in the designer text become <br> so line breaks show on the page; for
            // example, A\nB becomes A<br>B. Other characters are inserted as they are.
            aDivString += designerControl.Text.Replace("\n", "<br>");

            aDivString += @" </div>";

            return aDivString;
        }

        public override Boolean ReadFromHTMLDiv(String divHTML)
        {
            return false;
        }
        /// <summary>
        /// The preview label starts with prompt text, which is also what the page shows until the
        /// text is edited.
        /// </summary>
        public Label(Form ParentForm, Panel ParentPropertyPanel)
            : base(ParentForm, ParentPropertyPanel)
        {
			aLabel = new System.Windows.Forms.Label();
            aLabel.Text = "Click To Enter Text";
			designerControl = aLabel;
            designerControl.MouseClick += new MouseEventHandler(OnClick_Designer);
            designerControl.MouseDown += new MouseEventHandler(OnMouseDown_Designer);
            designerControl.MouseMove += new MouseEventHandler(OnMouseMove_Designer);
            designerControl.MouseLeave += new EventHandler(OnMouseOff_Designer);
            designerControl.MouseHover += new EventHandler(OnMouseOver_Designer);
            designerControl.MouseUp += new MouseEventHandler(OnMouseUp_Designer);
            designerControl.MouseClick += new MouseEventHandler(OnMouseClick_Designer);
        }
        /// <summary>
        /// Empty, because plain text has no link colour.
        /// </summary>
        protected override void SetLinkColour(String namedColour)
        {
        }

        /// <summary>
        /// Appends an Underline checkbox to the base panel at the vertical position held in
        /// currentPropertyY.
        /// </summary>
        public override Panel GenerateDesignerPropertyPanel(Boolean TextEnabled, Boolean allowImageSizing)
        {
            Panel ReturnValue = base.GenerateDesignerPropertyPanel(TextEnabled, allowImageSizing);

            CheckBox aBorderCheckbox = new CheckBox();

            aBorderCheckbox.Text = "Underline";
            ReturnValue.Controls.Add(aBorderCheckbox);
            aBorderCheckbox.Location = new Point(2, currentPropertyY);
            aBorderCheckbox.Click += new EventHandler(aBorderCheckBox_Click);

            aBorderCheckbox.Checked = UseBorder;
            // Calls the handler directly so the preview font matches UseBorder as soon as the
            // panel is built.
            aBorderCheckBox_Click(aBorderCheckbox, null);


            return ReturnValue;
        }
        /// <summary>
        /// Builds a new Font from the current family and size each time, because a Font's style
        /// cannot be changed in place. Any bold or italic on the preview is replaced by Regular or
        /// Underline.
        /// </summary>
        private void aBorderCheckBox_Click(Object sender, EventArgs e)
        {
            this.UseBorder = ((CheckBox)sender).Checked;

            if(!UseBorder)
            {
                designerControl.Font = new Font(designerControl.Font.FontFamily.Name, designerControl.Font.Size, FontStyle.Regular);
            }
            else
            {
                designerControl.Font = new Font(designerControl.Font.FontFamily.Name, designerControl.Font.Size, FontStyle.Underline);
            }

        }
		private System.Windows.Forms.Label aLabel;
	}
}

/*
 * Represents a text hyperlink on a page, previewed in the designer by a LinkLabel. GenerateHTMLDiv
 * writes a div styled like a Label's, at the preview's place and size, holding one anchor whose
 * target comes from ClickActionInformation. The Underline checkbox sets UseBorder, which drives
 * both the preview's LinkBehavior and the anchor's text-decoration. SetLinkColour recolours the
 * preview link by colour name.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;


namespace EasyZAWeb.Library
{
    [Serializable]
	public class Link : PageItem
	{
        public override String GenerateHTMLDiv()
        {
            // Missing image information is created on demand, and a null file name becomes empty,
            // so the background part of the style can always be written.
            if(BackgroundImageInformation == null)
                BackgroundImageInformation = new ImageInformation();

            String repeatStyle = "background-repeat:repeat";

            if (BackgroundImageInformation.ImageFileName == null)
            {
                BackgroundImageInformation.ImageFileName = "";
            }

            // Without text settings the link defaults to blue 12pt text; it is the only item in
            // these files whose default colour is not black.
            if(this.TextInformation == null)
            {
                this.TextInformation = new TextInformation();
                this.TextInformation.Colour = Color.Blue.Name;
                this.TextInformation.Font = "";
                this.TextInformation.Size = 12f;
            }
            
            // With no click action the href stays empty, which a browser resolves to the current
            // page.
            String href = "";
            if(ClickActionInformation != null)
            {
                href = ClickActionInformation.HREF;
            } 
            // As for Label, only Normal stops the background from repeating.
            if (BackgroundImageInformation.Style == ImageStyle.Normal)
                repeatStyle = "background-repeat:no-repeat";
            // Example: with default text settings, a 120 by 20 preview at (5, 8) gives left:5px;
            // top:8px; width:120px; height:20px; and, later in the style, font-size:12pt;
            // font-family:; color:Blue;.
            String aDivString = "<div name=\"Label\"" + " style=\" " + "position:absolute; " +  "left:" + designerControl.Location.X + "px; " + "top:" + designerControl.Location.Y + "px; " + "width:" + designerControl.Width + "px; " + "height:" + designerControl.Height + "px; " + "overflow:hidden; background-image: url(images/" + BackgroundImageInformation.ImageFileName + "); " + repeatStyle + "; font-size:" + this.TextInformation.Size.ToString(CultureInfo.InvariantCulture) + "pt; font-family:" + this.TextInformation.Font + "; color:" + this.TextInformation.Colour + ";\">";
            // The designer text is inserted as it is, and newlines are not turned into br here.
            // The link takes the div's colour and is underlined only with UseBorder, as in the
            // designer; a browser's own link style would make it blue and underlined.
            aDivString += "<a href=\"" + href+ "\" style=\"color:inherit; text-decoration:" + (UseBorder ? "underline" : "none") + "\">" + designerControl.Text + "</a>";

            aDivString += @" </div>";

            return aDivString;
        }
        public override Boolean ReadFromHTMLDiv(String divHTML)
        {
            return false;
        }
        public Link()
        {
        }
        /// <summary>
        /// Starts the preview with prompt text. ForeColor is made transparent, while the link text
        /// itself is drawn in LinkColor, which SetLinkColour sets.
        /// </summary>
        public Link(Form ParentForm, Panel ParentPropertyPanel)
            : base(ParentForm, ParentPropertyPanel)
        {
			aLinkLabel = new System.Windows.Forms.LinkLabel();
            aLinkLabel.Text = "Click To Enter Text";
            aLinkLabel.ForeColor = Color.Transparent;
			designerControl = aLinkLabel;
            designerControl.MouseClick += new MouseEventHandler(OnClick_Designer);
            designerControl.MouseDown += new MouseEventHandler(OnMouseDown_Designer);
            designerControl.MouseMove += new MouseEventHandler(OnMouseMove_Designer);
            designerControl.MouseLeave += new EventHandler(OnMouseOff_Designer);
            designerControl.MouseHover += new EventHandler(OnMouseOver_Designer);
            designerControl.MouseUp += new MouseEventHandler(OnMouseUp_Designer);
            designerControl.MouseClick += new MouseEventHandler(OnMouseClick_Designer);
        }
        /// <summary>
        /// Color.FromName takes a known colour name such as Red; a name it does not know yields a
        /// fully transparent colour, so the preview text would not show.
        /// </summary>
        protected override void SetLinkColour(String namedColour)
        {
            aLinkLabel.LinkColor = Color.FromName(namedColour);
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
            // Calls the handler directly so the preview's underline matches UseBorder when the
            // panel opens.
            aBorderCheckBox_Click(aBorderCheckbox, null);


            return ReturnValue;
        }
        /// <summary>
        /// NeverUnderline and AlwaysUnderline fix the preview's underline whether or not the mouse
        /// hovers, matching the text-decoration written for the anchor.
        /// </summary>
        private void aBorderCheckBox_Click(Object sender, EventArgs e)
        {
            this.UseBorder = ((CheckBox)sender).Checked;

            if(!UseBorder)
            {
                ((LinkLabel)designerControl).LinkBehavior = LinkBehavior.NeverUnderline;
            }
            else
            {
                ((LinkLabel)designerControl).LinkBehavior = LinkBehavior.AlwaysUnderline;
            }

        }
		private System.Windows.Forms.LinkLabel aLinkLabel;
	}
}

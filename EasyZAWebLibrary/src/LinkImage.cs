/*
 * Represents a clickable picture on a page, previewed in the designer by a PictureBox.
 * GenerateHTMLDiv writes a div placed and sized like the box, then an anchor to the click action's
 * target that wraps an img of the chosen file from the images folder. Stretch sizes the img to the
 * box and leaves out the background image. Other styles put the file both in the div background
 * and in an img at its natural size. The Show Border checkbox sets UseBorder, which gives the
 * preview a single-line border and the img a border of 1.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace EasyZAWeb.Library
{
    [Serializable]
	public class LinkImage : PageItem
	{
        public LinkImage()
        {
        }
		protected override void SetLinkColour(String namedColour)
		{
		}

        public override String GenerateHTMLDiv()
        {
            // Missing image information is created on demand, and a null file name becomes empty,
            // so the URLs below can always be built.
            if(BackgroundImageInformation == null)
                BackgroundImageInformation = new ImageInformation();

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
            
            // Only Normal stops the background from repeating; the background is written only when
            // the style is not Stretch.
            if (BackgroundImageInformation.Style == ImageStyle.Normal)
                repeatStyle = "background-repeat:no-repeat";

            // Single quotes in the file name are replaced by %27 wherever the name appears, so
            // they cannot close the quoted URLs.
            String aDivString = "<div name=\"LinkImage\" " + "style=\" " + "position:absolute; " +  "left:" + designerControl.Location.X + "px; " + "top:" + designerControl.Location.Y + "px; " + "width:" + designerControl.Width + "px; " + "height:" + designerControl.Height + "px; " + "overflow:hidden;border: 6px" + (BackgroundImageInformation.Style != ImageStyle.Stretch ? "; background-image: url('images/" + BackgroundImageInformation.ImageFileName.Replace("'", "%27") + "')" : "") + ";" + repeatStyle + ";\">";

            if(BackgroundImageInformation != null)
            {
                String clickActionInformation ="";
                // With no click action the href stays empty, so the picture links to the current
                // page.
                if(ClickActionInformation != null)
                {
                    clickActionInformation = ClickActionInformation.HREF;
                } 
                // UseBorder sets the img border attribute: checked gives border="1", and unchecked
                // gives border="0", so no frame appears around the linked picture.
                String borderText = "0";
                if(UseBorder)
                    borderText = "1";
              // Stretch gives the img the box's width and height so it fills the div.
              if(BackgroundImageInformation != null && BackgroundImageInformation.Style == ImageStyle.Stretch)
              {
                  aDivString += "<a href=\"" + clickActionInformation + "\"><img border=\"" + borderText + "\" width=" + designerControl.Width + "px height=" + designerControl.Height + "px src=' images/" + BackgroundImageInformation.ImageFileName.Replace("'", "%27") + "'></a>";
              }
              else
              {
                  // Otherwise the img keeps its natural size, and the div's overflow:hidden crops
                  // anything beyond the box.
                  aDivString += "<a href=\"" + clickActionInformation + "\"><img border=\"" + borderText + "\" src= 'images/" + BackgroundImageInformation.ImageFileName.Replace("'", "%27") + "'></a>";
              }
            }

            aDivString += @" </div>";

            return aDivString;
        }

        public override Boolean ReadFromHTMLDiv(String divHTML)
        {
            return false;
        }
        /// <summary>
        /// Builds the PictureBox preview as designerControl and hooks the base class's drag, hover
        /// and selection handlers; the two MouseClick handlers run in subscription order.
        /// </summary>
        public LinkImage(Form ParentForm, Panel ParentPropertyPanel)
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
        /// Adds a Show Border checkbox to the base panel at the vertical position held in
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

            // Runs the handler once so the preview border reflects UseBorder as soon as the panel
            // is shown.
            aBorderCheckBox_Click(aBorderCheckbox, null);
            return ReturnValue;
        }
        /// <summary>
        /// Stores the checkbox state in UseBorder and mirrors it as a FixedSingle border or none on
        /// the preview.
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

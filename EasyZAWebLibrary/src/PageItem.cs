/*
 * Gives page items their designer behaviour: a WinForms control that the user drags and resizes
 * with the mouse, a property panel built on demand, and copying between items. Each mouse handler
 * changes the control and then calls UpdateControlInformation, which saves the control's location,
 * size and text into ControlInformation. InitializeDesignerControl and CloneItem later rebuild a
 * control from those saved values. The press point saved by OnMouseDown_Designer, the edge flags
 * set by OnMouseMove_Designer while the button is up, and IsDesignerMouseDown together decide
 * whether a later move drags or resizes. Buttons on the property panel open dialogs that replace
 * TextInformation, ClickActionInformation, BackgroundImageInformation or YouTubeInformation.
 */
using System;
using System.Drawing.Design;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;

namespace EasyZAWeb.Library
{
    /// <summary>
    /// XmlSerializer writes and reads the derived types named in these XmlInclude attributes where
    /// a PageItem is declared, and records which type each element is.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(Image)),
    XmlInclude(typeof(AdsenseAdd728x90)),
    XmlInclude(typeof(AdsenseAdd200x200)),
    XmlInclude(typeof(Label)),
    XmlInclude(typeof(YouTubeVideo)),
    XmlInclude(typeof(Link)),
    XmlInclude(typeof(LinkImage))]
    public abstract class PageItem : PageItemAbstract
    {
        /// <summary>
        /// Sets the control's position, size and text from the saved ControlInformation, so that
        /// information must be filled first. A plain Control is created only when none exists, so a
        /// control a subtype made earlier, such as a PictureBox, is kept. When TextInformation is
        /// present, UseBorder selects an underlined font, and the colour is looked up by its name.
        /// </summary>
        public override void InitializeDesignerControl()
        {
            if(designerControl == null)
                designerControl = new System.Windows.Forms.Control();
            designerControl.Location = new Point(ControlInformation.ControlX, ControlInformation.ControlY);
            designerControl.Size = new Size(ControlInformation.ControlWidth, ControlInformation.ControlHeight);
            designerControl.Text = ControlInformation.ControlText;
            if(TextInformation != null)
            {
                if (UseBorder)
                    designerControl.Font = new Font(this.TextInformation.Font, this.TextInformation.Size, FontStyle.Underline);
                else
                    designerControl.Font = new Font(this.TextInformation.Font, this.TextInformation.Size);
                designerControl.ForeColor = System.Drawing.Color.FromName(this.TextInformation.Colour);
            }
        }

        /// <summary>
        /// Assigns no form or panel. The parameterless CloneItem makes items through the subtypes'
        /// parameterless constructors.
        /// </summary>
        public PageItem()
        {
            
        }

        /// <summary>
        /// Stores the form whose cursor the resize code changes and the panel the property editor
        /// is placed into. The designer handlers below use both without a null check.
        /// </summary>
        public PageItem(Form ParentForm, Panel ParentPropertyPanel)
        {
            this.ParentForm = ParentForm;
            this.ParentPropertyPanel = ParentPropertyPanel;
        }

        /// <summary>
        /// Makes a new item of the same runtime type, tied to the given form and panel, and then
        /// copies this item's state to it one member at a time. ImageFileData is an array
        /// reference, so the clone and the source hold the same bytes.
        /// </summary>
        public PageItem CloneItem(Form ParentForm, Panel ParentPropertyPanel)
        {
            PageItem aPageItem = null;
            // The match is on the exact runtime type. A type not listed here, such as Menu or
            // Heading, is made below through its (Form, Panel) constructor.
            if (this.GetType() == typeof(Image))
            {
                aPageItem = new Image(ParentForm, ParentPropertyPanel);
            }
            if (this.GetType() == typeof(LinkImage))
            {
                aPageItem = new LinkImage(ParentForm, ParentPropertyPanel);
            }
            if (this.GetType() == typeof(Link))
            {
                aPageItem = new Link(ParentForm, ParentPropertyPanel);
            }
            if (this.GetType() == typeof(EasyZAWeb.Library.Label))
            {
                aPageItem = new EasyZAWeb.Library.Label(ParentForm, ParentPropertyPanel);
            }
            if (this.GetType() == typeof(AdsenseAdd200x200))
            {
                aPageItem = new AdsenseAdd200x200(ParentForm, ParentPropertyPanel);
            }
            if (this.GetType() == typeof(AdsenseAdd728x90))
            {
                aPageItem = new AdsenseAdd728x90(ParentForm, ParentPropertyPanel);
            }

            if (this.GetType() == typeof(YouTubeVideo))
            {
                aPageItem = new YouTubeVideo(ParentForm, ParentPropertyPanel);
            }
            // Such a type makes no control of its own, so it gets the plain one that
            // InitializeDesignerControl gives it.
            if (aPageItem == null)
            {
                // Activator looks for a public constructor taking a Form and a Panel. A type
                // without one makes this call throw MissingMethodException.
                aPageItem = (PageItem)Activator.CreateInstance(this.GetType(), ParentForm, ParentPropertyPanel);
                aPageItem.designerControl = new System.Windows.Forms.Control();
            }
                            
            // Copying starts only once the clone has a control, because the last five assignments
            // write into aPageItem.designerControl.
            aPageItem.BackColor = this.BackColor;
            aPageItem.BackgroundImageInformation = this.BackgroundImageInformation;
            aPageItem.ClickActionInformation = this.ClickActionInformation;
            aPageItem.ControlInformation = this.ControlInformation;            
            aPageItem.currentPropertyY = this.currentPropertyY;
            aPageItem.DesignerMouseXOffset = this.DesignerMouseXOffset;
            aPageItem.DesignerMouseYOffset = this.DesignerMouseYOffset;
            aPageItem.FrontColor = this.FrontColor;
            aPageItem.Height = this.Height;
            aPageItem.ImageFileData = this.ImageFileData;
            // The drag state is copied as well, so a clone made while the mouse is held down
            // starts with the button counted as down.
            aPageItem.IsDesignerMouseDown = this.IsDesignerMouseDown;
            aPageItem.IsDesignerSizeMode = this.IsDesignerSizeMode;
            aPageItem.isHeightSize = this.isHeightSize;
            aPageItem.isWidthSize = this.isWidthSize;
            aPageItem.ItemType = this.ItemType;
            aPageItem.LocationX = this.LocationX;
            aPageItem.LocationY = this.LocationY;
            aPageItem.Ordinal = this.Ordinal;
            aPageItem.originalHeight = this.originalHeight;
            aPageItem.originalWidth = this.originalWidth;
            aPageItem.ParentItem = this.ParentItem;
            // The clone keeps the panel it was given, not the source item's.
            aPageItem.ParentPropertyPanel = ParentPropertyPanel;            
            aPageItem.TextInformation = this.TextInformation;
            aPageItem.UseBorder = this.UseBorder;
            aPageItem.wasMovedBeforeClick = this.wasMovedBeforeClick;                        
            aPageItem.Width = this.Width;
            aPageItem.YouTubeInformation = this.YouTubeInformation;
            // The clone shows the same Image object as the source control and does not reload the
            // file. Its position, size and text come from the copied ControlInformation, which
            // matches the source control as of its last UpdateControlInformation.
            aPageItem.designerControl.BackgroundImage = this.designerControl.BackgroundImage;
            aPageItem.designerControl.BackgroundImageLayout = this.designerControl.BackgroundImageLayout;
            aPageItem.designerControl.Location = new Point(aPageItem.ControlInformation.ControlX, aPageItem.ControlInformation.ControlY);
            aPageItem.designerControl.Size = new Size(aPageItem.ControlInformation.ControlWidth, aPageItem.ControlInformation.ControlHeight);
            aPageItem.designerControl.Text = aPageItem.ControlInformation.ControlText;
                            
            return aPageItem;
        }

        /// <summary>
        /// Makes the same copy with no designer target. The clone keeps this item's
        /// ParentPropertyPanel but gets no ParentForm, and none of its designer control's image,
        /// layout, position, size or text is set here. Callers that show the clone need to run
        /// InitializeDesignerControl or set the control themselves.
        /// </summary>
        public PageItem CloneItem()
        {
            PageItem aPageItem = null;
            // As in the other overload, these exact types are matched, and any other type is made
            // below through its (Form, Panel) constructor, with no form or panel.
            if (this.GetType() == typeof(Image))
            {
                aPageItem = new Image();
            }
            if (this.GetType() == typeof(LinkImage))
            {
                aPageItem = new LinkImage();
            }
            if (this.GetType() == typeof(Link))
            {
                aPageItem = new Link();
            }
            if (this.GetType() == typeof(EasyZAWeb.Library.Label))
            {
                aPageItem = new EasyZAWeb.Library.Label();
            }
            if (this.GetType() == typeof(AdsenseAdd200x200))
            {
                aPageItem = new AdsenseAdd200x200();
            }
            if (this.GetType() == typeof(AdsenseAdd728x90))
            {
                aPageItem = new AdsenseAdd728x90();
            }

            if (this.GetType() == typeof(YouTubeVideo))
            {
                aPageItem = new YouTubeVideo();
            }
            if (aPageItem == null)
                aPageItem = (PageItem)Activator.CreateInstance(this.GetType(), new object[] { null, null });
                            
            aPageItem.BackColor = this.BackColor;
            aPageItem.BackgroundImageInformation = this.BackgroundImageInformation;
            aPageItem.ClickActionInformation = this.ClickActionInformation;
            aPageItem.ControlInformation = this.ControlInformation;            
            aPageItem.currentPropertyY = this.currentPropertyY;
            aPageItem.DesignerMouseXOffset = this.DesignerMouseXOffset;
            aPageItem.DesignerMouseYOffset = this.DesignerMouseYOffset;
            aPageItem.FrontColor = this.FrontColor;
            aPageItem.Height = this.Height;
            aPageItem.ImageFileData = this.ImageFileData;
            aPageItem.IsDesignerMouseDown = this.IsDesignerMouseDown;
            aPageItem.IsDesignerSizeMode = this.IsDesignerSizeMode;
            aPageItem.isHeightSize = this.isHeightSize;
            aPageItem.isWidthSize = this.isWidthSize;
            aPageItem.ItemType = this.ItemType;
            aPageItem.LocationX = this.LocationX;
            aPageItem.LocationY = this.LocationY;
            aPageItem.Ordinal = this.Ordinal;
            aPageItem.originalHeight = this.originalHeight;
            aPageItem.originalWidth = this.originalWidth;
            aPageItem.ParentItem = this.ParentItem;
            aPageItem.ParentPropertyPanel = this.ParentPropertyPanel;            
            aPageItem.TextInformation = this.TextInformation;
            aPageItem.UseBorder = this.UseBorder;
            aPageItem.wasMovedBeforeClick = this.wasMovedBeforeClick;                        
            aPageItem.Width = this.Width;
            aPageItem.YouTubeInformation = this.YouTubeInformation;
            return aPageItem;
        }

        /// <summary>
        /// Replaces whatever is in the shared property panel with a new panel for this item, so
        /// only the item clicked last is shown there. Text editing and image sizing are both
        /// enabled; YouTubeVideo overrides this to turn text off.
        /// </summary>
        public override void OnMouseClick_Designer(object o1, MouseEventArgs e)
        {
            ParentPropertyPanel.Controls.Clear();
            ParentPropertyPanel.Controls.Add(GenerateDesignerPropertyPanel(true, true));
            UpdateControlInformation();
            this.wasMovedBeforeClick = false;
        }

        /// <summary>
        /// While the button is up, the pointer position only arms or disarms resizing, and the
        /// cursor shows which edge is armed. While the button is down, an armed flag resizes the
        /// control; otherwise the control follows the pointer. UpdateControlInformation runs at the
        /// end of every call.
        /// </summary>
        public override void OnMouseMove_Designer(Object o1, MouseEventArgs e)
        {
            if (!IsDesignerMouseDown)
            {
                // Left edge band: e.X from -5 to 5. Both the left and the right band arm the width
                // resize; the press point then tells which edge moves.
                if (e.X <= 5 && e.X >= -5)
                {
                    originalWidth = designerControl.Width;
                    ParentForm.Cursor = Cursors.SizeWE;
                    isWidthSize = true;
                }
                else if (e.X <= designerControl.Width + 5 && e.X >= designerControl.Width - 5)
                {
                    originalWidth = designerControl.Width;
                    ParentForm.Cursor = Cursors.SizeWE;
                    isWidthSize = true;
                }
                else
                {
                    isWidthSize = false;
                }
                // Height is tested separately from width. Near a corner both flags are set, and
                // SizeNS, the cursor set last, is the one shown.
                if (e.Y <= 5 && e.Y >= -5)
                {
                    originalHeight = designerControl.Height;
                    ParentForm.Cursor = Cursors.SizeNS;
                    isHeightSize = true;
                }
                else if (e.Y <= designerControl.Height + 5 && e.Y >= designerControl.Height - 5)
                {
                    originalHeight = designerControl.Height;
                    ParentForm.Cursor = Cursors.SizeNS;
                    isHeightSize = true;
                }
                else
                {
                    isHeightSize = false;
                }
                // The cursor goes back to default only when no edge is near, because each band
                // above sets its own cursor.
                if(!isWidthSize && !isHeightSize)
                {
                    ParentForm.Cursor = Cursors.Default;
                }
            }

            // Flags armed before the press stay fixed during the drag, because the block above
            // runs only while the button is up.
            if (IsDesignerMouseDown)
            {
                if (isWidthSize || isHeightSize)
                {
                    wasMovedBeforeClick = true;
                    if (isWidthSize)
                    {
                        // A pointer X of 0 or a width of 0 skips the resize for this event. In
                        // every branch, a width that ends at 0 or below is reset to 10.
                        if (e.Location.X != 0 && designerControl.Width != 0)
                        {
                            // With originalWidth 100, a press at X 98 and a current X 120, the new
                            // width is 100 + 120 - 98 = 122.
                            // A press in the left band moves the left edge: the control moves with
                            // the pointer and widens by as much as it moved left.
                            if (DesignerMouseXOffset <= 5)
                            {
                                // Because the control itself moves, the next event's e.X is
                                // measured from the new left edge. The change is therefore applied
                                // to the current width and not to originalWidth. With an offset of
                                // 2 and e.X of -8, the control moves 10 left and widens by 10.
                                // When the control is 10 or fewer pixels wide the two bands
                                // overlap, and a press at X 5 or less is taken as the left edge.
                                designerControl.Location = new Point(designerControl.Location.X + e.Location.X - DesignerMouseXOffset, designerControl.Location.Y);
                                designerControl.Width = designerControl.Width - e.Location.X + DesignerMouseXOffset;
                            }
                            else
                                designerControl.Width = originalWidth + e.Location.X - DesignerMouseXOffset;
                            if (designerControl.Width <= 0)
                            {
                                designerControl.Width = 10;
                            }
                        }
                        else
                        {
                            if (designerControl.Width <= 0)
                            {
                                designerControl.Width = 10;
                            }
                        }
                    }
                    if (isHeightSize)
                    {
                        wasMovedBeforeClick = true;
                        // As with the width, a pointer Y of 0 or a height of 0 skips the resize
                        // for this event, and a height at 0 or below becomes 10.
                        if (e.Location.Y != 0 && designerControl.Height != 0)
                        {
                            // Same rule as the width. With originalHeight 50, a press at Y 48 and
                            // a current Y 60, the new height is 50 + 60 - 48 = 62. A press in the
                            // top band moves the top edge.
                            if (DesignerMouseYOffset <= 5)
                            {
                                // With an offset of 3 and e.Y of -7, the control moves 10 up and
                                // grows 10 taller. The height is again applied to the current
                                // value because the top edge moves.
                                designerControl.Location = new Point(designerControl.Location.X, designerControl.Location.Y + e.Location.Y - DesignerMouseYOffset);
                                designerControl.Height = designerControl.Height - e.Location.Y + DesignerMouseYOffset;
                            }
                            else
                                designerControl.Height = originalHeight + e.Location.Y - DesignerMouseYOffset;
                            if (designerControl.Height <= 0)
                            {
                                designerControl.Height = 10;
                            }
                        }
                        else
                        {
                            if (designerControl.Height <= 0)
                            {
                                designerControl.Height = 10;
                            }
                        }
                    }
                }
                else
                {
                    wasMovedBeforeClick = true;
                    // The press point stays under the pointer: with an offset of (10, 4) and e at
                    // (15, 4), the control moves 5 right and not at all vertically.
                    designerControl.Location = new Point(designerControl.Location.X + e.Location.X - DesignerMouseXOffset, designerControl.Location.Y + e.Location.Y - DesignerMouseYOffset);
                }
            }
            UpdateControlInformation();
        }

        /// <summary>
        /// Records the press point in control coordinates. The move handler measures each resize
        /// and drag step from it, and an X or Y of 5 or less marks the left or top edge as the one
        /// being dragged.
        /// </summary>
        public override void OnMouseDown_Designer(object o1, MouseEventArgs e)
        {
            IsDesignerMouseDown = true;
            this.DesignerMouseXOffset = e.Location.X;
            this.DesignerMouseYOffset = e.Location.Y;
            UpdateControlInformation();
        }

        /// <summary>
        /// Ends the drag. The edge flags stay as they are until the next move with the button up,
        /// or until OnMouseOff_Designer clears them.
        /// </summary>
        public override void OnMouseUp_Designer(object o1, object o2)
        {
            IsDesignerMouseDown = false;
            UpdateControlInformation();
        }

        /// <summary>
        /// Highlights the control while the pointer hovers over it; OnMouseOff_Designer restores
        /// BackColor.
        /// </summary>
        public override void OnMouseOver_Designer(object o1, object o2)
        {
            designerControl.BackColor = System.Drawing.Color.DodgerBlue;
            UpdateControlInformation();
        }

        /// <summary>
        /// Leaving the control restores its colour and cursor and disarms both resize flags, so the
        /// next press starts as a drag unless a move re-arms them.
        /// </summary>
        public override void OnMouseOff_Designer(object o1, object o2)
        {
            designerControl.BackColor = BackColor;
            ParentForm.Cursor = Cursors.Default;
            isWidthSize = false;
            isHeightSize = false;
            UpdateControlInformation();
        }

        /// <summary>
        /// Records this item as the one currently selected in SystemWideInformation.
        /// </summary>
        public override void OnClick_Designer(object o1, object o2)
        {
            SystemWideInformation.CurrentSelectedItem = this;
            UpdateControlInformation();
        }

        public override void OnClick_Runtime(object o1, object o2)
        {

        }

        /// <summary>
        /// Builds a new 710 by 140 panel with rows for text, background image, link action and
        /// depth, wires each control to this item's handlers, and returns the panel for the caller
        /// to place. currentPropertyY is reset to 0 and ends just below the Depth row, where more
        /// controls can be added. TextEnabled affects only the text box, and the Advanced button
        /// stays usable. allowImageSizing turns off the three layout radio buttons.
        /// </summary>
        public override Panel GenerateDesignerPropertyPanel(bool TextEnabled, bool allowImageSizing)
        {

            currentPropertyY = 0;
            Panel aPanel = new Panel();
            aPanel.Width = 710;
            aPanel.Height = 140;

            System.Windows.Forms.Label lblText = new System.Windows.Forms.Label();
            lblText.Text = "Text: ";
            aPanel.Controls.Add(lblText);
            TextBox txtText = new TextBox();
            aPanel.Controls.Add(txtText);
            txtText.Enabled = TextEnabled;

            Button btnText = new Button();
            btnText.Text = "Advanced";
            btnText.AutoSize = true;
            aPanel.Controls.Add(btnText);

            System.Windows.Forms.Label lblImage = new System.Windows.Forms.Label();
            lblImage.Text = "Image: ";
            aPanel.Controls.Add(lblImage);
            Button btnImage = new Button();
            // The button caption records the state. "Set" means no background image or video, and
            // "Clear" means one is present. aImageButton_Click reads this text to decide what to do.
            if ((BackgroundImageInformation == null || String.IsNullOrEmpty(BackgroundImageInformation.ImageFileName)) && (YouTubeInformation == null || String.IsNullOrEmpty(YouTubeInformation.YouTubeURL)))
                btnImage.Text = "Set";
            else
                btnImage.Text = "Clear";
            btnImage.AutoSize = true;
            aPanel.Controls.Add(btnImage);
            RadioButton rdoNormal = new RadioButton();
            rdoNormal.Text = "Normal";
            aPanel.Controls.Add(rdoNormal);
            RadioButton rdoTile = new RadioButton();
            rdoTile.Text = "Tile";
            aPanel.Controls.Add(rdoTile);
            RadioButton rdoStretch = new RadioButton();
            rdoStretch.Text = "Stretch";
            aPanel.Controls.Add(rdoStretch);

            System.Windows.Forms.Label lblAction = new System.Windows.Forms.Label();
            lblAction.Text = "Link Action";
            aPanel.Controls.Add(lblAction);
            Button btnAction = new Button();
            // The caption shows the item's link target, as the dialog leaves it.
            btnAction.Text = ClickActionInformation != null ? ClickActionInformation.DesignerDisplayString : "[NONE]";
            btnAction.AutoSize = true;
            aPanel.Controls.Add(btnAction);

            
            System.Windows.Forms.Label lblDepth = new System.Windows.Forms.Label();
            lblDepth.Text = "Depth";
            aPanel.Controls.Add(lblDepth);
            Button btnSendForward = new Button();
            btnSendForward.Text = "Send Forward";
            btnSendForward.AutoSize = true;
            aPanel.Controls.Add(btnSendForward);
            Button btnSendBackward = new Button();
            btnSendBackward.Text = "Send Backward";
            btnSendBackward.AutoSize = true;
            aPanel.Controls.Add(btnSendBackward);                                                           

            
            // The positions depend on widths read after the controls exist. Each control's X is
            // its left neighbour's X plus that neighbour's width, and each row's Y is the previous
            // row's Y plus its height and a 10-pixel gap. Buttons sit 8 pixels higher so they line
            // up with their labels.
            lblText.Location = new Point(2, 2);
            txtText.Location = new Point(lblText.Width + 2, 2);
            txtText.Width = 450;
            btnText.Location = new Point((txtText.Width + txtText.Location.X), 1);
            lblImage.Location = new Point(2, 2 + lblText.Height);
            btnImage.Location = new Point(lblImage.Width + 2, lblImage.Location.Y);
            rdoNormal.Location = new Point(btnImage.Width + btnImage.Location.X, lblImage.Location.Y);
            rdoTile.Location = new Point(rdoNormal.Width + rdoNormal.Location.X, rdoNormal.Location.Y);
            rdoStretch.Location = new Point(rdoTile.Width + rdoTile.Location.X, rdoTile.Location.Y);

            lblAction.Location = new Point(lblImage.Location.X, lblImage.Location.Y + lblImage.Height + 10);
            btnAction.Location = new Point(lblAction.Location.X + lblAction.Width, lblAction.Location.Y - 8);
            lblDepth.Location = new Point(lblAction.Location.X, lblAction.Location.Y + lblAction.Height + 10);
            btnSendForward.Location = new Point(lblDepth.Location.X + lblDepth.Width, lblDepth.Location.Y - 8);
            btnSendBackward.Location = new Point(btnSendForward.Location.X + btnSendForward.Width + 5, btnSendForward.Location.Y);
            
            // The text box starts with the control's current text. The handler is attached after
            // this assignment, so filling the box does not fire aTextTextbox_TextChanged.
            txtText.Text = designerControl.Text;

            txtText.TextChanged +=new EventHandler(aTextTextbox_TextChanged);
            btnImage.Click +=new EventHandler(aImageButton_Click);
            rdoNormal.Click +=new EventHandler(aNormalRadioButton_Click);
            rdoTile.Click +=new EventHandler(aTileRadioButton_Click);
            rdoStretch.Click += new EventHandler(aStretchRadioButton_Click);
            btnText.Click +=new EventHandler(aTextButton_Click);

            btnAction.Click += new EventHandler(anActionButton_Click);
            // The item is stored in the button's Tag so that anActionButton_Click can find which
            // item to change.
            btnAction.Tag = this;
            // Normal is checked as the default and is replaced below when a stored style exists.
            // Setting Checked in code does not raise Click, so no stored style changes here.
            rdoNormal.Checked = true;
            btnSendForward.Click += new EventHandler(anActionSendForwardButton_Click);
            btnSendBackward.Click += new EventHandler(anActionSendBackwardButton_Click);

            if (allowImageSizing == false)
            {
                rdoNormal.Enabled = false;
                rdoTile.Enabled = false;
                rdoStretch.Enabled = false;
            }

            
            if (BackgroundImageInformation != null)
            {

                if (BackgroundImageInformation.Style == ImageStyle.Normal)
                    rdoNormal.Checked = true;
                if (BackgroundImageInformation.Style == ImageStyle.Stretch)
                    rdoStretch.Checked = true;
                if (BackgroundImageInformation.Style == ImageStyle.Tile)
                    rdoTile.Checked = true;
 
            }

            // Marks the first free Y below the built rows.
            currentPropertyY = lblDepth.Location.Y + lblDepth.Height + 1;

            return aPanel;

        }

        /// <summary>
        /// Raises the control's child index by one. In WinForms a higher index is drawn further
        /// back, so the control moves one step behind its siblings.
        /// </summary>
        private void anActionSendBackwardButton_Click(object sender, EventArgs e)
        {
            int currentIndex = designerControl.Parent.Controls.IndexOf(designerControl);
            if (currentIndex < designerControl.Parent.Controls.Count)
            {
                System.Windows.Forms.Control aControl = designerControl.Parent;
                aControl.Controls.SetChildIndex(designerControl, currentIndex + 1);
            }
        }

        /// <summary>
        /// Lowers the child index by one to bring the control one step forward. At index 0 it is
        /// already at the front and nothing changes.
        /// </summary>
        private void anActionSendForwardButton_Click(object sender, EventArgs e)
        {
            int currentIndex = designerControl.Parent.Controls.IndexOf(designerControl);
            if (currentIndex > 0)
            {
                System.Windows.Forms.Control aControl = designerControl.Parent;
                aControl.Controls.SetChildIndex(designerControl, currentIndex - 1);
            }
        }

        /// <summary>
        /// Opens the link-action dialog for the item in the button's Tag, pre-filled with its
        /// current action if it has one, and offers the pages from
        /// SystemWideInformation.AvailablePages. The action and the button caption are replaced
        /// only when the dialog is accepted.
        /// </summary>
        private void anActionButton_Click(object sender, EventArgs e)
        {
            ClickActionDesigner aClickActionDesigner;
            
            PageItem thePageItem = (PageItem)((Button)sender).Tag;
            if (thePageItem.ClickActionInformation != null)
            {
                aClickActionDesigner = new ClickActionDesigner(SystemWideInformation.AvailablePages.ToArray(), thePageItem.ClickActionInformation);
            }
            else
            {
                aClickActionDesigner = new ClickActionDesigner(SystemWideInformation.AvailablePages.ToArray());
            }
            aClickActionDesigner.ShowDialog();
            if (aClickActionDesigner.Accepted)
            {
                thePageItem.ClickActionInformation = aClickActionDesigner.TheActionInformation;
                ((Button)sender).Text = aClickActionDesigner.TheActionInformation.DesignerDisplayString;
            }
        }

        /// <summary>
        /// When the dialog is accepted, a new TextInformation is built from the dialog's values.
        /// Those values are applied to the control with the size in points and passed to
        /// SetLinkColour. UpdateControlInformation runs whether or not the dialog was accepted.
        /// </summary>
        private void aTextButton_Click(Object sender, EventArgs e)
        {

            EasyZAWeb.Designer.TextDesigner aDesigner;
                
                
            if(this.TextInformation != null)
                aDesigner = new EasyZAWeb.Designer.TextDesigner(this.TextInformation);
            else
                aDesigner = new EasyZAWeb.Designer.TextDesigner();
            
            aDesigner.ShowDialog();
            if (aDesigner.Accepted)
            {
                this.TextInformation = new TextInformation();
                this.TextInformation.Font = aDesigner.FontName;
                this.TextInformation.Size = aDesigner.FontSize;
                this.TextInformation.Colour = aDesigner.FontColour;
                this.TextInformation.Text = aDesigner.Text;

                designerControl.Text = this.TextInformation.Text;
                designerControl.Font = new Font(this.TextInformation.Font, this.TextInformation.Size, GraphicsUnit.Point);
                designerControl.ForeColor = System.Drawing.Color.FromName(this.TextInformation.Colour);
                
                SetLinkColour(this.TextInformation.Colour);

                // The panel is rebuilt so that its text box shows the new text, since the old
                // panel's controls are thrown away.
                ParentPropertyPanel.Controls.Clear();
                ParentPropertyPanel.Controls.Add(GenerateDesignerPropertyPanel(true, true));
            }

            UpdateControlInformation();
        }

        /// <summary>
        /// Each layout button does nothing until an image has been set, because
        /// BackgroundImageInformation is null before that. The style is stored and shown on the
        /// control at once.
        /// </summary>
        private void aStretchRadioButton_Click(Object sender, EventArgs e)
        {
            if (BackgroundImageInformation != null)
            {
                BackgroundImageInformation.Style = ImageStyle.Stretch;
                designerControl.BackgroundImageLayout = ImageLayout.Stretch;
            }
        }

        private void aTileRadioButton_Click(Object sender, EventArgs e)
        {
            if (BackgroundImageInformation != null)
            {
                BackgroundImageInformation.Style = ImageStyle.Tile;
                designerControl.BackgroundImageLayout = ImageLayout.Tile;
            }
        }

        private void aNormalRadioButton_Click(Object sender, EventArgs e)
        {
            if (BackgroundImageInformation != null)
            {
                this.BackgroundImageInformation.Style = ImageStyle.Normal;
                // ImageStyle.Normal is shown as ImageLayout.None, which draws the image once at
                // the top left.
                designerControl.BackgroundImageLayout = ImageLayout.None;
            }
        }


        /// <summary>
        /// Acts only for Image, LinkImage and YouTubeVideo items, according to the caption of the
        /// button that was clicked. "Set" loads a picture or asks for a video URL, and "Clear"
        /// removes it. For images, the chosen file is read into ImageFileData and copied into an
        /// images folder under the current working directory, and the control loads the picture
        /// from that copy.
        /// </summary>
        private void aImageButton_Click(Object sender, EventArgs e)
        {
            OpenFileDialog aDialog;

            if ((this.GetType() == typeof(Image) || this.GetType() == typeof(LinkImage)))
            {
                if (((Button)sender).Text == "Set")
                {
                    aDialog = new OpenFileDialog();
                    // The dialog leaves the working directory as it was, so "images" below stays the
                    // site's folder and not the chosen file's.
                    aDialog.RestoreDirectory = true;
                    if (aDialog.ShowDialog() == DialogResult.OK)
                    {
                        // ImageFileData holds the bytes of the file the user chose, read before
                        // any copy is made.
                        ImageFileData = System.IO.File.ReadAllBytes(aDialog.FileName);

                        if (System.IO.Directory.Exists("images") == false)
                        {   
                            System.IO.Directory.CreateDirectory("images");
                        }
                        // A file of the same name is deleted first because File.Copy without
                        // overwrite throws when the target exists. If the delete fails, the copy
                        // below fails silently and the file already there is the one loaded.
                        if (System.IO.File.Exists(Path.Combine("images", aDialog.SafeFileName)))
                        {
                            try
                            {
                                System.IO.File.Delete(Path.Combine("images", aDialog.SafeFileName));
                            } 
                            catch
                            {
                                MessageBox.Show("Please note that an with the same name as the image you are loading is already in memory and is currently in use. If its a different image or the same same image but with modifications then you will not see the new image until you renamed the new image.");
                            }
                        }
                        try
                        {
                            System.IO.File.Copy(aDialog.FileName, Path.Combine("images", aDialog.SafeFileName));
                        }
                        catch
                        {
                        }
                        // Image.FromFile keeps the file open for as long as the image lives, which
                        // is why a later delete of a file with the same name can fail above.
                        this.designerControl.BackgroundImage = System.Drawing.Image.FromFile(Path.Combine("images", aDialog.SafeFileName));
                        this.BackgroundImageInformation = new ImageInformation();
                        this.BackgroundImageInformation.ImageFileName = aDialog.SafeFileName;

                        this.BackgroundImageInformation.Style = ImageStyle.Normal;
                        // Calls the Normal handler to apply ImageLayout.None to the control,
                        // matching the style just stored.
                        aNormalRadioButton_Click(sender, e);
                        ((Button)sender).Text = "Clear";
                    }
                }
                else
                {
                    ((Button)sender).Text = "Set";
                    // Clearing leaves an ImageInformation with an empty file name rather than
                    // null. The property panel then shows "Set" when it is next rebuilt.
                    this.BackgroundImageInformation = new ImageInformation();
                    this.designerControl.BackgroundImage = null;
                    this.BackgroundImageInformation.ImageFileName = "";
                    this.BackgroundImageInformation.Style = ImageStyle.Normal;
                    aNormalRadioButton_Click(sender, e);
                }
            }
            else
            {
                // The dialog starts from the current URL when there is one, and cancelling leaves
                // YouTubeInformation as it was. The caption is left as "Set" here, and the next
                // rebuilt panel shows "Clear" once a URL is stored.
                if (this.GetType() == typeof(YouTubeVideo))
                {
                    if (((Button)sender).Text == "Set")
                    {
                        //create the form for setting the YouTube video
                        FormYouTubeVid YouTubeFormOption;
                        if (this.YouTubeInformation != null)
                            YouTubeFormOption = new FormYouTubeVid(this.YouTubeInformation);
                        else
                            YouTubeFormOption = new FormYouTubeVid();
                        YouTubeFormOption.ShowDialog();
                        if (YouTubeFormOption.Accepted)
                        {
                            this.YouTubeInformation = new YouTubeInformation();
                            this.YouTubeInformation.YouTubeURL = YouTubeFormOption.YouTubeUrl;
                        }
                    }
                    else
                    {
                        ((Button)sender).Text = "Set";
                        // Clearing stores an empty URL rather than null, and the panel treats an
                        // empty URL as having no video.
                        this.YouTubeInformation = new YouTubeInformation();
                        this.YouTubeInformation.YouTubeURL = "";
                    }
                }
            }
        }

    
        /// <summary>
        /// Each edit copies the text to the control and saves it in ControlInformation.
        /// TextInformation.Text is not changed.
        /// </summary>
        private void aTextTextbox_TextChanged(object sender, EventArgs e)
        {
            designerControl.Text = ((TextBox)sender).Text;
            UpdateControlInformation();
        }
        
        /// <summary>
        /// Replaces ControlInformation with a new set of values rather than editing the old one.
        /// InitializeDesignerControl and CloneItem rebuild controls from these values.
        /// </summary>
        protected override void UpdateControlInformation()
        {
            ControlInformation = new DesignerControlInformation();
            ControlInformation.ControlX = designerControl.Location.X;
            ControlInformation.ControlY = designerControl.Location.Y;
            ControlInformation.ControlText = designerControl.Text;
            ControlInformation.ControlHeight = designerControl.Size.Height;
            ControlInformation.ControlWidth = designerControl.Size.Width;
        }


    }
}

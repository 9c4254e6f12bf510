/*
 * Declares what each page item kind must supply: building its designer control from stored data,
 * designer mouse handlers that move, resize and highlight it, a property panel, and writing and
 * reading its HTML block. The public fields are the persisted state these members read and write.
 * The protected fields hold drag bookkeeping carried between mouse-down, mouse-move and mouse-up.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace EasyZAWeb.Library
{
    /// <summary>
    /// Base of every page item. Public fields are the item's stored data, written by
    /// XmlSerializer; the designer control, the owning form and panel, and the drag state are
    /// not written.
    /// </summary>
    [Serializable]
    public abstract class PageItemAbstract
    {
        /// <summary>
        /// Assigned only by subclasses and exposed read-only through DesignerControl. An item made
        /// without a form keeps it null until InitializeDesignerControl runs, which HTMLPage checks
        /// for.
        /// </summary>
        protected System.Windows.Forms.Control designerControl;

        [XmlIgnore]
        public System.Windows.Forms.Control DesignerControl
        {
            get { return designerControl; }
        }

        [XmlIgnore]
        public Form ParentForm;
        [XmlIgnore]
        public Panel ParentPropertyPanel;
        [XmlIgnore]
        public Color BackColor;
        [XmlIgnore]
        public Color FrontColor;

        public ImageInformation BackgroundImageInformation;
        public ClickActionInformation ClickActionInformation;
        /// <summary>
        /// Source of a rebuilt control's bounds and text, for example for an item read from a site
        /// file or cloned without a form.
        /// </summary>
        public DesignerControlInformation ControlInformation;
        public TextInformation TextInformation;
        public YouTubeInformation YouTubeInformation;
        public byte[] ImageFileData;
        public int DesignerMouseXOffset;
        public int DesignerMouseYOffset;
        public int Height;
        public int Width;
        public int LocationX;
        public int LocationY;
        public int Ordinal;
        public ItemType ItemType;
        public PageItem ParentItem;
        public bool UseBorder;

        // Designer drag state, kept only while the item is on the canvas.
        protected int currentPropertyY;
        protected int originalWidth;
        protected int originalHeight;
        protected bool IsDesignerMouseDown;
        protected bool IsDesignerSizeMode;
        protected bool isWidthSize;
        protected bool isHeightSize;
        protected bool wasMovedBeforeClick;

        public abstract void InitializeDesignerControl();
        public abstract void OnClick_Designer(object o1, object o2);
        public abstract void OnMouseClick_Designer(object o1, MouseEventArgs e);
        public abstract void OnMouseMove_Designer(object o1, MouseEventArgs e);
        public abstract void OnMouseDown_Designer(object o1, MouseEventArgs e);
        public abstract void OnMouseUp_Designer(object o1, object o2);
        public abstract void OnMouseOver_Designer(object o1, object o2);
        public abstract void OnMouseOff_Designer(object o1, object o2);
        public abstract void OnClick_Runtime(object o1, object o2);
        public abstract Panel GenerateDesignerPropertyPanel(bool TextEnabled, bool allowImageSizing);
        /// <summary>
        /// Subclasses keep ControlInformation in step with the control through this; a resize in
        /// the designer shows up in ControlWidth.
        /// </summary>
        protected abstract void UpdateControlInformation();
        protected abstract void SetLinkColour(String namedColour);
        public abstract String GenerateHTMLDiv();
        public abstract Boolean ReadFromHTMLDiv(String divHTML);
    }
}

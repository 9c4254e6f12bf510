/*
 * Declares a page item with no markup of its own: GenerateHTMLDiv returns an empty string,
 * ReadFromHTMLDiv always returns false, and the designer behaviour comes from PageItem.
 */
using System;
using System.Windows.Forms;

namespace EasyZAWeb.Library
{
    [Serializable]
    public class SubHeading : PageItem
    {
        protected override void SetLinkColour(string namedColour)
        {
        }

        public override string GenerateHTMLDiv()
        {
            return "";
        }

        public override bool ReadFromHTMLDiv(String divHTML)
        {
            return false;
        }

        public SubHeading(Form ParentForm, Panel ParentPropertyPanel)
            : base(ParentForm, ParentPropertyPanel)
        {

        }
    }

}

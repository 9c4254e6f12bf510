using System;
using System.Text;

namespace EasyZAWeb.Library
{
    /// <summary>
    /// Builds one HTML document from page items, in the order they are added.
    /// </summary>
    public class HTMLPage
    {
        private StringBuilder html = new StringBuilder();

        /// <summary>
        /// Begins the document; background is the body's CSS background.
        /// </summary>
        public void Start(String background)
        {
            html.AppendLine("<html>");
            html.AppendLine("<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"></head>");
            html.AppendLine("<body style=\"background:" + background + "\">");
        }

        /// <summary>
        /// An item read from a site file or copied without a form has no control yet; one is built
        /// from its stored ControlInformation first.
        /// </summary>
        public void AddHTMLControl(PageItem item)
        {
            if (item.DesignerControl == null)
                item.InitializeDesignerControl();
            html.AppendLine(item.GenerateHTMLDiv());
        }

        public void Stop()
        {
            html.AppendLine("</body>");
            html.AppendLine("</html>");
        }

        public override String ToString()
        {
            return html.ToString();
        }
    }
}

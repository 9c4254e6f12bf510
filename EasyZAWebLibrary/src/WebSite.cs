using System;
using System.Collections.Generic;

namespace EasyZAWeb.Library
{
    [Serializable]
    public class WebPage
    {
        public String PageName;
        public String PageTitle;
        public String PageKeywords;
        public String PageDescription;
        public String ThePage;
        public List<PageItem> PageItems = new List<PageItem>();
    }

    /// <summary>
    /// SitePages stays null until the first page is added.
    /// </summary>
    [Serializable]
    public class WebSite
    {
        public WebPage MainPage;
        public List<WebPage> SitePages;
    }
}

using System;

namespace EasyZAWeb.Library
{
    /// <summary>
    /// Position, size and text of an item's designer control, as last seen on the canvas.
    /// </summary>
    [Serializable]
    public class DesignerControlInformation
    {
        public int ControlX;
        public int ControlY;
        public int ControlWidth;
        public int ControlHeight;
        public String ControlText;
    }

    /// <summary>
    /// Text settings; Colour is a colour name that Color.FromName reads.
    /// </summary>
    [Serializable]
    public class TextInformation
    {
        public String Text;
        public String Font;
        public float Size;
        public String Colour;
    }

    /// <summary>
    /// A picture in the site's images folder and how it fills its block.
    /// </summary>
    [Serializable]
    public class ImageInformation
    {
        public String ImageFileName;
        public ImageStyle Style;
    }

    /// <summary>
    /// Link target of an item and the caption the designer shows for it.
    /// </summary>
    [Serializable]
    public class ClickActionInformation
    {
        public String HREF;
        public String DesignerDisplayString;
    }

    [Serializable]
    public class YouTubeInformation
    {
        public String YouTubeURL;
    }
}

/*
 * Declares the serializable enums that classify page items and extra files, and that set how an
 * item's image is laid out.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace EasyZAWeb.Library
{
    [Serializable]
    public enum ItemType

    {

        Menu,

        Heading,

        SubHeading,

        Text,

        Image,

        Link

    }
    [Serializable]
    public enum AdditionalFileType

    {

        Image

    }
    [Serializable]
    public enum ImageStyle

    {

        Tile,

        Stretch,

        Normal

    }

}

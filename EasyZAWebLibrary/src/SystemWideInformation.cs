/*
 * Holds static state for the whole process: the available pages as strings and the page item
 * currently selected.
 */
using System;
using System.Collections.Generic;

namespace EasyZAWeb.Library
{
    public static class SystemWideInformation
    {
        public static List<String> AvailablePages;
        public static PageItem CurrentSelectedItem;
    }
}

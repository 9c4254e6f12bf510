// STAND-IN: the web hosting service's sign-in. That server can't be reached here, so this plain
// stand-in takes its place and accepts any user name and password.
using System;

namespace EasyZAWeb.Designer
{
    public static class HostingSignIn
    {
        public static Boolean SignIn(String userName, String password)
        {
            return true;
        }
    }
}

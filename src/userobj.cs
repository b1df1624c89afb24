namespace QuanoRix
{
    /// <summary>
    /// The signed-in user, filled from the login reply or the remembered-user file; 0 and empty
    /// strings mean nobody is signed in.
    /// </summary>
    public static class userobj
    {
        public static int schoolid = 0;
        public static int userid = 0;
        public static int roleid = 0;
        public static string username = "";
        public static string truename = "";
        public static string wx_openid = "";
        public static string wx_facepic = "";
        public static string wx_facepic_temp = "";
        public static string xdomain = "";
        public static string mdomain = "";
        public static string socketip = "";
        public static int socketport = 0;
        public static string xapikey = "";
        public static string logo = "";
    }
}

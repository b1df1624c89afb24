using Newtonsoft.Json.Linq;

namespace QuanoRix
{
    /// <summary>
    /// The resource that the viewer forms show, filled just before a viewer opens.
    /// </summary>
    public static class spaceobj
    {
        public static int resourceid = 0;
        public static string resourcetitle = "";
        public static int typeid = 0;
        public static string typename = "";
        public static string filepath = "";
        public static string filesize = "";
        public static string fileexten = "";
        public static string convert2ext = "";
        public static int isconverted = 0;
        public static int totalpage = 0;
        public static string swfpath = "";
        public static string linkurl = "";
        public static string addtime = "";
        public static string file_json = "";
        public static JArray swfpatharr = new JArray();
    }
}

/*
 * Static fields shared across the process that hold the current session's identifiers, names and
 * codes; integers start at 0 and strings at "" until code assigns them.
 */
namespace QuanoRix
{
    class ketangobj
    {
        public static int ketangid = 0;
        public static int courseid = 0;
        public static string coursename = "";
        public static int treeid = 0;
        public static string treename = "";
        public static int kclassid = 0;
        public static string kclassname = "";
        public static string vfcode = "";
        public static string vfimage = "";
        public static string signcode = "";
        public static string kaiketime = "";
        public static int isbarrage = 0;
        public static int isuploaded = 0;
    }
}

// State of the classroom server stand-in (see Program.cs): seeded from data/*.json, then kept in memory.
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

class Teacher { public int userid, roleid; public string username, password, truename, wx_openid, facepic; }
class Student { public int userid, kclassid; public string username, realname; }
class Item { public int id; public string name; }
class Node { public int id; public string name; public List<int> resources = new(); public List<Node> sections = new(), knowledges = new(); }
class Course { public int id, teacherid; public string name; public List<Item> classes = new(); public List<Node> chapters = new(); }
class Resource { public int id, pages; public string title, file, addtime; }
// A quiz (typeid 1 single, 2 multiple, 3 true/false) or a vote (typeid 0); answers: student id -> letters.
class Quiz { public int id, courseid, typeid; public string content, answer = "", addtime; public List<string> options = new(); public Dictionary<string, string> answers = new(); }
class Reply { public int student; public string content, addtime; }
class Question { public int id, courseid, student; public string content, addtime; public List<Reply> replies = new(); }
class HwQuestion { public int id, typeid; public string title, answer; }
class Homework { public int id, courseid, kclassid; public string title; public List<HwQuestion> questions = new(); public Dictionary<string, List<string>> results = new(); }
class SpaceItem { public int id, courseid, kclassid, student; public string content, link, addtime; public List<string> files = new(); }
class Activity { public List<Quiz> quizzes, votes; public List<Question> questions; public List<Homework> homework; public List<SpaceItem> space; public Dictionary<string, int> scores; }
class Users { public Item school; public List<Teacher> teachers; public List<Student> students; }
class Update { public int vercode; public string version; }
class Services { public Update update; public Dictionary<string, string> translate_keys; }
class Lesson { public int id, teacherid, courseid, kclassid, treeid; public string vfcode, kaiketime, startp = ""; public bool open = true; public Dictionary<int, string> signed = new(); }
class Upload { public int id, userid, courseid, treeid; public string title, url, addtime; }
class Voice { public int id, userid, courseid, kclassid; public string token, content, fanyi, addtime; }

static class St
{
    public static readonly object Lock = new();
    public static string Dir, Base = "";
    public static int Port;
    public static Users U;
    public static List<Course> Courses;
    public static List<Resource> Res;
    public static Activity A;
    public static Services Sv;
    public static Dictionary<int, Dictionary<string, int>> Scores = new();
    public static List<Lesson> Lessons = new();
    public static List<Upload> Ppts = new();
    public static List<Voice> Voices = new();
    public static List<object> Feedback = new();
    public static Dictionary<string, string> Streams = new();
    public static Dictionary<string, byte[]> Files = new();
    static int seq = 1000;
    static readonly Random Rnd = new();

    public static int Next() => ++seq;
    public static string Now => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

    public static void Load(string dir)
    {
        Dir = dir;
        var o = new JsonSerializerOptions { IncludeFields = true };
        T Read<T>(string f) => JsonSerializer.Deserialize<T>(File.ReadAllText(Path.Combine(dir, f)), o);
        U = Read<Users>("users.json");
        Courses = Read<List<Course>>("courses.json");
        Res = Read<List<Resource>>("resources.json");
        A = Read<Activity>("activity.json");
        Sv = Read<Services>("services.json");
        string now = Now;
        foreach (var r in Res) r.addtime ??= now;
        foreach (var q in A.quizzes.Concat(A.votes)) q.addtime ??= now;
        foreach (var q in A.questions) { q.addtime ??= now; foreach (var r in q.replies) r.addtime ??= now; }
        foreach (var s in A.space) s.addtime ??= now;
    }

    public static string Md5(string s) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(s))).ToLowerInvariant();
    // The key follows from the account, so a remembered sign-in stays valid after a restart.
    public static string Key(Teacher t) => Md5("apikey:" + t.userid + ":" + t.password);
    public static Teacher Auth(string userid, string apikey) => U.teachers.FirstOrDefault(t => t.userid.ToString() == userid && Key(t) == apikey);
    public static Teacher ByName(string userid, string username) => U.teachers.FirstOrDefault(t => t.userid.ToString() == userid && t.username == username);
    public static Course Course(int id) => Courses.FirstOrDefault(c => c.id == id);
    public static Course Own(Teacher t, int id) => Courses.FirstOrDefault(c => c.id == id && c.teacherid == t.userid);
    public static string ClassName(int kclassid) => Courses.SelectMany(c => c.classes).FirstOrDefault(k => k.id == kclassid)?.name ?? "";
    public static List<Student> InClass(int kclassid) => U.students.Where(s => s.kclassid == kclassid).ToList();
    public static Student Stu(string key) => U.students.FirstOrDefault(s => s.username == key || s.userid.ToString() == key);
    public static string Room(int courseid) => "school_" + U.school.id + "_course_" + courseid;
    public static string Url(string path) => Base + "/files/" + path;
    public static string Letter(int i) => ((char)('A' + i)).ToString();
    public static string Norm(string a) => new string((a ?? "").ToUpperInvariant().Where(char.IsLetter).Distinct().OrderBy(ch => ch).ToArray());
    public static string TypeName(int typeid) => typeid switch { 1 => "Single choice", 2 => "Multiple choice", 3 => "True or false", _ => "Vote" };

    public static string NewCode()
    {
        string code;
        do code = Rnd.Next(100000, 1000000).ToString(); while (Lessons.Any(l => l.open && l.vfcode == code));
        return code;
    }

    public static object LessonJson(Lesson l)
    {
        string qr = Base + "/qrcode/" + l.vfcode + ".png";
        return new { id = l.id, courseid = l.courseid, coursename = Course(l.courseid)?.name ?? "", kclassid = l.kclassid, kclassname = ClassName(l.kclassid),
            treeid = l.treeid, vfcode = l.vfcode, vfimage = qr, codepicture = qr, kaiketime = l.kaiketime };
    }

    static readonly string[] Kinds = { "txt", "jpg,gif,png,jpeg,bmp,dwg", "pdf,doc,docx,xls,xlsx,ppt,pptx", "wmv,rm,rmvb,mkv,mpg,mpeg,3gp,asf,mp4,flv,f4v,avi,mov", "mp3,wav,ogg,ape,acc", "swf" };
    // mediaidudf: 1 text, 2 picture, 3 document, 4 video, 5 sound, 6 flash, 0 anything else.
    public static int Media(string ext) => Array.FindIndex(Kinds, k => k.Split(',').Contains(ext)) + 1;

    public static object ResJson(Resource r)
    {
        string ext = Path.GetExtension(r.file).TrimStart('.').ToLowerInvariant();
        long len = new FileInfo(Path.Combine(Dir, "files", r.file)).Length;
        bool video = Media(ext) == 4;
        string pages = Path.GetFileNameWithoutExtension(r.file) + "/1.png";
        return new { id = r.id, title = r.title, fileext = ext, filesize = Math.Round(len / 1024.0, 2), filepath = Url(r.file), addtime = r.addtime,
            mediaidudf = Media(ext), isconverted = r.pages > 0 || video ? 1 : 0, totalpage = r.pages,
            convert2ext = r.pages > 0 ? "png" : video ? ext : "", swfpath = r.pages > 0 ? Url(pages) : video ? Url(r.file) : "" };
    }

    public static object NodeJson(Node n) => new
    {
        id = n.id, name = n.name,
        resources = n.resources.Select(i => ResJson(Res.First(r => r.id == i))),
        sections = n.sections.Select(NodeJson),
        knowledges = n.knowledges.Select(NodeJson)
    };

    // Counts per option letter.
    public static object Options(Quiz q, IEnumerable<string> given) =>
        q.options.Select((o, i) => new { code = Letter(i), choose = given.Count(a => a.Contains(Letter(i))), content = o });

    // A quiz's submissions in the class and share of right answers, and its option counts.
    public static (object, object) QuizStats(Quiz q, int kclassid)
    {
        var cls = InClass(kclassid);
        var done = q.answers.Where(a => kclassid == 0 || cls.Any(s => s.userid.ToString() == a.Key)).Select(a => Norm(a.Value)).ToList();
        double right = done.Count == 0 ? 0 : Math.Round(done.Count(a => a == Norm(q.answer)) / (double)done.Count, 4);
        return (new { title = q.content, tijiao_done = done.Count, tijiao_notyet = Math.Max(0, cls.Count - done.Count),
            ratio_right = right, ratio_wrong = done.Count == 0 ? 0 : Math.Round(1 - right, 4) }, Options(q, done));
    }

    public static List<List<string>> Submitted(Homework h, int kclassid) =>
        h.results.Where(r => InClass(kclassid).Any(s => s.userid.ToString() == r.Key)).Select(r => r.Value).ToList();

    // (answers given, right answers) for question i, or for all questions when i < 0.
    public static (int, int) Marks(Homework h, List<List<string>> subs, int i)
    {
        int given = 0, right = 0;
        for (int k = 0; k < h.questions.Count; k++)
            if (i < 0 || k == i)
                foreach (var s in subs.Where(s => k < s.Count && s[k] != ""))
                { given++; if (Norm(s[k]) == Norm(h.questions[k].answer)) right++; }
        return (given, right);
    }

    public static (double, double) Ratio((int given, int right) m) =>
        m.given == 0 ? (0, 0) : (Math.Round(m.right / (double)m.given, 4), Math.Round(1 - m.right / (double)m.given, 4));

    public static object SpaceJson(SpaceItem s)
    {
        var files = s.files.Select(f => new { filepath = f.StartsWith("http") ? f : Url(f), fileext = Path.GetExtension(f).TrimStart('.').ToLowerInvariant() }).ToList();
        var first = files.FirstOrDefault();
        int kind = first == null ? 0 : Media(first.fileext);
        return new { id = s.id, content = s.content, authorname = U.students.FirstOrDefault(x => x.userid == s.student)?.realname ?? "", addtime = s.addtime,
            typeid = kind == 4 || kind == 5 ? 1 : kind == 2 ? 2 : 0, link = s.link ?? "", filepath = first?.filepath ?? "", convert2ext = "", isconverted = 0,
            totalpage = files.Count, swfpath = "", file_json = JsonSerializer.Serialize(files) };
    }
}

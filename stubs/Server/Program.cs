// Stand-in for the school's classroom server, and for the speech-recognition socket and the
// translation service the add-in calls: not the real ones. A working replacement written from the
// add-in's own callers, state in memory seeded from data/, files served from data/files/.
// Start: dotnet run --project stubs/Server --urls http://127.0.0.1:5123
// The add-in reaches it through http_proxy (requests arrive in proxy form, so routes use path and
// query only) and through the socket address its login reply hands out (ws://127.0.0.1:<port>/).
using System.IO.Compression;
using System.Net.WebSockets;
using System.Text.Json;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;

var builder = WebApplication.CreateBuilder(args);
builder.Logging.SetMinimumLevel(LogLevel.Warning);
var app = builder.Build();
St.Load(Path.Combine(AppContext.BaseDirectory, "data"));
app.UseWebSockets(new WebSocketOptions { KeepAliveInterval = TimeSpan.Zero });
// Buffer form posts (urlencoded or multipart) so handlers can read them synchronously.
app.Use(async (c, next) => { if (c.Request.HasFormContentType) await c.Request.ReadFormAsync(); await next(); });

// Teacher calls: userid + apikey checked first; the handler runs under the state lock.
void T(string pattern, Func<HttpContext, Teacher, object> f) => app.MapMethods(pattern, new[] { "GET", "POST" }, (HttpContext c) =>
{
    lock (St.Lock) { var t = St.Auth(H.P(c, "userid"), H.P(c, "apikey")); return H.Out(t == null ? H.Err("Invalid apikey, please sign in again") : f(c, t)); }
});
void Any(string pattern, Func<HttpContext, object> f) => app.MapMethods(pattern, new[] { "GET", "POST" }, (HttpContext c) => { lock (St.Lock) return H.Out(f(c)); });

// ---- mdomain: /index.php/<controller>/<action> ----
Any("/index.php/pptlogin/index", c =>
{
    var t = St.U.teachers.FirstOrDefault(x => x.username == H.P(c, "username") && x.password == H.P(c, "password"));
    if (t == null) return H.Err("Wrong username or password");
    return H.Ok(new { schoolid = St.U.school.id, userid = t.userid, roleid = t.roleid, username = t.username, truename = t.truename, wx_openid = t.wx_openid,
        wx_facepic = t.facepic == null ? "" : St.Url(t.facepic), xdomain = St.Base, mdomain = St.Base, socketip = "127.0.0.1", socketport = St.Port, xapikey = St.Key(t), logo = St.Url("logo.png") });
});
T("/index.php/pptbeike/course", (c, t) => H.Ok(St.Courses.Where(x => x.teacherid == t.userid).Select(x => new { x.id, x.name })));
T("/index.php/pptbeike/kclass", (c, t) => St.Own(t, H.I(c, "courseid")) is Course k ? H.Ok(k.classes) : H.Err("Course not found"));
T("/index.php/pptbeike/tree", (c, t) => St.Own(t, H.I(c, "courseid")) is Course k ? H.Ok(k.chapters.Select(x => new { x.id, x.name })) : H.Err("Course not found"));
T("/index.php/pptkaike/index", (c, t) =>
{
    var k = St.Own(t, H.I(c, "courseid"));
    int kclassid = H.I(c, "kclassid");
    if (k == null || !k.classes.Any(x => x.id == kclassid)) return H.Err("Course or class not found");
    var l = St.Lessons.LastOrDefault(x => x.open && x.teacherid == t.userid && x.courseid == k.id && x.kclassid == kclassid);
    if (l == null) St.Lessons.Add(l = new Lesson { id = St.Next(), teacherid = t.userid, courseid = k.id, kclassid = kclassid, treeid = H.I(c, "treeid"), vfcode = St.NewCode(), kaiketime = St.Now });
    return H.Ok(St.LessonJson(l));
});
T("/index.php/pptkaike/checkold", (c, t) =>
{
    var l = St.Lessons.LastOrDefault(x => x.open && x.teacherid == t.userid);
    return l == null ? H.Ok(new { id = 0 }, "No open lesson") : H.Ok(St.LessonJson(l));
});
T("/index.php/pptkaike/startpok", (c, t) =>
{
    var l = St.Lessons.LastOrDefault(x => x.open && x.teacherid == t.userid && x.courseid == H.I(c, "courseid") && x.kclassid == H.I(c, "banjiid"));
    if (l == null) return H.Err("No open lesson for this course and class");
    l.startp = St.Now;
    return H.Ok(null);
});
T("/index.php/pptkaike/stoppok", (c, t) =>
{
    var l = St.Lessons.FirstOrDefault(x => x.open && x.teacherid == t.userid && x.vfcode == H.P(c, "vfcode"));
    if (l == null) return H.Err("No open lesson with this join code");
    l.open = false;
    return H.Ok(null, "Lesson stopped");
});
T("/index.php/pptsigned/index", (c, t) =>
{
    var l = St.Lessons.LastOrDefault(x => x.open && x.teacherid == t.userid && x.courseid == H.I(c, "courseid"));
    if (l == null) return H.Err("No open lesson for this course");
    var list = St.InClass(l.kclassid).Select(s => new { userid = s.userid, username = s.username, realname = s.realname,
        signed = l.signed.ContainsKey(s.userid) ? 1 : 0, signtime = l.signed.GetValueOrDefault(s.userid, "") }).ToList();
    return new { code = "success", msg = "ok", signednum = list.Count(s => s.signed == 1), nosignnum = list.Count(s => s.signed == 0), data = list };
});
string[] scoreCodes = { "sign", "wenda", "test", "space" }, scoreNames = { "Sign-in", "Q&A", "Quiz", "Space" };
T("/index.php/pptconscore/index", (c, t) =>
{
    var w = St.Scores.GetValueOrDefault(H.I(c, "courseid"), St.A.scores);
    return H.Ok(scoreCodes.Select((s, i) => new { code = s, name = scoreNames[i], weight = w[s].ToString(), standard = "Percent of the course score" }));
});
T("/index.php/pptconscore/basicok", (c, t) =>
{
    var w = new Dictionary<string, int>();
    foreach (var s in scoreCodes)
        if (int.TryParse(H.P(c, "score_" + s), out int v) && v >= 0 && v <= 100) w[s] = v; else return H.Err("Weight of " + s + " must be 0 to 100");
    St.Scores[H.I(c, "courseid")] = w;
    return H.Ok(null, "Saved");
});
T("/index.php/pptspace/index", (c, t) =>
    H.Ok(St.A.space.Where(s => s.courseid == H.I(c, "courseid") && (H.I(c, "kclassid") == 0 || s.kclassid == H.I(c, "kclassid"))).Select(St.SpaceJson)));
T("/index.php/pptceyan/addok", (c, t) =>
{
    int typeid = H.I(c, "typeid");
    string answer = St.Norm(H.P(c, "answer"));
    if (H.P(c, "content").Trim() == "" || typeid < 1 || typeid > 3 || answer == "") return H.Err("Question, type and answer are required");
    var opts = typeid == 3 ? new List<string> { "True", "False" } : new[] { "a", "b", "c", "d" }.Select(x => H.P(c, "option_" + x)).ToList();
    var q = new Quiz { id = St.Next(), courseid = H.I(c, "courseid"), typeid = typeid, content = H.P(c, "content"), answer = answer, addtime = St.Now, options = opts };
    St.A.quizzes.Add(q);
    return H.Ok(new { q.id }, "Saved");
});
T("/index.php/pptceyan/index", (c, t) =>
    H.Ok(St.A.quizzes.Where(q => q.courseid == H.I(c, "courseid")).Select(q => new { q.id, title = q.content, typename = St.TypeName(q.typeid), q.addtime })));
T("/index.php/pptceyan/detail", (c, t) =>
{
    var q = St.A.quizzes.FirstOrDefault(x => x.id == H.I(c, "questid"));
    if (q == null) return H.Err("Quiz not found");
    var (question, data) = St.QuizStats(q, H.I(c, "banjiid"));
    return new { code = "success", msg = "ok", question, data };
});
T("/index.php/ppttoupiao/addok", (c, t) =>
{
    var opts = new[] { "a", "b", "c", "d" }.Select(x => H.P(c, "option_" + x)).ToList();
    if (H.P(c, "content").Trim() == "" || opts.Any(o => o.Trim() == "")) return H.Err("Question and four options are required");
    var v = new Quiz { id = St.Next(), courseid = H.I(c, "courseid"), content = H.P(c, "content"), addtime = St.Now, options = opts };
    St.A.votes.Add(v);
    return H.Ok(new { v.id }, "Saved");
});
T("/index.php/ppttoupiao/index", (c, t) => H.Ok(St.A.votes.Where(q => q.courseid == H.I(c, "courseid")).Select(q => new { q.id, title = q.content, q.addtime })));
T("/index.php/ppttoupiao/detail", (c, t) =>
{
    var q = St.A.votes.FirstOrDefault(x => x.id == H.I(c, "questid"));
    if (q == null) return H.Err("Vote not found");
    return new { code = "success", msg = "ok", question = new { title = q.content, replynum = q.answers.Count }, data = St.Options(q, q.answers.Values) };
});
T("/index.php/pptwenda/detail", (c, t) =>
{
    var q = St.A.questions.FirstOrDefault(x => x.id == H.I(c, "questid"));
    if (q == null) return H.Err("Question not found");
    return new { code = "success", msg = "ok", question = new { title = q.content, replynum = q.replies.Count },
        data = q.replies.Select(r => new { realname = St.Stu(r.student.ToString())?.realname ?? "", r.content, r.addtime }) };
});
T("/index.php/pptfeedback/addok", (c, t) =>
{
    if (H.P(c, "content").Trim() == "") return H.Err("Feedback is empty");
    St.Feedback.Add(new { id = St.Next(), userid = t.userid, ketangid = H.I(c, "ketangid"), content = H.P(c, "content"), addtime = St.Now });
    return H.Ok(null, "Thank you for your feedback");
});
// Public: the ribbon opens the follow page without signing in.
Any("/index.php/pptguanzhu/index", c => H.Ok(new { qrcode = St.Url("follow.png") }));

// ---- xdomain: /<prefix>/<controller>/<action>; the prefix differs between callers ----
T("/{p}/addres/index", (c, t) => H.Ok(St.Courses.Where(x => x.teacherid == t.userid).Select(x => new { x.id, x.name })));
T("/{p}/addres/tree", (c, t) => St.Own(t, H.I(c, "courseid")) is Course k ? H.Ok(k.chapters.Select(St.NodeJson)) : H.Err("Course not found"));
T("/{p}/addres/resource", (c, t) => St.Res.FirstOrDefault(r => r.id == H.I(c, "resourceid")) is Resource r ? H.Ok(St.ResJson(r)) : H.Err("Resource not found"));
T("/{p}/ressearch/index", (c, t) =>
{
    string kw = H.P(c, "keyword").Trim();
    if (kw == "") return H.Err("Keyword is empty");
    var mine = St.Courses.Where(k => k.teacherid == t.userid).SelectMany(k => k.chapters).SelectMany(Ids).ToHashSet();
    return H.Ok(St.Res.Where(r => mine.Contains(r.id) && r.title.Contains(kw, StringComparison.OrdinalIgnoreCase)).Select(St.ResJson));
});
static IEnumerable<int> Ids(Node n) => n.resources.Concat(n.sections.Concat(n.knowledges).SelectMany(Ids));
T("/{p}/uploadslide/image", (c, t) =>
{
    var f = c.Request.HasFormContentType ? c.Request.Form.Files.FirstOrDefault() : null;
    if (f == null) return H.Err("No file uploaded");
    string prefix = "slides/" + t.userid + "/" + H.I(c, "courseid") + "/";
    St.Files[prefix + H.Name(f)] = H.Bytes(f);
    return new { code = "success", msg = "ok", picpreurl = St.Base + "/upload/" + prefix };
});
T("/{p}/uploadppt/index", (c, t) =>
{
    var f = c.Request.HasFormContentType ? c.Request.Form.Files.FirstOrDefault() : null;
    if (f == null) return H.Err("No file uploaded");
    int id = St.Next();
    St.Files["ppt/" + id + "/" + H.Name(f)] = H.Bytes(f);
    var u = new Upload { id = id, userid = t.userid, courseid = H.I(c, "courseid"), treeid = H.I(c, "treeid"), title = H.Name(f),
        url = St.Base + "/upload/ppt/" + id + "/" + Uri.EscapeDataString(H.Name(f)), addtime = St.Now };
    St.Ppts.Add(u);
    return H.Ok(new { u.id, u.title, filepath = u.url }, "Uploaded");
});
T("/{p}/downppt/index", (c, t) =>
    H.Ok(St.Ppts.Where(u => u.userid == t.userid && (H.I(c, "courseid") == 0 || u.courseid == H.I(c, "courseid"))).Select(u => new { u.id, u.title, filepath = u.url, u.addtime })));
T("/{p}/tongji/index", (c, t) =>
{
    int k = H.I(c, "kclassid");
    return H.Ok(St.A.homework.Where(h => h.kclassid == k && St.Own(t, h.courseid) != null).Select(h =>
        new { h.id, h.title, tijiao_done = St.Submitted(h, k).Count, tijiao_notyet = St.InClass(k).Count - St.Submitted(h, k).Count }));
});
T("/{p}/tongji/detail", (c, t) =>
{
    var h = St.A.homework.FirstOrDefault(x => x.id == H.I(c, "workid"));
    if (h == null) return H.Err("Homework not found");
    var subs = St.Submitted(h, H.I(c, "kclassid"));
    var (right, wrong) = St.Ratio(St.Marks(h, subs, -1));
    return H.Ok(new { h.title, tijiao_done = subs.Count, tijiao_notyet = St.InClass(H.I(c, "kclassid")).Count - subs.Count, ratio_right = right, ratio_wrong = wrong });
});
T("/{p}/tongji/questratio", (c, t) =>
{
    var h = St.A.homework.FirstOrDefault(x => x.id == H.I(c, "workid"));
    if (h == null) return H.Err("Homework not found");
    var subs = St.Submitted(h, H.I(c, "kclassid"));
    return H.Ok(h.questions.Select((q, i) =>
    {
        var (right, wrong) = St.Ratio(St.Marks(h, subs, i));
        return new { q.id, q.title, typename = St.TypeName(q.typeid), ratio_right = right, ratio_wrong = wrong };
    }));
});
// The voice history is posted without an apikey: the caller sends userid and username.
Any("/{p}/voice2text/saveok", c =>
{
    var t = St.ByName(H.P(c, "userid"), H.P(c, "username"));
    if (t == null) return H.Err("Unknown user");
    var v = St.Voices.FirstOrDefault(x => x.token == H.P(c, "token") && x.userid == t.userid);
    if (v == null) St.Voices.Add(v = new Voice { id = St.Next(), userid = t.userid, token = H.P(c, "token"), addtime = St.Now });
    (v.courseid, v.kclassid, v.content, v.fanyi) = (H.I(c, "courseid"), H.I(c, "banjiid"), H.P(c, "content"), H.P(c, "fanyi"));
    return H.Ok(new { v.id }, "Saved");
});
T("/{p}/voice2text/index", (c, t) =>
    H.Ok(St.Voices.Where(v => v.userid == t.userid && (H.I(c, "courseid") == 0 || v.courseid == H.I(c, "courseid"))).Reverse().Select(v => new { v.id, v.content, v.fanyi, v.addtime })));
// Live streams (/apiv3/...): numeric code and status; the caller sends userid but no apikey.
Any("/{p}/zhibonew/add", c =>
{
    if (!St.U.teachers.Any(x => x.userid == H.I(c, "userid"))) return new { code = 403, status = "", msg = "Unknown user" };
    St.Streams[H.I(c, "courseid") + "_" + H.I(c, "classid")] = H.P(c, "url");
    return new { code = 200, status = "ONGOING", msg = "ok" };
});
Any("/{p}/zhibocx/status", c =>
{
    if (!St.U.teachers.Any(x => x.userid == H.I(c, "userid"))) return new { code = 403, status = "", msg = "Unknown user" };
    return new { code = 200, status = St.Streams.ContainsKey(H.I(c, "courseid") + "_" + H.I(c, "classid")) ? "ONGOING" : "IDLE", msg = "ok" };
});

// ---- files, uploads, generated sign-in codes, update ----
app.MapGet("/files/{**path}", (string path) =>
{
    string f = Path.GetFullPath(Path.Combine(St.Dir, "files", path));
    return f.StartsWith(Path.Combine(St.Dir, "files")) && File.Exists(f) ? Results.File(f, H.Mime(f)) : Results.NotFound();
});
app.MapGet("/upload/{**key}", (string key) => { lock (St.Lock) return St.Files.TryGetValue(key, out var b) ? Results.File(b, H.Mime(key)) : Results.NotFound(); });
app.MapGet("/qrcode/{name}", (string name) => Results.File(Png.Code(Path.GetFileNameWithoutExtension(name)), "image/png"));
app.MapGet("/{a}/{b}/config.json", () => { lock (St.Lock) return H.Json(new { St.Sv.update.vercode, St.Sv.update.version, zipurl = St.Base + "/update/huaketang_v" + St.Sv.update.version + ".zip" }); });
app.MapGet("/update/{name}", () =>
{
    var ms = new MemoryStream();
    ZipFile.CreateFromDirectory(Path.Combine(St.Dir, "update"), ms);
    return Results.File(ms.ToArray(), "application/zip");
});

StudentSide.Map(app);
Sockets.Map(app);

app.Start();
var addr = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
St.Port = new Uri(addr.Replace("://+", "://localhost").Replace("://*", "://localhost")).Port;
St.Base = "http://127.0.0.1:" + St.Port;
Console.WriteLine("Classroom server stand-in listening on " + St.Base);
app.WaitForShutdown();

static class H
{
    // Non-ASCII text is written as it is, in UTF-8, as the school's server sends it.
    static readonly JsonSerializerOptions Opts = new() { IncludeFields = true, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
    public static string P(HttpContext c, string k)
    {
        if (c.Request.Query.TryGetValue(k, out var q)) return q.ToString();
        return c.Request.HasFormContentType && c.Request.Form.TryGetValue(k, out var f) ? f.ToString() : "";
    }
    public static int I(HttpContext c, string k) => int.TryParse(P(c, k), out int v) ? v : 0;
    public static string JsonText(object o) => JsonSerializer.Serialize(o, Opts);
    public static IResult Json(object o) => Results.Text(JsonText(o), "application/json; charset=utf-8");
    public static IResult Out(object o) => o as IResult ?? Json(o);
    public static object Ok(object data, string msg = "ok") => new { code = "success", msg, data };
    public static object Err(string msg) => new { code = "error", msg };
    public static string Name(IFormFile f) => f.FileName.Split('/', '\\').Last();
    public static byte[] Bytes(IFormFile f) { var ms = new MemoryStream(); f.CopyTo(ms); return ms.ToArray(); }
    public static string Mime(string f) => new Microsoft.AspNetCore.StaticFiles.FileExtensionContentTypeProvider().TryGetContentType(f, out var m) ? m : "application/octet-stream";
}

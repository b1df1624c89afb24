// Students' side of the classroom server stand-in (see Program.cs), the interaction pages the
// ribbon opens, and the translation stand-in. Student routes take `student` (username or id).
using System.Net;
using System.Text;

static class StudentSide
{
    static void R(WebApplication app, string pattern, Func<HttpContext, object> f) =>
        app.MapMethods(pattern, new[] { "GET", "POST" }, (HttpContext c) => { lock (St.Lock) return H.Out(f(c)); });

    static bool Takes(int courseid, Student s) => St.Course(courseid)?.classes.Any(k => k.id == s.kclassid) == true;

    // Runs f for a known student of the given course, else an error.
    static object As(HttpContext c, int courseid, Func<Student, object> f)
    {
        var s = St.Stu(H.P(c, "student"));
        if (s == null) return H.Err("Unknown student");
        return Takes(courseid, s) ? f(s) : H.Err("The student does not take this course");
    }

    public static void Map(WebApplication app)
    {
        R(app, "/student/sign", c =>
        {
            var l = St.Lessons.FirstOrDefault(x => x.open && x.vfcode == H.P(c, "code"));
            if (l == null) return H.Err("No open lesson with this code");
            var s = St.Stu(H.P(c, "student"));
            if (s == null || s.kclassid != l.kclassid) return H.Err("The student is not in this lesson's class");
            l.signed.TryAdd(s.userid, St.Now);
            return H.Ok(new { ketangid = l.id, signtime = l.signed[s.userid] }, "Signed in");
        });
        R(app, "/student/ceyan", c => Answer(c, St.A.quizzes));
        R(app, "/student/toupiao", c => Answer(c, St.A.votes));
        R(app, "/student/ask", c => As(c, H.I(c, "courseid"), s =>
        {
            if (H.P(c, "content").Trim() == "") return H.Err("Question is empty");
            var q = new Question { id = St.Next(), courseid = H.I(c, "courseid"), student = s.userid, content = H.P(c, "content"), addtime = St.Now };
            St.A.questions.Add(q);
            return H.Ok(new { q.id });
        }));
        R(app, "/student/reply", c =>
        {
            var q = St.A.questions.FirstOrDefault(x => x.id == H.I(c, "questid"));
            if (q == null) return H.Err("Question not found");
            return As(c, q.courseid, s =>
            {
                if (H.P(c, "content").Trim() == "") return H.Err("Answer is empty");
                q.replies.Add(new Reply { student = s.userid, content = H.P(c, "content"), addtime = St.Now });
                return H.Ok(new { replynum = q.replies.Count });
            });
        });
        // answers: one per question in order, comma separated, e.g. answers=B,AC,A
        R(app, "/student/homework", c =>
        {
            var h = St.A.homework.FirstOrDefault(x => x.id == H.I(c, "workid"));
            var s = St.Stu(H.P(c, "student"));
            if (h == null || s == null || s.kclassid != h.kclassid) return H.Err("Unknown homework or student not in its class");
            var a = H.P(c, "answers").Split(',').Select(St.Norm).ToList();
            if (a.Count != h.questions.Count) return H.Err("Give " + h.questions.Count + " answers");
            h.results[s.userid.ToString()] = a;
            return H.Ok(null, "Handed in");
        });
        // Files come as multipart fields (any name); without files the post is text only.
        R(app, "/student/space", c => As(c, H.I(c, "courseid"), s =>
        {
            var item = new SpaceItem { id = St.Next(), courseid = H.I(c, "courseid"), kclassid = s.kclassid, student = s.userid, content = H.P(c, "content"), link = H.P(c, "link"), addtime = St.Now };
            foreach (var f in c.Request.HasFormContentType ? c.Request.Form.Files : Enumerable.Empty<IFormFile>())
            {
                string key = "space/" + item.id + "/" + H.Name(f);
                St.Files[key] = H.Bytes(f);
                item.files.Add(St.Base + "/upload/space/" + item.id + "/" + Uri.EscapeDataString(H.Name(f)));
            }
            St.A.space.Add(item);
            return H.Ok(new { item.id });
        }));
        R(app, "/student/barrage", c =>
        {
            Sockets.ToRoom(St.Room(H.I(c, "courseid")), H.JsonText(new { type = "say", to_client_id = "all", to_client_name = "all", content = H.P(c, "content") }), null);
            return H.Ok(null, "Sent");
        });
        // type=slide&content=next|prev|start|stop, type=playonppt&playtype=ceyan_result&playobjectid=1, type=stoponppt
        R(app, "/student/command", c =>
        {
            string type = H.P(c, "type");
            object m = type switch
            {
                "slide" => new { type, content = H.P(c, "content") },
                "playonppt" => new { type, playtype = H.P(c, "playtype"), playobjectid = H.P(c, "playobjectid") },
                "stoponppt" => new { type },
                _ => null
            };
            if (m == null) return H.Err("type must be slide, playonppt or stoponppt");
            Sockets.ToRoom(St.Room(H.I(c, "courseid")), H.JsonText(m), null);
            return H.Ok(null, "Sent");
        });
        R(app, "/student/messages", c => H.Ok(Sockets.Log.GetValueOrDefault(St.Room(H.I(c, "courseid")), new List<string>()).ToList()));
        R(app, "/student/feedback", c => H.Ok(St.Feedback));
        R(app, "/student/publish_update", c =>
        {
            if (H.I(c, "vercode") <= 0 || H.P(c, "version") == "") return H.Err("vercode and version are required");
            St.Sv.update = new Update { vercode = H.I(c, "vercode"), version = H.P(c, "version") };
            return H.Ok(St.Sv.update, "Published");
        });

        app.MapGet("/classroom/autologin/index", (HttpContext c) => { lock (St.Lock) return Results.Content(Page(c), "text/html; charset=utf-8"); });
        app.MapGet("/api/trans/vip/translate", (HttpContext c) =>
        {
            string q = H.P(c, "q"), appid = H.P(c, "appid"), to = H.P(c, "to"), from = H.P(c, "from");
            if (!St.Sv.translate_keys.TryGetValue(appid, out string key)) return H.Json(new { error_code = "52003", error_msg = "UNAUTHORIZED USER" });
            if (St.Md5(appid + q + H.P(c, "salt") + key) != H.P(c, "sign")) return H.Json(new { error_code = "54001", error_msg = "Invalid Sign" });
            // The real translation service detects the source language from the text; in this stub
            // "auto" only becomes zh when any character is above 127, and en otherwise.
            if (from == "auto") from = q.Any(ch => ch > 127) ? "zh" : "en";
            // The real service returns an actual translation; in this stub dst is always q with
            // "[" + to + "] " put in front, so q=Hello, to=zh gives "[zh] Hello".
            return H.Json(new { from, to, trans_result = new[] { new { src = q, dst = "[" + to + "] " + q } } });
        });
    }

    static object Answer(HttpContext c, List<Quiz> list)
    {
        var q = list.FirstOrDefault(x => x.id == H.I(c, "questid"));
        if (q == null) return H.Err("Not found");
        return As(c, q.courseid, s =>
        {
            string a = St.Norm(H.P(c, "answer"));
            if (a == "" || a.Any(ch => ch - 'A' >= q.options.Count) || (q.typeid != 2 && a.Length > 1)) return H.Err("Invalid answer");
            q.answers[s.userid.ToString()] = a;
            return H.Ok(new { q.id, answer = a });
        });
    }

    // The Q&A, quiz and vote page of a course (hudong=wenda|ceyan|toupiao), from the same state.
    static string Page(HttpContext c)
    {
        string E(object o) => WebUtility.HtmlEncode(o?.ToString() ?? "");
        var b = new StringBuilder("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>Classroom</title></head><body>");
        var course = St.Course(H.I(c, "courseid"));
        string hudong = H.P(c, "hudong");
        if (St.ByName(H.P(c, "userid"), H.P(c, "username")) == null || course == null) return b + "<p>Please sign in again.</p></body></html>";
        b.Append("<h2>").Append(E(course.name)).Append(" - ").Append(E(St.ClassName(H.I(c, "banjiid")))).Append("</h2><ol>");
        if (hudong == "wenda")
            foreach (var q in St.A.questions.Where(x => x.courseid == course.id))
            {
                b.Append("<li><b>").Append(E(q.content)).Append("</b> (").Append(E(St.Stu(q.student.ToString())?.realname)).Append(", ").Append(q.addtime).Append(")<ul>");
                foreach (var r in q.replies) b.Append("<li>").Append(E(St.Stu(r.student.ToString())?.realname)).Append(": ").Append(E(r.content)).Append("</li>");
                b.Append("</ul></li>");
            }
        else if (hudong == "ceyan" || hudong == "toupiao")
            foreach (var q in (hudong == "ceyan" ? St.A.quizzes : St.A.votes).Where(x => x.courseid == course.id))
            {
                b.Append("<li><b>").Append(E(q.content)).Append("</b> [").Append(St.TypeName(q.typeid)).Append("] ").Append(q.answers.Count).Append(" answered<ul>");
                for (int i = 0; i < q.options.Count; i++)
                    b.Append("<li>").Append(St.Letter(i)).Append(". ").Append(E(q.options[i])).Append(" - ").Append(q.answers.Values.Count(a => a.Contains(St.Letter(i))))
                     .Append(q.answer.Contains(St.Letter(i)) ? " (right answer)" : "").Append("</li>");
                b.Append("</ul></li>");
            }
        else b.Append("<li>Unknown page: ").Append(E(hudong)).Append("</li>");
        return b.Append("</ol></body></html>").ToString();
    }
}

// A stand-in for the article site, which can't be reached from here. It serves only the pages
// that CPExtractor reads, on http://127.0.0.1:<port>/, made from site-data.txt beside it and the
// session cookie. site-data.txt holds one record a line:
//   member|email|password|name|full name
//   article|member's name|title|posted|views|rating|body HTML
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace CodeProjectSite
{
public static class Program
{
    class Member { public string email, password, name, fullName; }
    class Article { public string member, title, posted, body; public int views; public double rating; }

    static string folder = AppDomain.CurrentDomain.BaseDirectory;
    static List<Member> members = new List<Member>();
    static List<Article> articles = new List<Article>();
    static Dictionary<string, Member> sessions = new Dictionary<string, Member>();

    public static void Main(string[] args)
    {
        foreach(string line in File.ReadAllLines(Path.Combine(folder, "site-data.txt")))
        {
            string[] f = line.Split('|');
            if(f[0] == "member")
                members.Add(new Member { email = f[1], password = f[2], name = f[3], fullName = f[4] });
            else if(f[0] == "article")
                articles.Add(new Article { member = f[1], title = f[2], posted = f[3], views = int.Parse(f[4]),
                    rating = double.Parse(f[5], CultureInfo.InvariantCulture), body = f[6] });
        }

        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
        listener.Start();
        Console.WriteLine("Serving on http://127.0.0.1:" + args[0] + "/");
        while(true)
        {
            HttpListenerContext c = listener.GetContext();
            try
            { serve(c); }
            catch(Exception ex)
            {
                Console.WriteLine(ex);
                c.Response.StatusCode = 500;
            }
            c.Response.Close();
        }
    }

    static void serve(HttpListenerContext c)
    {
        string page = c.Request.Url.AbsolutePath.TrimStart('/');
        Cookie cookie = c.Request.Cookies["session"];
        Member member = null;
        if(cookie != null)
            sessions.TryGetValue(cookie.Value, out member);

        string content;
        if(page == "login" && c.Request.HttpMethod == "POST")
        {
            Dictionary<string, string> form = new StreamReader(c.Request.InputStream).ReadToEnd().Split('&')
                .Select(p => p.Split('=')).Where(p => p.Length == 2)
                .ToDictionary(p => p[0], p => Uri.UnescapeDataString(p[1].Replace('+', ' ')));
            member = members.Find(m => form.ContainsKey("Email") && m.email == form["Email"] &&
                form.ContainsKey("Password") && m.password == form["Password"]);
            if(member == null)
                content = loginForm("Wrong email or password.");
            else
            {
                string id = Guid.NewGuid().ToString("N");
                sessions[id] = member;
                // Mono's HttpListenerResponse.SetCookie doesn't reach the client; the header does.
                c.Response.AddHeader("Set-Cookie", "session=" + id + "; path=/");
                content = "<p>Welcome back!</p><a href=\"articles\">My articles</a>";
            }
        }
        else if(page == "login")
            content = loginForm("");
        else if(page == "logout")
        {
            if(cookie != null)
                sessions.Remove(cookie.Value);
            member = null;
            content = "<p>You are signed out.</p>";
        }
        else if(page == "articles" && member != null)
        {
            StringBuilder list = new StringBuilder("<h2><span id=\"memberName\">" + WebUtility.HtmlEncode(member.name) + "</span>'s articles</h2>\n");
            List<Article> own = articles.FindAll(a => a.member == member.name);
            foreach(Article a in own)
                list.AppendFormat(CultureInfo.InvariantCulture,
                    "<div><a class=\"title\" href=\"article?id={0}\">{1}</a> <span class=\"info\">Posted {2}, {3} views, rated {4:0.00}</span></div>\n",
                    articles.IndexOf(a) + 1, WebUtility.HtmlEncode(a.title), a.posted, a.views, a.rating);
            list.AppendFormat(CultureInfo.InvariantCulture, "<div id=\"avgRating\">Average article rating: {0:0.00}</div>",
                own.Count > 0 ? own.Average(a => a.rating) : 0);
            content = list.ToString();
        }
        else if(page == "article" && int.TryParse(c.Request.QueryString["id"], out int index) &&
            index > 0 && index <= articles.Count)
        {
            Article a = articles[index - 1];
            content = "<h1>" + WebUtility.HtmlEncode(a.title) + "</h1>\n<!-- Start Article -->" + a.body + "<!-- End Article -->";
        }
        else if(page.StartsWith("images/") && File.Exists(Path.Combine(folder, page)))
        {
            c.Response.ContentType = "image/png";
            byte[] image = File.ReadAllBytes(Path.Combine(folder, page));
            c.Response.OutputStream.Write(image, 0, image.Length);
            return;
        }
        else
        {
            c.Response.StatusCode = 404;
            content = "<p>Page not found.</p>";
        }

        string html = "<html><head><title>Articles</title></head><body>\n" +
            (member != null ? "<span id=\"memberFullName\">" + WebUtility.HtmlEncode(member.fullName) +
                "</span> <a href=\"logout\">Sign out</a>\n" : "<a href=\"login\">Sign in</a>\n") +
            content + "\n</body></html>";
        byte[] data = Encoding.UTF8.GetBytes(html);
        c.Response.ContentType = "text/html; charset=utf-8";
        c.Response.OutputStream.Write(data, 0, data.Length);
    }

    static string loginForm(string error)
    {
        return "<div class=\"error\">" + error + "</div>\n<form method=\"post\" action=\"login\">" +
            "<input type=\"text\" name=\"Email\" /><input type=\"password\" name=\"Password\" />" +
            "<input type=\"submit\" value=\"Sign in\" /></form>";
    }
}
}

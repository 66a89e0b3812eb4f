/*
 * Signs a member into the article site, lists their articles and fetches one article's body with
 * its images. It loads pages over HTTP and pulls values out of the HTML with regular expressions.
 * login, logout and loadArticle each hand their work to run for a pool thread; that work sets the
 * public fields and navigatedFor, then calls the matching After_ callback through report on the
 * form's thread. All requests share one CookieContainer, so the session cookie from the login post
 * carries into the list, article and logout requests. loadArticle relies on the articles list that
 * login fills.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using CodeProjectArticleEditor.Properties;

namespace CodeProjectArticleEditor
{
/// <summary>
/// Reads the member's pages from the article site at Settings.SiteUrl. Each request runs off the
/// UI thread; the callbacks and message boxes run on the form's thread.
/// </summary>
public class CPExtractor
{
    public enum NavigatedFor { Nothing, LoginPage, Login, ArticleList, LogoutPage, AnArticle }

    public class Article
    {
        public string name;
        public string info;
        public string url;
    }

    public string memberName;
    public string memberFullName;
    public int articleCount;
    public string avgArRating;
    public List<Article> articles = new List<Article>();
    public bool isLoggedIn;
    public NavigatedFor navigatedFor = NavigatedFor.Nothing;
    public string lastLoadedArticleContent;

    public Action After_LoadLoginPage;
    public Action After_Login;
    public Action After_LoadArticleList;
    public Action After_LoadLogoutPage;
    public Action After_LoadAnArticle;

    // A signed-in page shows the member's full name.
    const string memberFullNamePattern = "<span id=\"memberFullName\">(.*?)</span>";

    Form form;
    CookieContainer cookies = new CookieContainer();

    public CPExtractor(Form form)
    {
        this.form = form;
    }

    public void login(string email, string password)
    {
        run(() =>
            {
                Uri loginUri = siteUri("login");
                string page;
                try
                { page = loadPage(loginUri, null); }
                catch
                {
                    navigatedFor = NavigatedFor.Nothing;
                    report(After_LoadLoginPage);
                    return;
                }
                navigatedFor = NavigatedFor.LoginPage;
                report(After_LoadLoginPage);

                // The email and password go to the action of the page's login form.
                try
                {
                    page = loadPage(new Uri(loginUri, find(page, "<form[^>]*\\saction=\"([^\"]*)\"")),
                        "Email=" + Uri.EscapeDataString(email) + "&Password=" + Uri.EscapeDataString(password));
                    memberFullName = find(page, memberFullNamePattern);
                }
                catch
                { memberFullName = null; }
                isLoggedIn = memberFullName != null;
                navigatedFor = NavigatedFor.Login;
                report(After_Login);
                if(!isLoggedIn)
                    return;

                // Not guarded: a failure here reaches run's message box, After_LoadArticleList
                // isn't called, and isLoggedIn stays true.
                page = loadPage(siteUri("articles"), null);
                memberName = find(page, "<span id=\"memberName\">(.*?)</span>");
                avgArRating = find(page, "<div id=\"avgRating\">(.*?)</div>") ?? "";
                articles.Clear();
                // Without Singleline, each title and info must be on one line. The groups are
                // HTML-decoded but not trimmed, so the title "Tips &amp; Tricks" gives the name
                // "Tips & Tricks".
                foreach(Match m in Regex.Matches(page,
                    "<a class=\"title\" href=\"([^\"]*)\">(.*?)</a>\\s*<span class=\"info\">(.*?)</span>"))
                    articles.Add(new Article { url = WebUtility.HtmlDecode(m.Groups[1].Value),
                        name = WebUtility.HtmlDecode(m.Groups[2].Value),
                        info = WebUtility.HtmlDecode(m.Groups[3].Value) });
                articleCount = articles.Count;
                navigatedFor = NavigatedFor.ArticleList;
                report(After_LoadArticleList);
            });
    }

    public void logout()
    {
        run(() =>
            {
                try
                {
                    // A failed request leaves isLoggedIn unchanged and sets Nothing; the callback
                    // runs either way.
                    isLoggedIn = find(loadPage(siteUri("logout"), null), memberFullNamePattern) != null;
                    navigatedFor = NavigatedFor.LogoutPage;
                }
                catch
                { navigatedFor = NavigatedFor.Nothing; }
                report(After_LoadLogoutPage);
            });
    }

    /// <summary>
    /// Takes the body of an article and saves its images into path, which ends with a backslash.
    /// Each img src then names the saved file.
    /// </summary>
    public void loadArticle(int index, string path)
    {
        run(() =>
            {
                Uri articleUri = new Uri(siteUri(""), articles[index].url);
                // Singleline lets the body span lines, and the lazy group ends at the first end
                // marker. Without both markers the exception goes to run and no callback follows.
                Match body = Regex.Match(loadPage(articleUri, null),
                    "<!-- Start Article -->(.*?)<!-- End Article -->", RegexOptions.Singleline);
                if(!body.Success)
                    throw new Exception("The article's body couldn't be found.");

                // Each double-quoted src, in any letter case, is resolved against the article's
                // address, downloaded and saved under the last segment of its path, with any query
                // dropped. The src "images/diagram.png" is saved as path + "diagram.png" and
                // becomes "diagram.png". Images that share a file name write one file, the later
                // replacing the earlier.
                lastLoadedArticleContent = Regex.Replace(body.Groups[1].Value,
                    "(<img[^>]*\\ssrc=\")([^\"]*)", m =>
                    {
                        Uri image = new Uri(articleUri, WebUtility.HtmlDecode(m.Groups[2].Value));
                        string name = Path.GetFileName(image.LocalPath);
                        File.WriteAllBytes(path + name, load(image, null));
                        return m.Groups[1].Value + name;
                    }, RegexOptions.IgnoreCase);
                navigatedFor = NavigatedFor.AnArticle;
                report(After_LoadAnArticle);
            });
    }

    Uri siteUri(string page)
    {
        return new Uri(new Uri(Settings.Default.SiteUrl), page);
    }

    static string find(string html, string pattern)
    {
        Match m = Regex.Match(html, pattern, RegexOptions.Singleline);
        return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value.Trim()) : null;
    }

    /// <summary>
    /// Gets the resource, or posts the form data when postData is given, within the session's
    /// cookies.
    /// </summary>
    byte[] load(Uri uri, string postData)
    {
        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
        // Sharing the container stores the cookies each response sets and sends them on later
        // requests; without it no session would carry over.
        request.CookieContainer = cookies;
        if(postData != null)
        {
            byte[] data = Encoding.UTF8.GetBytes(postData);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            using(Stream s = request.GetRequestStream())
                s.Write(data, 0, data.Length);
        }

        using(WebResponse response = request.GetResponse())
        using(MemoryStream m = new MemoryStream())
        {
            response.GetResponseStream().CopyTo(m);
            return m.ToArray();
        }
    }

    string loadPage(Uri uri, string postData)
    {
        return Encoding.UTF8.GetString(load(uri, postData));
    }

    void report(Action callback)
    {
        // Invoke blocks the pool thread until the callback returns, so the worker changes no
        // fields while the callback reads them.
        if(callback != null)
            form.Invoke(callback);
    }

    /// <summary>
    /// Runs the work on a pool thread. A failure is shown in a message box owned by the form.
    /// </summary>
    void run(Action work)
    {
        ThreadPool.QueueUserWorkItem(state =>
            {
                // Catching here keeps an exception on a pool thread from ending the process; the
                // failed step's callback is then never called.
                try
                { work(); }
                catch(Exception ex)
                {
                    form.Invoke((Action)(() => MessageBox.Show(form, "Error: " + ex.Message,
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand)));
                }
            });
    }
}
}

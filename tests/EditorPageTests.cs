/*
 * Runs the editor page in headless Chromium. A copy of Editor.htm gets a script that points its
 * base element at the images folder, fills EditorArea with a paragraph and an image, and calls
 * prepare(). On CKEditor's instanceReady the script writes getHTMLData()'s result and the image's
 * natural width into a pre element, which the test reads from the DOM that Chromium dumps.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace CodeProjectArticleEditor.Tests
{
/// <summary>
/// Mono's WebBrowser has no engine here, so the editor page is tried in headless Chromium, with
/// the steps that frmMain.showTheEditor takes.
/// </summary>
public class EditorPageTests
{
    [Fact]
    public void PrepareMakesAnEditorWhoseImagesResolveAgainstTheBaseAndGetHTMLDataReturnsItsHTML()
    {
        string folder = AppDomain.CurrentDomain.BaseDirectory;
        string page = Path.Combine(folder, "RequiredFiles", "EditorTest.htm");
        File.WriteAllText(page, File.ReadAllText(Path.Combine(folder, "RequiredFiles", "Editor.htm")).Replace("</body>",
            "<script>\ndocument.getElementsByTagName('base')[0].setAttribute('href', '" + new Uri(Path.Combine(folder, "images")) + "/');\n" +
            "document.getElementById('EditorArea').innerHTML = '<p>Hello <b>there</b></p><img src=\"diagram.png\" />';\n" +
            "prepare();\n" +
            "CKEDITOR.instances.EditorArea.on('instanceReady', function () {\n" +
            "  var image = CKEDITOR.instances.EditorArea.document.getElementsByTag('img').getItem(0).$;\n" +
            "  var output = document.createElement('pre');\n" +
            "  output.id = 'output';\n" +
            "  output.textContent = getHTMLData() + '|' + image.naturalWidth;\n" +
            "  document.body.appendChild(output);\n" +
            "});\n</script>\n</body>"));
        // --dump-dom prints the DOM once the 20000 ms virtual time budget is spent, which gives
        // CKEditor's timers time to load and fire instanceReady. The separate user-data-dir keeps
        // any existing profile out.
        ProcessStartInfo start = new ProcessStartInfo("chromium", "--headless --no-sandbox --disable-gpu " +
            "--no-first-run --disable-background-networking --disable-component-update --disable-sync " +
            "--user-data-dir=" + Path.Combine(Path.GetTempPath(), "cpae-tests", "chromium") +
            " --virtual-time-budget=20000 --dump-dom " + new Uri(page));
        start.UseShellExecute = false;
        start.RedirectStandardOutput = true;
        using(Process chromium = Process.Start(start))
        {
            string dom = chromium.StandardOutput.ReadToEnd();
            chromium.WaitForExit();
            Match output = Regex.Match(dom, "<pre id=\"output\">(.*?)</pre>", RegexOptions.Singleline);
            // If the pre is missing, instanceReady never fired, and the whole DOM becomes the
            // failure message.
            Assert.True(output.Success, dom);
            // CKEditor puts the image in a paragraph of its own. A natural width of 0 would mean
            // the image didn't load through the base address.
            Assert.Equal("<p>Hello <b>there</b></p>\n\n<p><img src=\"diagram.png\" /></p>\n|64",
                WebUtility.HtmlDecode(output.Groups[1].Value));
        }
    }
}
}

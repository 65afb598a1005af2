using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Web;

namespace BralaRia.WebSite
{
    /// <summary>
    /// The code's links spell folders and pages in other cases than the files have
    /// (games/ for Games/, MarkSix for marksix): a request for a path that does not exist as
    /// written is served from the file whose path differs only in case.
    /// </summary>
    public class PathCaseModule : IHttpModule
    {
        static readonly ConcurrentDictionary<string, string> found = new ConcurrentDictionary<string, string>();

        public void Init(HttpApplication app)
        {
            app.BeginRequest += (sender, e) =>
            {
                HttpRequest req = app.Context.Request;
                string real = found.GetOrAdd(req.Path, Resolve);
                if (real != req.Path) app.Context.RewritePath(real, "", req.Url.Query.TrimStart('?'));
            };
        }

        static string Resolve(string path)
        {
            string dir = HttpRuntime.AppDomainAppPath, result = "";
            foreach (string part in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string exact = Path.Combine(dir, part);
                string match = File.Exists(exact) || Directory.Exists(exact) ? exact
                    : Directory.Exists(dir) ? Directory.EnumerateFileSystemEntries(dir).FirstOrDefault(f => string.Equals(Path.GetFileName(f), part, StringComparison.OrdinalIgnoreCase)) : null;
                if (match == null) return path;
                dir = match;
                result += "/" + Path.GetFileName(match);
            }
            return result == "" ? path : result;
        }

        public void Dispose() { }
    }
}

// A plain stand-in for the program's sign-in and market-data server, which is not here (sign-in
// services are not rebuilt). It answers, on this machine, the requests that the program's start
// and login make, from the files in its data folder (SignInServerData beside it). It is not part
// of the program; the program finds it through the addresses of its "Lang" tables
// (Lang/Api.lang and Lang/Ui.lang beside the program), which point at this machine.
//
//   mono SignInServer.exe [port]        (8780 when no port is given)
//
// Each handler is a static method with a [Path] attribute, in the files beside this one; it takes
// the request (its body and headers) and returns the body of the answer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;

namespace SignInServer
{
    [AttributeUsage(AttributeTargets.Method)]
    public class PathAttribute : Attribute
    {
        public PathAttribute(string path) { Path = path; }

        public string Path { get; private set; }

        /// <summary>A query parameter that the requests of this handler carry: a handler with one answers
        /// its path before the one without, when the request has that parameter (one address, several requests).</summary>
        public string Query { get; set; }
    }

    public class Request
    {
        public HttpListenerRequest Http;
        public string Body = "";

        /// <summary>The answer's status (200 unless the handler sets another), and the answer itself,
        /// on which a handler may set cookies or a redirect's Location.</summary>
        public int Status = 200;
        public HttpListenerResponse Response;

        /// <summary>The answer's content type (a handler of a page sets its own).</summary>
        public string ContentType = "application/json; charset=utf-8";

        /// <summary>The body as it came (a multipart upload carries files).</summary>
        public byte[] Raw = new byte[0];

        /// <summary>The part of the path after the handler's own path ("" when the path is the handler's).</summary>
        public string Rest = "";

        /// <summary>This server's own address (scheme, host and port) as the program reached it, and the
        /// folder its handlers answer under, for the addresses it hands on.</summary>
        public string BaseUrl { get { return Http.Url.GetLeftPart(UriPartial.Authority) + Program.Folder; } }
    }

    public static class Program
    {
        /// <summary>
        /// The program signs each request from the "dll" of its address on (RestSharpService.GetSigningParam),
        /// so the addresses it is given stand under this folder; a handler answers with or without it.
        /// </summary>
        public const string Folder = "/SignInServer.dll";

        public static readonly string DataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SignInServerData");

        /// <summary>The handlers by path (the login answer hands on the addresses of those it has).</summary>
        public static readonly Dictionary<string, MethodInfo> Handlers = new Dictionary<string, MethodInfo>(StringComparer.OrdinalIgnoreCase);

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8780;
            foreach (MethodInfo method in typeof(Program).Assembly.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
                foreach (PathAttribute path in method.GetCustomAttributes(typeof(PathAttribute), false))
                    Handlers[path.Query == null ? path.Path : path.Path + "?" + path.Query] = method;

            var listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("SignInServer listening on port " + port);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                System.Threading.ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        static void Answer(HttpListenerContext context)
        {
            int status = 200;
            byte[] body;
            string contentType = "application/json; charset=utf-8";
            string path = context.Request.Url.AbsolutePath;
            if (path.StartsWith(Folder + "/", StringComparison.OrdinalIgnoreCase))
                path = path.Substring(Folder.Length);
            try
            {
                string rest;
                MethodInfo handler = Find(path, out rest, context.Request.QueryString);
                if (handler == null)
                {
                    status = 404;
                    body = Encoding.UTF8.GetBytes("{\"Success\":false}");
                }
                else
                {
                    Request request = Read(context.Request);
                    request.Rest = rest;
                    request.Response = context.Response;
                    object answer = handler.Invoke(null, new object[] { request });
                    body = answer as byte[] ?? Encoding.UTF8.GetBytes(answer as string ?? "");
                    status = request.Status;
                    contentType = request.ContentType;
                }
            }
            catch (Exception ex)
            {
                status = 500;
                body = Encoding.UTF8.GetBytes((ex.InnerException ?? ex).Message);
            }
            Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + " -> " + status);
            try
            {
                context.Response.StatusCode = status;
                context.Response.ContentType = contentType;
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
            catch (Exception ex) when (ex is ObjectDisposedException || ex is HttpListenerException || ex is IOException)
            {
                // The client went away before its answer: the server goes on.
            }
        }

        /// <summary>
        /// The handler of a path: the one of that path, else the one whose path is the longest that
        /// the path starts with (followed by "/"), which gets the rest; null when there is none. Of a
        /// path's handlers, one whose query parameter the request has comes first.
        /// </summary>
        public static MethodInfo Find(string path, out string rest, System.Collections.Specialized.NameValueCollection query = null)
        {
            path = path.TrimEnd('/');
            for (string head = path; head.Length > 0; head = head.Substring(0, Math.Max(0, head.LastIndexOf('/'))))
            {
                MethodInfo handler = null;
                if (query != null)
                    foreach (string name in query.AllKeys)
                        if (name != null && Handlers.TryGetValue(head + "?" + name, out handler))
                            break;
                if (handler != null || Handlers.TryGetValue(head, out handler))
                {
                    rest = path.Substring(head.Length).TrimStart('/');
                    return handler;
                }
            }
            rest = "";
            return null;
        }

        static Request Read(HttpListenerRequest http)
        {
            var request = new Request { Http = http };
            using (var body = new MemoryStream())
            {
                http.InputStream.CopyTo(body);
                request.Raw = body.ToArray();
            }
            request.Body = Encoding.UTF8.GetString(request.Raw);
            return request;
        }

        /// <summary>A file of the data folder, as text.</summary>
        public static string Data(string name)
        {
            return File.ReadAllText(Path.Combine(DataFolder, name));
        }

        /// <summary>The lines of a data file, trimmed, without empty lines and "#" comments.</summary>
        public static string[] DataLines(string name)
        {
            return Data(name).Split('\n').Select(line => line.Trim()).Where(line => line.Length > 0 && !line.StartsWith("#")).ToArray();
        }
    }
}

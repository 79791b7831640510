// A part of the sign-in stand-in: the workspaces kept on the server. The cloud workspaces
// (CloudWorkSpaceHttpRequests on LINK_WORK_SPACEON_CLOUD_BASE: upload, list, download, update,
// share, delete, the author's profile) and the secured workspaces
// (WorkSpaceHttpRequests.UploadSecuredWorkSpaceFileHttpRequest on LINK_UPLOAD_SECURED_MARKET_WATCH_PAGES).
// They are kept in memory while the server runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace SignInServer
{
    public static class WorkSpacesHandlers
    {
        class CloudWorkSpace
        {
            public string Id, Owner, Title, Description = "", NickName = "";
            public DateTime Updated;
            public byte[] File, Image;
            public int Downloads;
            public List<JObject> Subscribers = new List<JObject>();
        }

        static readonly List<CloudWorkSpace> CloudWorkSpaces = new List<CloudWorkSpace>();
        static readonly Dictionary<string, JObject> Profiles = new Dictionary<string, JObject>(StringComparer.OrdinalIgnoreCase);
        static int lastId;

        /// <summary>
        /// The cloud workspaces' routes below this path (the session token as the Authorization
        /// header): GET workspaces (the user's own), GET subscribed (shared with the user), POST
        /// workspaces (a new one, multipart Title, NickName, Description, WorkSpaceFile,
        /// WorkSpaceImage), POST workspaces/update (its file, multipart Id), POST workspaces/fields
        /// (JSON id, title, description), POST workspaces/users (JSON id, subscriptions), GET
        /// workspaces/ownerusers, GET workspaces/{id}/users/list, GET workspaces/{id} (deletes it),
        /// GET/POST portfolio and GET portfolio/{id} (author profiles), and the files the lists
        /// point at (files/{id}, thumbnails/{id}). Answers "success" and "data".
        /// </summary>
        [Path("/CloudWorkSpaces")]
        public static object Cloud(Request request)
        {
            string[] route = request.Rest.Split('/');
            bool post = request.Http.HttpMethod == "POST";
            lock (CloudWorkSpaces)
            {
                CloudWorkSpace found = route.Length > 1 ? CloudWorkSpaces.FirstOrDefault(w => w.Id == route[1]) : null;
                // A list's thumbnails are pictures that any list shows.
                if (route[0] == "thumbnails")
                    return found != null && found.Image != null ? found.Image : new byte[0];
                string user = Sessions.UserOf(request.Http.Headers["Authorization"]);
                if (user == null)
                    return Sessions.Expired;
                switch (route[0])
                {
                    case "files":
                        if (found == null || (found.Owner != user && !IsSubscriber(found, user)))
                            return Fail("No such workspace.");
                        found.Downloads++;
                        return found.File;
                    case "subscribed":
                        return Data(new JObject { ["sharedItems"] = new JArray(CloudWorkSpaces.Where(w => IsSubscriber(w, user)).Select(w => Item(w, request, true))) });
                    case "portfolio":
                        return Portfolio(request, user, route.Length > 1 ? route[1] : user, post);
                }
                if (route.Length == 1 && !post)
                    return Data(new JObject { ["items"] = new JArray(CloudWorkSpaces.Where(w => w.Owner == user).OrderByDescending(w => w.Updated).Select(w => Item(w, request, false))) });
                if (route.Length == 1)
                {
                    var parts = Multipart.Parts(request);
                    if (!parts.ContainsKey("WorkSpaceFile") || Multipart.Text(parts, "Title").Trim() == "")
                        return Fail("A workspace needs a title and a file.");
                    var added = new CloudWorkSpace { Id = (++lastId).ToString(), Owner = user, Title = Multipart.Text(parts, "Title"), NickName = Multipart.Text(parts, "NickName"), Description = Multipart.Text(parts, "Description"), Updated = DateTime.Now, File = parts["WorkSpaceFile"] };
                    added.Image = parts.ContainsKey("WorkSpaceImage") ? parts["WorkSpaceImage"] : null;
                    CloudWorkSpaces.Add(added);
                    return new JObject { ["success"] = true, ["responseContent"] = new JObject { ["description"] = added.Id } }.ToString();
                }
                if (route[1] == "ownerusers")
                    return Data(new JObject { ["items"] = new JArray(CloudWorkSpaces.Where(w => w.Owner == user).SelectMany(w => w.Subscribers).Select(s => new JObject { ["mobile"] = s["mobile"], ["name"] = s["name"] })) });
                if (route[1] == "update" || route[1] == "fields" || route[1] == "users")
                {
                    var parts = route[1] == "update" ? Multipart.Parts(request) : null;
                    JObject body = parts == null ? JObject.Parse(request.Body) : null;
                    string id = parts != null ? Multipart.Text(parts, "Id") : (string)body["id"];
                    found = CloudWorkSpaces.FirstOrDefault(w => w.Id == id && w.Owner == user);
                    if (found == null)
                        return Fail("No such workspace.");
                    if (route[1] == "update")
                    {
                        if (!parts.ContainsKey("WorkSpaceFile"))
                            return Fail("No workspace file.");
                        found.File = parts["WorkSpaceFile"];
                        if (parts.ContainsKey("WorkSpaceImage"))
                            found.Image = parts["WorkSpaceImage"];
                    }
                    else if (route[1] == "fields")
                    {
                        found.Title = (string)body["title"] ?? found.Title;
                        found.Description = (string)body["description"] ?? found.Description;
                    }
                    else
                        found.Subscribers = ((JArray)body["subscriptions"] ?? new JArray()).Cast<JObject>().ToList();
                    found.Updated = DateTime.Now;
                    return "{\"success\":true}";
                }
                if (found == null || found.Owner != user)
                    return Fail("No such workspace.");
                if (route.Length > 2)
                    return Data(new JObject { ["accessType"] = found.Subscribers.Count > 0 ? "market" : "public", ["items"] = new JArray(found.Subscribers.Select(Subscriber)) });
                CloudWorkSpaces.Remove(found);
                return "{\"success\":true}";
            }
        }

        static JObject Item(CloudWorkSpace w, Request request, bool shared)
        {
            string address = request.BaseUrl + "/CloudWorkSpaces/";
            var item = new JObject
            {
                ["name"] = w.Id,
                ["title"] = w.Title,
                ["description"] = w.Description,
                ["thumbnailUrl"] = w.Image != null ? address + "thumbnails/" + w.Id : "",
                ["url"] = address + "files/" + w.Id,
                ["platform"] = "web",
                ["lastCommitDate"] = w.Updated.ToString("yyyy-MM-ddTHH:mm:ss.fff"),
                ["downloadCount"] = w.Downloads,
                ["accessType"] = w.Subscribers.Count > 0 ? "market" : "public"
            };
            if (shared)
            {
                item["ownerIdentifier"] = w.Owner;
                item["ownerName"] = w.Owner;
                item["ownerNickName"] = w.NickName;
            }
            return item;
        }

        static JObject Subscriber(JObject s)
        {
            DateTime expiry;
            DateTime.TryParse((string)s["expiryDate"], out expiry);
            return new JObject { ["name"] = s["name"], ["mobile"] = s["mobile"], ["expiryDate"] = expiry.ToString("yyyy-MM-ddTHH:mm:ss"), ["downloaded"] = (string)s["isDownloadAccess"] == "true" ? 1 : 0 };
        }

        /// <summary>A user is a subscriber of a workspace shared with their name or mobile (Data/ShellAccounts.txt) until its expiry.</summary>
        static bool IsSubscriber(CloudWorkSpace w, string user)
        {
            string mobile = AccountHandlers.Contact(user, 1);
            return w.Owner != user && w.Subscribers.Any(s =>
            {
                DateTime expiry;
                bool current = !DateTime.TryParse((string)s["expiryDate"], out expiry) || expiry >= DateTime.Now;
                return current && (string.Equals((string)s["name"], user, StringComparison.OrdinalIgnoreCase) || (mobile != "" && (string)s["mobile"] == mobile));
            });
        }

        static string Portfolio(Request request, string user, string identifier, bool save)
        {
            JObject profile;
            if (save)
            {
                var parts = Multipart.Parts(request);
                profile = new JObject { ["userId"] = user };
                foreach (string field in new[] { "name", "nickName", "biography", "email", "mobile", "website", "twitter", "facebook", "youtube", "snapchat" })
                    if (parts.ContainsKey(field))
                        profile[field] = Multipart.Text(parts, field);
                Profiles[user] = profile;
                return "{\"success\":true}";
            }
            if (!Profiles.TryGetValue(identifier, out profile))
                return Data(new JObject());
            return Data(new JObject { ["profile"] = profile });
        }

        static string Data(JObject data)
        {
            return new JObject { ["success"] = true, ["data"] = data }.ToString();
        }

        static string Fail(string message)
        {
            return new JObject { ["success"] = false, ["message"] = message }.ToString();
        }

        static readonly Dictionary<string, byte[]> SecuredWorkSpaces = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// POST multipart (the session token as the Authorization header): requestName (the
        /// file's name), receiverEmail, workspaceFile and signature, which must be
        /// md5(md5(file) + receiverEmail + "TickerChartLive.WorkSpace") as WorkSpaceLoader signs
        /// it. The workspace is kept for its receiver, who is sent (here: told in the server's
        /// log) the address GET SecuredWorkSpaces/{receiverEmail}/{requestName} that gives it back.
        /// </summary>
        [Path("/SecuredWorkSpaces")]
        public static object SecuredWorkSpace(Request request)
        {
            lock (SecuredWorkSpaces)
            {
                byte[] kept;
                if (request.Http.HttpMethod != "POST")
                    return SecuredWorkSpaces.TryGetValue(request.Rest, out kept) ? kept : (object)Fail("No such workspace.");
                if (Sessions.UserOf(request.Http.Headers["Authorization"]) == null)
                    return Sessions.Expired;
                var parts = Multipart.Parts(request);
                string receiver = Multipart.Text(parts, "receiverEmail"), name = Multipart.Text(parts, "requestName");
                if (!parts.ContainsKey("workspaceFile") || name == "" || !receiver.Contains("@"))
                    return Fail("A secured workspace needs its name, its receiver's e-mail and its file.");
                if (Multipart.Text(parts, "signature") != Md5(Encoding.UTF8.GetBytes(Md5(parts["workspaceFile"]) + receiver + "TickerChartLive.WorkSpace")))
                    return Fail("The signature does not match the file.");
                SecuredWorkSpaces[receiver + "/" + name] = parts["workspaceFile"];
                Console.WriteLine("Secured workspace for " + receiver + ": " + request.BaseUrl + "/SecuredWorkSpaces/" + receiver + "/" + name);
                return "{\"success\":true}";
            }
        }

        public static string Md5(byte[] data)
        {
            using (var md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(data)).Replace("-", "").ToLower();
        }
    }
}

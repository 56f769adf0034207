// Stand-in for the game's server: a plain HTTP server on the address it is given (this machine),
// answering the game's POST requests from what they carry. "auth" gives the user id of the login
// and a new login token (the same user id each time the same login comes back; the login's data, Base64 JSON such as a
// Facebook profile, is stored), "uid/change" links an authorized user to another login,
// "payment/init" gives an authorized user's payment its external link, "friends/sync" stores the
// friends synced and answers them, "myinfo/sync" stores the user's info, "save" stores the user's
// save and "save/info" answers its hash; "stats.php", the statistics script, keeps every batch of
// events it is sent, from any device. Answers are JSON objects tagged with their class ("_t"); a
// refusal is an Error. Stored(key) reads what was stored ("auth/fba/UID", "myinfo/sync/USER", "stats.php", ...).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using UnityEngine;

public static class GameServer
{
    private static HttpListener listener;
    private static string address;
    private static readonly Dictionary<string, long> users = new Dictionary<string, long>();
    private static readonly Dictionary<string, JsonNode> stored = new Dictionary<string, JsonNode>();
    private static int payments;

    /// <summary>Starts listening at the address, such as "http://127.0.0.1:8090/", unless it already does.</summary>
    public static void Start(string serverAddress)
    {
        if (listener != null)
        {
            return;
        }
        address = serverAddress;
        listener = new HttpListener();
        listener.Prefixes.Add(address);
        try
        {
            listener.Start();
        }
        catch (HttpListenerException e)
        {
            Debug.LogError("[game server] cannot listen at " + address + ": " + e.Message);
            listener = null;
            return;
        }
        new Thread(Serve) { IsBackground = true }.Start();
        Debug.Log("[game server] listening at " + address);
    }

    private static void Serve()
    {
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            string path = context.Request.Url.AbsolutePath.Trim('/');
            JsonNode answer;
            try
            {
                answer = Answer(path, context.Request.Headers["user"], JsonNode.Parse(new StreamReader(context.Request.InputStream).ReadToEnd()));
            }
            catch (Exception e)
            {
                answer = Error(e.Message);
            }
            if (answer == null)
            {
                context.Response.StatusCode = 404;
                answer = Error("no such request: " + path);
            }
            byte[] body = Encoding.UTF8.GetBytes(answer.ToJsonString());
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    private static JsonNode Answer(string path, string userHeader, JsonNode request)
    {
        if (path == "auth")
        {
            string uid = (string)request["uid"];
            if (string.IsNullOrEmpty(uid))
            {
                return Error("no uid to authorize");
            }
            string login = request["auth"] + "/" + uid;
            if (!users.ContainsKey(login))
            {
                users[login] = users.Count + 1;
            }
            Debug.Log("[game server] auth " + login + ": user " + users[login] + LoginData(login, request));
            JsonNode answer = Tagged("InitResponse", "userId", users[login]);
            answer["loginToken"] = Guid.NewGuid().ToString();
            return answer;
        }
        if (path == "stats.php")
        {
            JsonNode kept;
            JsonArray batches = stored.TryGetValue(path, out kept) ? kept.AsArray() : new JsonArray();
            batches.Add(request.DeepClone());
            stored[path] = batches;
            Debug.Log("[game server] statistics of device " + request["deviceId"] + ": " + string.Join(", ", request["stats"].AsArray().Select(stat => (string)stat["evnt"])));
            return new JsonObject();
        }
        long user;
        if (!long.TryParse(userHeader, out user) || !users.ContainsValue(user))
        {
            return Error("not authorized");
        }
        switch (path)
        {
            case "payment/init":
                string link = address + "pay/" + ++payments;
                Debug.Log("[game server] payment " + payments + " of user " + user + ": " + request["type"] + " through " + request["system"] + " at " + link);
                return Tagged("Payment", "externalLink", link);
            case "uid/change":
                string changed = request["auth"] + "/" + request["uid"];
                users[changed] = user;
                Debug.Log("[game server] user " + user + " is now " + changed + LoginData(changed, request));
                return Tagged("ChangeUidResponse", "success", true);
            case "save/info":
                JsonNode save;
                string hash = stored.TryGetValue("save/" + user, out save) ? Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(save.ToJsonString()))) : "";
                return Tagged("SaveLogInfo", "saveHash", hash);
            case "myinfo/sync":
            case "friends/sync":
            case "save":
                stored[path + "/" + user] = request;
                Debug.Log("[game server] " + path + " of user " + user + " stored: " + request.ToJsonString());
                return path == "save" ? new JsonObject() : Tagged("GetFriendsResponse", "friends", request.DeepClone());
        }
        return null;
    }

    /// <summary>What was stored at the key, as JSON; null where nothing was.</summary>
    public static string Stored(string key)
    {
        JsonNode value;
        return stored.TryGetValue(key, out value) ? value.ToJsonString() : null;
    }

    // Stores a login's data, Base64 JSON, under "auth/" and the login; what the log says of it.
    private static string LoginData(string login, JsonNode request)
    {
        string data = (string)request["data"];
        if (string.IsNullOrEmpty(data))
        {
            return "";
        }
        stored["auth/" + login] = JsonNode.Parse(Convert.FromBase64String(data));
        return ", data " + stored["auth/" + login].ToJsonString();
    }

    private static JsonNode Tagged(string type, string field, JsonNode value)
    {
        return new JsonObject { ["_t"] = type, [field] = value };
    }

    private static JsonNode Error(string error)
    {
        return Tagged("Error", "error", error);
    }
}

// Stand-in for the Facebook SDK for Unity (Facebook.Unity): a sign-in service. Each call is logged
// and recorded in FB.calls. The login signs in the user whose Graph record the setting
// "facebook.user" holds (a JSON object: the profile's fields and "friends", a list of the friends'
// records), or is cancelled where no user is set. Graph GETs of "/me" and "/me/friends" answer the
// fields asked for from that record; a POST is stored as the user's and answered with its id. The
// dialogs (app request, feed share) go out without a person to answer them: a request to every
// friend of the user, a share as the user's post. Callbacks come at once, as the SDK's own do once
// the answer is in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;

namespace Facebook.Unity
{
    public enum HttpMethod
    {
        GET,
        POST
    }

    public interface IResult
    {
        bool Cancelled { get; }
        string RawResult { get; }
    }

    public interface ILoginResult : IResult
    {
    }

    public interface IGraphResult : IResult
    {
    }

    public delegate void InitDelegate();

    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken { get; internal set; }

        public string UserId { get; private set; }

        internal AccessToken(string userId)
        {
            UserId = userId;
        }
    }

    public static class FB
    {
        /// <summary>Every call made to the SDK, as "method(arguments)".</summary>
        public static readonly List<string> calls = new List<string>();

        private static JsonObject user;
        private static int posts;

        public static string AppId { get; set; } = "";

        public static bool IsLoggedIn
        {
            get { return user != null; }
        }

        public static void Init(InitDelegate onInitComplete)
        {
            Record("Init");
            onInitComplete();
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            Record("LogInWithReadPermissions", string.Join(",", permissions));
            string record = PlayerPrefs.GetString("facebook.user");
            user = string.IsNullOrEmpty(record) ? null : JsonNode.Parse(record).AsObject();
            if (user == null)
            {
                callback(new Result(null));
                return;
            }
            AccessToken.CurrentAccessToken = new AccessToken((string)user["id"]);
            callback(new Result(new JsonObject { ["user_id"] = (string)user["id"], ["granted_permissions"] = string.Join(",", permissions) }));
        }

        public static void LogOut()
        {
            Record("LogOut");
            user = null;
            AccessToken.CurrentAccessToken = null;
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, IDictionary<string, string> formData = null)
        {
            Record("API", query, method, formData == null ? "" : string.Join("&", formData.Select(p => p.Key + "=" + p.Value)));
            callback(new Result(user == null ? Error("no user logged in") : method == HttpMethod.POST ? Post() : Get(query)));
        }

        public static void AppRequest(string message, IEnumerable<string> to, IEnumerable<object> filters, IEnumerable<string> excludeIds, int? maxRecipients, string data, string title, FacebookDelegate<IResult> callback)
        {
            Record("AppRequest", title, message);
            if (callback != null)
            {
                callback(new Result(user == null ? null : new JsonObject { ["request"] = Post()["id"].DeepClone(), ["to"] = new JsonArray(Friends().Select(f => f["id"].DeepClone()).ToArray()) }));
            }
        }

        public static void FeedShare(string toId, Uri link, string linkName, string linkCaption, string linkDescription, Uri picture, string mediaSource)
        {
            Record("FeedShare", toId, link, linkName, linkCaption, linkDescription, picture);
        }

        // A new post of the user: its Graph id.
        private static JsonObject Post()
        {
            return new JsonObject { ["id"] = user["id"] + "_" + ++posts };
        }

        // "/me?fields=a,b" gives those fields of the user; "/me/friends?fields=a,b" those of each friend.
        private static JsonObject Get(string query)
        {
            string[] parts = query.Split('?');
            string[] fields = parts.Length > 1 ? parts[1].Replace("fields=", "").Split(',') : new string[0];
            switch (parts[0].Trim('/'))
            {
                case "me":
                    return Fields(user, fields);
                case "me/friends":
                    return new JsonObject { ["data"] = new JsonArray(Friends().Select(f => (JsonNode)Fields(f, fields)).ToArray()) };
            }
            return Error("unknown path " + parts[0]);
        }

        private static IEnumerable<JsonObject> Friends()
        {
            return user["friends"] == null ? new JsonObject[0] : user["friends"].AsArray().Select(f => f.AsObject());
        }

        private static JsonObject Fields(JsonObject record, string[] fields)
        {
            var answer = new JsonObject();
            foreach (string field in fields.Where(record.ContainsKey))
            {
                answer[field] = record[field].DeepClone();
            }
            return answer;
        }

        private static JsonObject Error(string message)
        {
            return new JsonObject { ["error"] = new JsonObject { ["message"] = message } };
        }

        private static void Record(string method, params object[] args)
        {
            string call = method + "(" + string.Join(", ", args) + ")";
            calls.Add(call);
            Debug.Log("[facebook] " + call);
        }

        // The answer of a call: its JSON, or a cancel where there is none.
        private class Result : ILoginResult, IGraphResult
        {
            public bool Cancelled { get; private set; }
            public string RawResult { get; private set; }

            public Result(JsonObject answer)
            {
                Cancelled = answer == null;
                RawResult = answer == null ? "{\"cancelled\":true}" : answer.ToJsonString();
            }
        }
    }
}

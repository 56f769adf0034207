using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Text.Json;
using Boomlagoon.JSON;
using UnityEngine;
using Node = System.Text.Json.Nodes.JsonObject;

/// <summary>
/// The game server's authorization: the user's id within a kind of login (the auth tag: "DUA" for
/// a device, "googleadid", "QIHO", "fba", ...). The server answers an InitResponse with its user id.
/// </summary>
public class AuthRequest : Request
{
    public string uid;
    public string auth;

    public AuthRequest(string uid, string auth)
    {
        this.uid = uid;
        this.auth = auth;
    }

    public override string url { get { return "auth"; } }

    public override string Serialize()
    {
        return WWWRequestEncoder.Encode(this);
    }
}

/// <summary>
/// An authorization that carries the login's own data as well (a profile, a token).
/// </summary>
public class AuthRequestWithData : AuthRequest
{
    public string data;

    public AuthRequestWithData(string uid, string auth, string data) : base(uid, auth)
    {
        this.data = data;
    }
}

public class DeviceAuthRequest : AuthRequestWithData
{
    public DeviceAuthRequest(string uid, string auth, string data) : base(uid, auth, data)
    {
    }
}

public class FbAuthRequest : AuthRequestWithData
{
    public FbAuthRequest(string uid, string auth, string data) : base(uid, auth, data)
    {
    }
}

/// <summary>
/// Links the authorized player to a Facebook login (its uid and data) instead of the one they came
/// with; the answer is a ChangeUidResponse.
/// </summary>
public class ChangeUidRequest : AuthRequestWithData
{
    public ChangeUidRequest(string uid, string data) : base(uid, "fba", data)
    {
    }

    public override string url { get { return "uid/change"; } }
}

public class ChangeUidResponse
{
    public bool success;
}

/// <summary>
/// The player's own info for the server: the name, photo, gender, age and language that the
/// partner gives.
/// </summary>
public class SyncMyInfo : Request
{
    public string name;
    public string photo;
    public string gender;
    public int age;
    public string language;

    public SyncMyInfo(string name, string photo, string gender, int age, string language)
    {
        this.name = name;
        this.photo = photo;
        this.gender = gender;
        this.age = age;
        this.language = language;
    }

    public override string url { get { return "myinfo/sync"; } }

    public override string Serialize()
    {
        return WWWRequestEncoder.Encode(this);
    }
}

/// <summary>
/// What the game server gives the player at the authorization: their login's token.
/// </summary>
public class AuthData
{
    public string loginToken;
}

/// <summary>
/// The player's save on this device and on the server, by their hashes.
/// </summary>
public class SaveProgressState
{
    public string localSaveHash;
    public string remoteSaveHash;
}

/// <summary>
/// The server's answer about the player's save: its hash, empty where there is none.
/// </summary>
public class SaveLogInfo
{
    public string saveHash;
}

/// <summary>
/// The login that this device has used (kept in the setting "auth_info"): its uid and kind.
/// </summary>
public class AuthorizationInfo
{
    public string uid;
    public string auth;

    public AuthorizationInfo(string uid, string auth)
    {
        this.uid = uid;
        this.auth = auth;
    }

    public string Serialize()
    {
        return WWWRequestEncoder.Encode(this);
    }
}

/// <summary>
/// Asks the server for a payment of an item through a payment system; the answer is a Payment.
/// </summary>
public class InitPayment : Request
{
    public string system;
    public string type;

    public InitPayment(string system)
    {
        this.system = system;
    }

    public override string url { get { return "payment/init"; } }

    public override string Serialize()
    {
        return WWWRequestEncoder.Encode(this);
    }
}

/// <summary>
/// A payment started on the server: where the player pays it.
/// </summary>
public class Payment
{
    public string externalLink;
}

/// <summary>
/// The player's save on the server: the wealth, and when it was saved.
/// </summary>
public class SaveRequest : Request
{
    public Dictionary<WealthType, int> wealth;
    public DateTime date;

    public SaveRequest(SessionPlayer player)
    {
        wealth = player.Wealth;
        date = player.SaveDate;
    }

    public override string url { get { return "save"; } }

    public override string Serialize()
    {
        return WWWRequestEncoder.Encode(this);
    }
}

/// <summary>
/// A request of the server that carries nothing but its headers, its body being the items sent with it.
/// </summary>
public class ServerRequest : Request
{
    private readonly string path;

    public ServerRequest(string path)
    {
        this.path = path;
    }

    public override string url { get { return path; } }

    public override string Serialize()
    {
        return "{}";
    }
}

public class FriendInfo
{
    public string name;
    public string lastName;
    public string photo;
    public string uid;
}

/// <summary>
/// A refusal from the server, or a JSON text that holds one.
/// </summary>
public class Error : Exception
{
    public string error;

    public override string Message { get { return error; } }
}

/// <summary>
/// A request sent to the server: what came back.
/// </summary>
public class WWWRequest
{
    public WWW www;

    public WWWRequest(WWW www)
    {
        this.www = www;
    }
}

/// <summary>
/// The server's JSON: requests go as objects tagged with their class ("_t") and their public
/// fields; answers come back as the fields of the class asked for, or as an Error.
/// </summary>
public static class WWWRequestEncoder
{
    private static readonly JsonSerializerOptions Fields = new JsonSerializerOptions { IncludeFields = true };

    public static string Encode(object request)
    {
        var node = new Node { ["_t"] = request.GetType().Name };
        foreach (FieldInfo field in request.GetType().GetFields())
        {
            node[field.Name] = JsonSerializer.SerializeToNode(field.GetValue(request), field.FieldType, Fields);
        }
        return node.ToJsonString();
    }

    /// <summary>
    /// Throws the server's Error; null where the answer is not JSON.
    /// </summary>
    public static T DecodeResponse<T>(WWWRequest request) where T : class
    {
        string text = request.www.ResponseText();
        Error error = JsonObject.Deserialize(text) as Error;
        if (error != null)
        {
            throw error;
        }
        try
        {
            return JsonSerializer.Deserialize<T>(text, Fields);
        }
        catch (JsonException)
        {
            return null;
        }
    }

    public static string ResponseText(this WWW www)
    {
        return Encoding.UTF8.GetString(www.bytes);
    }
}

public class PlayerLeagueData
{
    public string playerUid;
    public int placeInDivision;
    public int playerBestHeroLevel;
    public int lossesCount;
    public int winsCount;
    public int playerRating;
    public string playerFullName;
    public Race playerBestHeroRace;
}

namespace Core
{
    /// <summary>
    /// A friend sent to the server's friends sync, one item of its array.
    /// </summary>
    public class SyncFriend : AbstractRequest
    {
        public string uid;
        public string name;
        public string photo;
        public string lastName;

        public SyncFriend(string uid, string name, string photo, string lastName)
        {
            this.uid = uid;
            this.name = name;
            this.photo = photo;
            this.lastName = lastName;
        }

        public override string url { get { return "friends/sync"; } }

        public override string Serialize()
        {
            return WWWRequestEncoder.Encode(this);
        }
    }

    /// <summary>
    /// The server's answer to a friends sync: the friends it knows of the player.
    /// </summary>
    public class GetFriendsResponse
    {
        public List<FriendInfo> friends;
    }
}

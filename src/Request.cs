/*
 * Base classes and data shapes for server requests and responses. Request and AbstractRequest each
 * keep an optional header list created on first use and format themselves with type name, headers
 * and url for logging. AbstractRequest supplies an empty JSON object as the default body, while
 * Request leaves Serialize to subclasses. The response types are plain public-field holders.
 */
using System.Collections.Generic;
using System.Text;

public abstract class Request
{
    /// <summary>
    /// Null until the first AddHeader; repeated keys are appended, not replaced.
    /// </summary>
    internal List<KeyValuePair<string, string>> additionalHeaders;

    public abstract string Serialize();

    public abstract string url { get; }

    public void AddHeader(string key, string value)
    {
        if (additionalHeaders == null)
        {
            additionalHeaders = new List<KeyValuePair<string, string>>();
        }
        additionalHeaders.Add(new KeyValuePair<string, string>(key, value));
    }

    public override string ToString()
    {
        var headerText = new StringBuilder(64);
        if (additionalHeaders != null)
        {
            foreach (var pair in additionalHeaders)
            {
                // Pairs are written back to back as key:value with no separator.
                headerText.Append(pair.Key + ":" + pair.Value);
            }
        }
        // base.ToString gives the runtime type name.
        return string.Format("Request: {0}, headers {1} url: {2}", base.ToString(), headerText, url);
    }
}

internal class InitResponse : AuthData
{
    public InitResponse()
    {
    }

    public long userId;
}

internal class LobbyStatus : Response
{
    public LobbyStatus()
    {
    }

    public long queuedAt;
    public string state;
    public string gameId;
    public bool isHost;
    public long queueSize;
    public OpponentInfoResponse opponentInfo;

    /// <summary>
    /// The text leaves out queueSize and opponentInfo.
    /// </summary>
    public override string ToString()
    {
        return string.Format("QueuedAt: {0}, State: {1}, GameId: {2}, IsHost: {3}", queuedAt, state, gameId, isHost);
    }
}

public class OpponentInfoResponse
{
    public string name;
    public string photo;
    public int rating;

    public override string ToString()
    {
        return string.Format("Name: {0}, Photo: {1}, Rating: {2}", name, photo, rating);
    }

    /// <summary>
    /// Builds a league row from only the opponent's name and rating. The place comes from the
    /// caller, the counts and hero level are zero, the uid is empty and the race is Human.
    /// </summary>
    public PlayerLeagueData GetPlayerLeagueData(int place)
    {
        return new PlayerLeagueData
            {
                playerUid = string.Empty,
                placeInDivision = place,
                playerBestHeroLevel = 0,
                lossesCount = 0,
                winsCount = 0,
                playerRating = rating,
                playerFullName = name,
                playerBestHeroRace = Race.Human
            };
    }
}

internal class Response
{
    public Response()
    {
    }

}

public abstract class AbstractRequest
{
    internal List<KeyValuePair<string, string>> additionalHeaders;

    public void AddHeader(string key, string value)
    {
        if (additionalHeaders == null)
        {
            additionalHeaders = new List<KeyValuePair<string, string>>();
        }
        additionalHeaders.Add(new KeyValuePair<string, string>(key, value));
    }

    public abstract string url { get; }

    public override string ToString()
    {
        StringBuilder headers = new StringBuilder(64);
        if (additionalHeaders != null)
        {
            foreach (var header in additionalHeaders)
            {
                headers.Append(header.Key + ":" + header.Value);
            }
        }
        return string.Format("Request: {0}, headers {1} url: {2}", base.ToString(), headers, url);
    }

    /// <summary>
    /// Subclasses without a body send an empty JSON object.
    /// </summary>
    public virtual string Serialize()
    {
        return "{}";
    }
}

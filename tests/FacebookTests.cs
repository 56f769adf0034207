/*
 * Drives the Facebook login path through the services and the local game server. It checks what is
 * stored under each authorisation, the synced profile, the language, the friends list and the
 * merge dialog. Each test instance collects logged messages through Debug.logMessage from
 * construction until Dispose, so tests can assert on log lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class FacebookTests : IDisposable
{
    private const string Ann = "facebook.user={\"id\":\"1001\",\"name\":\"Ann Lee\",\"gender\":\"female\",\"locale\":\"ru_RU\",\"email\":\"ann@example.com\","
        + "\"friends\":[{\"id\":\"1002\",\"name\":\"Bob\",\"installed\":true},{\"id\":\"1003\",\"name\":\"Cy\"}]}";

    private readonly List<string> log = new List<string>();

    /// <summary>
    /// xUnit builds a new instance for each test, so the log holds only that test's lines.
    /// </summary>
    public FacebookTests()
    {
        Debug.logMessage += Logged;
    }

    public void Dispose()
    {
        Debug.logMessage -= Logged;
    }

    private void Logged(string text, string stack, LogType type)
    {
        log.Add(text);
    }

    [Fact]
    public void LoginAuthorizesWithTheProfileAndSyncsNameLanguageAndFriends()
    {
        PaymentTests.Start("payment=Facebook", Ann);
        PaymentTests.RunUntil(() => Session.IntegrationService.friends.Count > 0);

        // The ru_RU locale selects Russian. Of the two friends in the profile, only the one marked
        // installed is kept.
        Assert.Contains("\"name\":\"Ann Lee\"", GameServer.Stored("auth/fba/1001"));
        Assert.Contains("\"name\":\"Ann Lee\"", GameServer.Stored("myinfo/sync/" + Session.IntegrationService.CurrentAuth.userId));
        Assert.Equal(Language.Russian, Session.CurrentLanguage);
        Assert.Equal("Bob", Session.IntegrationService.friends.Single().name);
    }

    [Fact]
    public void MergeDialogShowsOnlyOnTheFirstLogin()
    {
        PaymentTests.Start("payment=Facebook", Ann);
        PaymentTests.RunUntil(() => Session.IntegrationService.friends.Count > 0);
        Assert.Contains(log, line => line.StartsWith("Merge dialog"));

        // The saved auth_info is read before the restart and handed back as a setting. The second
        // start then finds the earlier login and shows no dialog.
        string authInfo = PlayerPrefs.GetString("auth_info");
        log.Clear();
        PaymentTests.Start("payment=Facebook", Ann, "auth_info=" + authInfo);
        PaymentTests.RunUntil(() => Session.IntegrationService.friends.Count > 0);
        Assert.DoesNotContain(log, line => line.StartsWith("Merge dialog"));
    }

    [Fact]
    public void OutsideLoginAuthorizesWithTheTokenAsTheAccessToken()
    {
        PaymentTests.Start("payment=Empty");
        // The message carries the id, the token and the name, separated by '|'. The token is what
        // gets sent as the access token.
        GameObject.Find("IntegrationService").SendMessage("OnFacebookLogin", "u7|token7|Ann");
        PaymentTests.RunUntil(() => Session.IntegrationService.CurrentAuth != null);

        Assert.Contains("\"accessToken\":\"token7\"", GameServer.Stored("auth/fba/u7"));
    }

    [Fact]
    public void OutsideLoginOfAnAuthorizedPlayerLinksTheirUserToIt()
    {
        PaymentTests.Start();
        PaymentTests.RunUntil(() => Session.IntegrationService.CurrentAuth != null);
        long user = Session.IntegrationService.CurrentAuth.userId;
        // A login while already authorised links the existing user to the fba id, as the server
        // logs, and keeps the same user id. The test waits for that user's save to appear before
        // checking.
        GameObject.Find("IntegrationService").SendMessage("OnFacebookLogin", "u8|token8|Bo");
        PaymentTests.RunUntil(() => GameServer.Stored("save/" + user) != null);

        Assert.Contains(log, line => line.StartsWith("[game server] user " + user + " is now fba/u8"));
        Assert.Equal(user, Session.IntegrationService.CurrentAuth.userId);
    }
}

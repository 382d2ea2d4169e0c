// Stand-in for the Facebook SDK (a sign-in service): a local user, no network. Init runs its
// callback at once; Login signs in a local user with a fresh access token; every Graph API call is
// recorded in FB.ApiCalls and answered from here.
using System;
using System.Collections.Generic;
using Facebook;
using UnityEngine;

namespace Facebook
{
    public enum HttpMethod
    {
        POST
    }

    public delegate void InitDelegate();

    public delegate void HideUnityDelegate(bool isGameShown);

    public delegate void FacebookDelegate(FBResult result);
}

public class FBResult
{
    public FBResult(string text, string error = null)
    {
        Text = text ?? string.Empty;
        Error = error;
    }

    public string Text { get; private set; }

    public string Error { get; private set; }

    public override string ToString()
    {
        return Error == null ? Text : "Error: " + Error;
    }
}

// One Graph API call as the game made it, with the answer it was given.
public class FBApiCall
{
    public string Query { get; internal set; }
    public HttpMethod Method { get; internal set; }
    public FBResult Result { get; internal set; }

    public override string ToString()
    {
        return Method + " " + Query + " -> " + Result;
    }
}

public static class FB
{
    private static readonly List<FBApiCall> apiCalls = new List<FBApiCall>();
    private static int nextObjectId = 1;

    // The id the local user signs in with.
    private const string LocalUserId = "100000000000001";

    public static bool IsInitialized { get; private set; }
    public static bool IsLoggedIn { get; private set; }
    public static string UserId { get; private set; } = string.Empty;
    public static string AccessToken { get; private set; } = string.Empty;

    public static IReadOnlyList<FBApiCall> ApiCalls
    {
        get { return apiCalls; }
    }

    public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null)
    {
        IsInitialized = true;
        if (onInitComplete != null)
        {
            onInitComplete();
        }
    }

    public static void Login(string scope, FacebookDelegate callback = null)
    {
        if (!IsInitialized)
        {
            throw new InvalidOperationException("FB.Login called before FB.Init");
        }
        IsLoggedIn = true;
        UserId = LocalUserId;
        AccessToken = Guid.NewGuid().ToString("N");
        Debug.Log("FB: logged in as " + UserId);
        if (callback != null)
        {
            callback(new FBResult("{\"is_logged_in\":true,\"user_id\":\"" + UserId + "\",\"access_token\":\"" + AccessToken + "\"}"));
        }
    }

    public static void Logout()
    {
        IsLoggedIn = false;
        UserId = string.Empty;
        AccessToken = string.Empty;
        Debug.Log("FB: logged out");
    }

    public static void API(string query, HttpMethod method, FacebookDelegate callback = null, WWWForm formData = null)
    {
        FBResult result;
        if (!IsLoggedIn)
        {
            result = new FBResult(string.Empty, "An active access token is needed for " + query);
        }
        else
        {
            result = new FBResult("{\"id\":\"" + nextObjectId++ + "\"}");
        }
        FBApiCall call = new FBApiCall { Query = query, Method = method, Result = result };
        apiCalls.Add(call);
        Debug.Log("FB: " + call);
        if (callback != null)
        {
            callback(result);
        }
    }
}

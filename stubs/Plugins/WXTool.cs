// Stand-in for the WeChat SDK's sign-in. The real SDK opens the WeChat app, and once the player
// agrees, WeChat sends the game object a one-time auth code that the game server exchanges for
// the account. Here the "WeChat app" (Ty.WX.WXApp) agrees at once and sends a fresh code.
using System;
using UnityEngine;

namespace Ty.WX
{
    /// <summary>The WeChat app's side: hands out one-time auth codes.</summary>
    public static class WXApp
    {
        public static void Authorize(string objectName, string method)
        {
            string code = Guid.NewGuid().ToString("N");
            Debug.Log("WeChat stand-in: auth code for " + objectName + "." + method);
            GameObject.Find(objectName).SendMessage(method, code);
        }
    }
}

/// <summary>The SDK call the game makes (global, as GetMoneyMessagerScript calls it).</summary>
public static class WXTool
{
    public static void LogIn(string objectName, string method)
    {
        Ty.WX.WXApp.Authorize(objectName, method);
    }
}

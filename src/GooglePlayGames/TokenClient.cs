/*
 * Token client contract that supplies access and ID tokens and the email. The email is available
 * directly or through a status callback, and a rationale can be set.
 */
using System;

namespace GooglePlayGames
{
    internal interface TokenClient
    {
        string GetAccessToken();
        string GetEmail();
        void GetEmail(Action<GooglePlayGames.BasicApi.CommonStatusCodes, string> callback);
        void GetIdToken(string serverClientId, Action<string> idTokenCallback);
        void SetRationale(string rationale);
    }
}

// Stand-in for Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms), the sign-in
// service, not rebuilt: the local user is never signed in, Authenticate and ReportProgress answer
// false, ShowAchievementsUI shows nothing. Each call is recorded in Social.calls.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        public static readonly List<string> calls = new List<string>();
        static readonly LocalUser user = new LocalUser();

        public static ILocalUser localUser
        {
            get { return user; }
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            calls.Add("ReportProgress " + achievementID);
            callback(false);
        }

        public static void ShowAchievementsUI()
        {
            calls.Add("ShowAchievementsUI");
        }

        class LocalUser : ILocalUser
        {
            public bool authenticated
            {
                get { return false; }
            }

            public string userName
            {
                get { return string.Empty; }
            }

            public void Authenticate(Action<bool> callback)
            {
                calls.Add("Authenticate");
                callback(false);
            }
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        string userName { get; }
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

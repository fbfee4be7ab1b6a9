/*
 * Wraps the Play Games platform. Configure activates the platform, and the other methods reach it
 * through PlayGamesPlatform.Instance and Social.localUser. SignIn starts authentication, records
 * progress, completion and success in three static flags that the query methods return, and saves
 * the outcome as the auto sign-in preference. IsSignIn is the check the achievement and
 * leaderboard services make before reporting.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System;
using UnityEngine;

namespace Assets.Scripts.Common.Services
{
    public class GooglePlayGamesService
    {
        private static bool isSignInInProgress;
        private static bool isSignInCompleted;
        private static bool isSignInSuccessful;

        public static bool IsSignInInProgress()
        {
            return isSignInInProgress;
        }

        public static bool IsSignInCompleted()
        {
            return isSignInCompleted;
        }

        public static bool IsSignInSuccessful()
        {
            return isSignInSuccessful;
        }

        public static void Configure()
        {
            // Creating Google Play Client.
            var config = new PlayGamesClientConfiguration
                .Builder()
                .Build();

            // Initializing Google Play Client.
            PlayGamesPlatform.InitializeInstance(config);
            PlayGamesPlatform.DebugLogEnabled = false;
            PlayGamesPlatform.Activate();
        }

        public static void SignIn()
        {
            // While a sign-in is still waiting for its callback, further calls return at once, so
            // at most one authentication request is outstanding.
            if (isSignInInProgress)
                return;

            isSignInInProgress = true;
            isSignInCompleted = false;

            Action<bool> callback = delegate (bool success)
            {
                // Explicite user sign in.
                if (success)
                {
                    // Changing player preferences.
                    PlayerDataService.IsGooglePlayAutoSignIn = true;

                    // Updating class level variables.
                    isSignInInProgress = false;
                    isSignInCompleted = true;
                    // Success comes from the live authentication state of both APIs, not from the
                    // callback argument. Both branches compute it the same way and differ only in
                    // the preference they store.
                    isSignInSuccessful = Social.localUser.authenticated && PlayGamesPlatform.Instance.IsAuthenticated();
                }
                else
                {
                    // Changing player preferences.
                    PlayerDataService.IsGooglePlayAutoSignIn = false;

                    // Updating class level variables.
                    isSignInInProgress = false;
                    isSignInCompleted = true;
                    isSignInSuccessful = Social.localUser.authenticated && PlayGamesPlatform.Instance.IsAuthenticated();
                }
            };
            Social.localUser.Authenticate(callback);
        }

        public static void SignOut()
        {
            PlayGamesPlatform.Instance.SignOut();
            // After signing out, the preference takes whatever authentication state the platform
            // now reports, keeping IsSignIn in step with it.
            PlayerDataService.IsGooglePlayAutoSignIn = PlayGamesPlatform.Instance.IsAuthenticated();
        }

        public static bool IsSignIn()
        {
            // All four conditions must hold: a successful completed sign-in, authentication in
            // both APIs, and the stored auto sign-in preference, which a failed sign-in sets to
            // false.
            var isSignIn =
                IsSignInSuccessful() &&
                Social.localUser.authenticated &&
                PlayGamesPlatform.Instance.IsAuthenticated() &&
                PlayerDataService.IsGooglePlayAutoSignIn;

            return isSignIn;
        }

        public static void ShowAchievements()
        {
            PlayGamesPlatform.Instance.ShowAchievementsUI();
        }

        public static void ShowLeaderboards()
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI();
        }
    }
}

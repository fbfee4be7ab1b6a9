/*
 * Reads the running app's version name through Unity's Java bridge by walking Android objects. It
 * gets the current activity from UnityPlayer, then the activity's package manager and package
 * name, then the package info for that name. Each step throws NullReferenceException with a
 * message when the Java call returns null. Intermediate Java objects are disposed by using
 * declarations, while each returned object is left for the caller to dispose.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.Common.Services
{
    public class AndroidApiService
    {
        #region Constructors

        public AndroidApiService()
        {

        }

        #endregion

        #region Methods

        public static AndroidJavaObject GetActivity()
        {
            using var player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            var activity = player.GetStatic<AndroidJavaObject>("currentActivity");

            if (activity == null)
            {
                throw new NullReferenceException("Android activity cannot be null.");
            }

            return activity;
        }

        public static AndroidJavaObject GetPackageManager()
        {
            using var activity = GetActivity();
            var packageManager = activity.Call<AndroidJavaObject>("getPackageManager");

            if (packageManager == null)
            {
                throw new NullReferenceException("Package manager cannot be null.");
            }

            return packageManager;
        }

        public static string GetPackageName()
        {
            using var activity = GetActivity();
            var packageName = activity.Call<string>("getPackageName");

            if (packageName == null)
            {
                throw new NullReferenceException("Package name cannot be null.");
            }

            return packageName;
        }

        public static AndroidJavaObject GetPackageInfo()
        {
            using var packageManager = GetPackageManager();
            // GetPackageName fetches the activity again, so this path obtains the activity twice.
            var packageName = GetPackageName();

            // Flags 0 requests no extra package details; versionName is part of the basic info.
            var packageInfo = packageManager.Call<AndroidJavaObject>("getPackageInfo", packageName, 0);

            if (packageInfo == null)
            {
                throw new NullReferenceException("Package Info cannot be null.");
            }

            return packageInfo;
        }

        public static string GetVersionName()
        {
            // The package info is released here, since only the version string leaves the method.
            using var packageInfo = GetPackageInfo();
            var versionName = packageInfo.Get<string>("versionName");

            if (versionName == null)
            {
                throw new NullReferenceException("Version Name cannot be null.");
            }

            return versionName;
        }

        #endregion
    }
}

/*
 * Supplies identity values for reporting. These are fixed application and platform codes, the
 * bundle version, the device model and operating system from SystemInfo, a per-process session
 * key, and a user code kept through PlayerDataService.
 */
using System;
using Assets.Scripts.Common.Constants;
using UnityEngine;

namespace Assets.Scripts.Common.Services
{
    public class ApplicationIdentityService
    {
        private static Guid sessionId;

        private const string PlatformCode = "android";

        #region Constructors

        public ApplicationIdentityService()
        {

        }

        #endregion

        #region Methods

        public static string GetApplicationCode()
        {
            return "binary.stack";
        }

        public static string GetPlatformCode()
        {
            return PlatformCode;
        }

        public static string GetApplicationVersion()
        {
            return BundleVersion.Version;
        }

        public static string GetDeviceCode()
        {
            return SystemInfo.deviceModel;
        }

        public static string GetSystemCode()
        {
            return SystemInfo.operatingSystem;
        }

        public static Guid GetApplicationKey()
        {
            var result = GetUserCode();

            return result;
        }

        public static Guid GetSessionKey()
        {
            // Created on the first call and held in a static field, so every later call in the
            // same run returns the same key.
            if (sessionId == Guid.Empty)
            {
                sessionId = Guid.NewGuid();
            }

            return sessionId;
        }

        public static Guid GetUserCode()
        {
            var code = PlayerDataService.UserCode;

            // An empty stored code is replaced by a new GUID written to
            // PlayerDataService.UserCode, which is read first on later calls. A stored string that
            // is not a GUID makes the Guid constructor throw FormatException.
            if (string.IsNullOrEmpty(code))
            {
                code = Guid.NewGuid().ToString();
                PlayerDataService.UserCode = code;
            }

            var result = new Guid(code);

            return result;
        }

        #endregion
    }
}

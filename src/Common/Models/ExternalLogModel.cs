/*
 * Plain data holder for a log entry. It holds the message, an IsEncoded flag, and fields for the
 * application, platform, build, device, operating system, group, device key and session key. Every
 * property starts at null or false.
 */
namespace Assets.Scripts.Common.Models
{
    public class ExternalLogModel
    {
        #region Constructors

        public ExternalLogModel()
        {
        }

        #endregion

        #region Properties

        public bool IsEncoded { get; set; }

        public string Application { get; set; }

        public string Platform { get; set; }

        public string Build { get; set; }

        public string Device { get; set; }

        public string System { get; set; }

        public string Group { get; set; }

        public string DeviceKey { get; set; }

        public string SessionKey { get; set; }

        public string Message { get; set; }

        #endregion
    }
}

using System.Configuration;

namespace ZallaTra
{
    /// <summary>
    /// The addresses of the servers the program talks to, read from its config file
    /// </summary>
    public static class SettingsRequest
    {
        public static string FtpAddress = ConfigurationManager.AppSettings["FtpAddress"];
        public static string PublicUrl = ConfigurationManager.AppSettings["PublicUrl"];
        public static string ErrorReportPath = ConfigurationManager.AppSettings["ErrorReportPath"];
        public static string SignUpUrl = ConfigurationManager.AppSettings["SignUpUrl"];
        public static string LoginUrl = ConfigurationManager.AppSettings["LoginUrl"];
    }
}

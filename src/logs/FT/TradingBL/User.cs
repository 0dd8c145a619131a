/*
 * Plain holder for one logged-in user's identifiers and manager version, plus the UserInfo used to
 * look them up.
 */
namespace FT.TradingBL
{
    public class User
    {
        public string UserId { get; set; }
        public string GroupId { get; set; }
        public string UserCode { get; set; }
        public string GroupCode { get; set; }
        public string ManagerVersion { get; set; }
        public UserInfo UserInfo { get; set; }
    }
}

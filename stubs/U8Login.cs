// Stand-in: U8's login object (U8Login, COM) as the portal hands it to the plug-in.
namespace U8Login
{
    public interface _clsLogin
    {
        string UfDbName { get; }
        string cUserId { get; }
    }

    public class clsLogin : _clsLogin
    {
        public string UfDbName { get; set; }
        public string cUserId { get; set; }
    }
}

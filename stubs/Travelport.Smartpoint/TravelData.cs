// Stand-in for the Smartpoint host SDK: a plain replacement written from the plug-in's calls, not the host's own code.
namespace Travelport.TravelData
{
    /// <summary>
    /// The terminal's link to the host system and the agent signed on through it.
    /// </summary>
    public class TerminalConnection
    {
        public HostUserSettings HostUserSettings { get; } = new HostUserSettings();
    }

    public class HostUserSettings
    {
        public HostSession CurrentSession { get; } = new HostSession();
    }

    public class HostSession
    {
        public SessionAreaInformation ActiveArea { get; } = new SessionAreaInformation();
    }

    public class SessionAreaInformation
    {
        public string SignOnIdentifier { get; set; } = "AGENT1";
    }
}

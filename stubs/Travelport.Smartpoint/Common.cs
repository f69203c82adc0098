// Stand-in for the Smartpoint host SDK: a plain replacement written from the plug-in's calls, not the host's own code.
using System;

namespace Travelport.Smartpoint.Common
{
    /// <summary>
    /// Describes a plug-in to the host.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SmartPointPluginAttribute : Attribute
    {
        public string Developer { get; set; }
        public string Company { get; set; }
        public string Description { get; set; }
        public string Version { get; set; }
        public string Build { get; set; }
    }

    /// <summary>
    /// The class the host creates and starts for each plug-in.
    /// </summary>
    public abstract class HostPlugin
    {
        public abstract void Execute();
    }
}

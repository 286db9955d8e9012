// Stand-in for the RemObjects Hydra host: the types the plug-ins use, called members only.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RemObjects.Hydra.CrossPlatform
{
    /// <summary>Marks an interface that the host calls on a plug-in.</summary>
    public interface IHYCrossPlatformInterface
    {
    }
}

namespace RemObjects.Hydra
{
    /// <summary>Marks the class the host creates first when it loads a plug-in assembly.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ModuleControllerAttribute : Attribute
    {
    }

    /// <summary>The module controller of a plug-in assembly.</summary>
    public class ModuleController : Component
    {
        public ImageList LargeImages { get; set; }
        public ImageList SmallImages { get; set; }
    }

    /// <summary>Base of a plug-in without a user interface.</summary>
    public class NonVisualPlugin : Component
    {
    }
}

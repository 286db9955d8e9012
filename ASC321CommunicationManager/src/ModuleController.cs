/*
 * An empty class, marked by the attribute, inherits all its behavior from Hydra's
 * ModuleController.
 */
using RemObjects.Hydra;

namespace ASC321CommunicationManager
{
    [ModuleController]
    public class TheModuleController : ModuleController
    {
    }
}

/*
 * Declares an empty class whose behaviour comes entirely from the Hydra ModuleController base and
 * attribute.
 */
using RemObjects.Hydra;

namespace Cyrivik.Zalmerio350.Communication
{
    [ModuleController]
    public class TheModuleController : ModuleController
    {
    }
}

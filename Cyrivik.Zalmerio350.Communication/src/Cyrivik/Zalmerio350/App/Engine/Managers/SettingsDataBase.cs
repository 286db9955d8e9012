/*
 * Base for settings classes, giving each a public SettingsVersion field set to 2.
 */
using System.Xml.Serialization;

namespace Cyrivik.Zalmerio350.App.Engine.Managers
{
    public class SettingsDataBase
    {
        public int SettingsVersion = 2;
    }
}

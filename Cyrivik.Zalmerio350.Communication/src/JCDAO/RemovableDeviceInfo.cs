/*
 * Records a removable device's name, whether it is attached, and a UTC timestamp. Both
 * constructors set Time to the moment the object is built, unless a caller sets it later.
 */
using System;

namespace Cyrivik.Zalmerio350.Communication.JCDAO
{
    public class RemovableDeviceInfo
    {
        #region constructors
        public RemovableDeviceInfo()
        {
            this.Name = string.Empty;
            this.Attached = false;
            this.Time = DateTime.UtcNow;
        }

        public RemovableDeviceInfo(string name, bool attached)
        {
            // The name is stored as given and may be null here, unlike the parameterless
            // constructor, which uses an empty string.
            this.Name = name;
            this.Attached = attached;
            this.Time = DateTime.UtcNow;
        }
        #endregion

        #region properties
        public bool Attached
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public DateTime Time
        {
            get;
            set;
        }     
        #endregion
    }
}

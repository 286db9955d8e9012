/*
 * Stores a System.Version as four plain integer properties that serializers can handle, and
 * rebuilds a Version object whenever Version is read.
 */
using System;
using System.Xml.Serialization;

namespace Cyrivik.Zalmerio350.Communication.JCDAO
{
    [Serializable]
    public class SerializebleVersion {
        #region constructors
        public SerializebleVersion()
        {
            this.Version = new Version(0,0,0,0);
        }
        #endregion constructors

        #region properties
        public Version Version
        {
            get
            {
                // System.Version reports -1 for parts it was built without, and the getter mirrors
                // that. For example, 2, 1, 5, -1 gives 2.1.5. A negative Build drops Revision as
                // well, whatever its value.
                if (this.Build >= 0)
                    if (this.Revision >= 0)
                        return new Version(this.Major, this.Minor, this.Build, this.Revision);
                    else
                        return new Version(this.Major, this.Minor, this.Build);
                else
                    return new Version(this.Major, this.Minor);
            }
            set
            {
                this.Major = value.Major;
                this.Minor = value.Minor;
                this.Build = value.Build;
                this.Revision = value.Revision;
            }
        }        
        public int Major { get; set; }
        public int Minor { get; set; }
        public int Build { get; set; }
        public int Revision { get; set; }
        #endregion properties
    }
}

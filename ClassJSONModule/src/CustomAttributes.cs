/*
 * Attaches metadata to enum members and reads it back. Members carry either telegram details (a
 * length, a string value, a data type and an access mode) or a work-order access type. Each
 * attribute's static ExtractAttribute takes an enum value and finds its field through the value's
 * name. It returns the first matching attribute, or null. Callers then read properties such as
 * TelegramLength or IsWriteable from the result.
 */
using System;
using System.Reflection;

namespace ClassJSONModule
{
    /// <summary>
    /// Allowed only on fields; enum members are fields, so ExtractAttribute finds it through the
    /// member's FieldInfo.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TelegramLengthAttribute : Attribute
    {
        #region [Private members]

        private UInt16 _usDataLength;
        private CalibratorDataTypes _DataType;
        private AccessModifiers _AccessModifier;
        private AccessSpecifier _AccessSpecifier;
        private string _sStringValue;


        #endregion[Private members]

        #region [Public methods]

        /// <summary>
        /// Length form: StringValue stays null.
        /// </summary>
        public TelegramLengthAttribute(UInt16 usLength, CalibratorDataTypes telegramDataType, AccessModifiers accessType)
        {
            _usDataLength = usLength;
            _DataType = telegramDataType;
            _AccessModifier = accessType;
        }

        /// <summary>
        /// String form: TelegramLength stays 0.
        /// </summary>
        public TelegramLengthAttribute(string stringVal, CalibratorDataTypes telegramDataType, AccessModifiers accessType)
        {
            _sStringValue = stringVal;
            _DataType = telegramDataType;
            _AccessModifier = accessType;
        }

        public TelegramLengthAttribute(UInt16 usLength, string stringVal, CalibratorDataTypes telegramDataType, AccessModifiers accessType)
        {
            _usDataLength = usLength;
            _sStringValue = stringVal;
            _DataType = telegramDataType;
            _AccessModifier = accessType;
        }

        public UInt16 TelegramLength
        {
            get { return _usDataLength; }
        }

        public CalibratorDataTypes TelegramDataType
        {
            get { return _DataType; }
        }

        public bool IsReadable
        {
            // eWriteOnly and eWriteOnBoth give false here.
            get { return (_AccessModifier == AccessModifiers.eReadOnly || _AccessModifier == AccessModifiers.eReadWrite) ? true : false; }
        }

        public bool IsWriteable
        {
            // eWriteOnBoth counts as writeable while IsReadable is false for it.
            get { return (_AccessModifier == AccessModifiers.eWriteOnly || _AccessModifier == AccessModifiers.eReadWrite || _AccessModifier == AccessModifiers.eWriteOnBoth) ? true : false; }
        }

        public AccessModifiers AccessMode
        {
            get { return _AccessModifier; }
        }

        public AccessSpecifier VersionMode
        {
            get { return _AccessSpecifier; }
        }

        public string StringValue
        {
            get { return _sStringValue; }
        }

        public static TelegramLengthAttribute ExtractAttribute(Object enumItem)
        {
            TelegramLengthAttribute telegramLength = null;

            try
            {
                // An enum's ToString gives the member name, so GetField finds that member's field.
                // A combined or undefined value gives text matching no field, and GetField returns
                // null.
                FieldInfo fInfo = enumItem.GetType().GetField(enumItem.ToString());

                // Inherited attributes are ignored, and only the first attribute found is used.
                TelegramLengthAttribute[] lengthAttributes = (TelegramLengthAttribute[])fInfo.GetCustomAttributes(typeof(TelegramLengthAttribute), false);

                if (lengthAttributes != null && lengthAttributes.Length > 0)
                    telegramLength = lengthAttributes[0];
            }
            catch (NullReferenceException)
            {
            }
            // Null when enumItem is null or names no field, since the resulting
            // NullReferenceException is caught, or when the member has no such attribute.
            return telegramLength;
        }

        #endregion[Public methods]
    }

    /// <summary>
    /// Without AttributeUsage it may go on any target, but ExtractAttribute only reads fields named
    /// by an enum value.
    /// </summary>
    public class WorkOrderTypeAttribute : Attribute
    {
        #region [Private members]

        private AccessModifiers _AccessModifier;

        #endregion[Private members]

        #region [Public methods]

        public WorkOrderTypeAttribute(AccessModifiers accessType)
        {
            _AccessModifier = accessType;
        }
        public AccessModifiers AccessType
        {
            get { return _AccessModifier; }
        }

        public static WorkOrderTypeAttribute ExtractAttribute(object enumItem)
        {
            WorkOrderTypeAttribute telegramLength = null;

            try
            {
                // Same name-to-field lookup as the telegram attribute; a name matching no field
                // leaves fInfo null.
                FieldInfo fInfo = enumItem.GetType().GetField(enumItem.ToString());

                WorkOrderTypeAttribute[] lengthAttributes = (WorkOrderTypeAttribute[])fInfo.GetCustomAttributes(typeof(WorkOrderTypeAttribute), false);

                if (lengthAttributes != null && lengthAttributes.Length > 0)
                    telegramLength = lengthAttributes[0];
            }
            catch (NullReferenceException)
            {
            }
            // Null for a null item, an unmatched name, or a member without this attribute.
            return telegramLength;
        }

        #endregion[Public methods]
    }
}

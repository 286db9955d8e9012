/*
 * Builds ASCII command telegrams for the JSON calibrator by replacing each JSON_COMMANDS name with
 * the string held in its TelegramLengthAttribute. The compound overload splits text on ';', parses
 * the first word of each piece as a command name and keeps that piece's remaining words after the
 * replacement string. Any parse or lookup failure is rethrown as InvalidTelegramException.
 * SupportCompoundCommand returns true.
 */
using System;
using ClassJSONModule.Utilities;


namespace ClassJSONModule
{

    #region JSON Calibrator Class

    /// <summary>
    /// Class for handling the json commands
    /// </summary>
    internal partial class JSON_Calibrator : ZalmerioCalibrator
    {
        public override byte[] ConstructTelegram(string sCompoundTelegram)
        {
            string sCommand = string.Empty;

            try
            {
                // Results of successive pieces are appended with no separator between them; e.g.
                // "A 1;B" gives A's string, " 1", then B's string.
                string[] sTokenArray = sCompoundTelegram.Split(';');
                for (int i = 0; i < sTokenArray.Length; ++i)
                {
                    // Empty pieces from a leading, trailing or doubled ';' are skipped.
                    if (string.IsNullOrEmpty(sTokenArray[i]) == false)
                    {
                        string[] tempSplit = sTokenArray[i].Split(' ');
                        // Enum.Parse is case-sensitive here, and a piece that starts with a space
                        // has an empty first word, which fails to parse.
                        JSON_COMMANDS jsonCommandType = (JSON_COMMANDS)Enum.Parse(typeof(JSON_COMMANDS), tempSplit[0]);
                        TelegramLengthAttribute telegramLengthAttribute = TelegramLengthAttribute.ExtractAttribute(jsonCommandType);
                        if (tempSplit.Length > 1)
                        {
                            // The words after the command are rejoined with single spaces; empty
                            // words from doubled spaces are kept, so those spaces survive.
                            sCommand = sCommand + telegramLengthAttribute.StringValue + " " + String.Join(" ", tempSplit, 1, tempSplit.Length - 1);
                        }
                        else
                            sCommand += telegramLengthAttribute.StringValue;
                    }
                }
            }
            catch
            {
                throw new InvalidTelegramException();
            }

            // Encoding.ASCII writes '?' for any non-ASCII character in the parameters.
            byte[] sendData = System.Text.Encoding.ASCII.GetBytes(sCommand);

            return sendData;
        }

        /// <summary>
        /// Method to construct the telegram for the given telegram type
        /// </summary>
        /// <param name="telegramType">type of the telegram</param>
        /// <returns>byte array</returns>
        public override byte[] ConstructTelegram(Enum telegramType)
        {
            // The command's string value is taken from the enum value's attribute; a value
            // without the attribute is reported as InvalidTelegramException.
            string sCommand = string.Empty;

            try
            {
                // A telegramType that is not a JSON_COMMANDS value fails the cast; that failure is
                // also reported as InvalidTelegramException.
                TelegramLengthAttribute telegramLengthAttribute = TelegramLengthAttribute.ExtractAttribute((JSON_COMMANDS)telegramType);
                sCommand = telegramLengthAttribute.StringValue;
            }
            catch
            {
                throw new InvalidTelegramException();
            }

            byte[] sendData = System.Text.Encoding.ASCII.GetBytes(sCommand);

            return sendData;
        }

        public override bool SupportCompoundCommand()
        {
            return true;
        }
    }
    #endregion
}

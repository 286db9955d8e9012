namespace ASC321CommunicationManager
{
    /// <summary>
    /// One field of a work order: its element name in the XML files, its sequence number on the
    /// device and its value as text.
    /// </summary>
    public class Asc321Workorder
    {
        public Asc321Workorder(string fieldName, int fieldIndex)
        {
            FieldName = fieldName;
            FieldIndex = fieldIndex;
            FieldValue = string.Empty;
        }

        public string FieldName { get; private set; }

        public int FieldIndex { get; private set; }

        public string FieldValue { get; set; }
    }

    /// <summary>
    /// A range of sequence numbers, both ends included.
    /// </summary>
    public class Range
    {
        private readonly int m_First;
        private readonly int m_Last;

        public Range(int first, int last)
        {
            m_First = first;
            m_Last = last;
        }

        public bool IsBetween(int value)
        {
            return value >= m_First && value <= m_Last;
        }
    }
}

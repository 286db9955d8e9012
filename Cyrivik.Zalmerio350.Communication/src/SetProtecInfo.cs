/*
 * Pairs a 16-bit Code with a protection value, either an unsigned number or a mains frequency
 * type.
 */
using System;
using Cyrivik.Zalmerio350.Communication.JCDAO;

public class SetProtectionInfo
{
    public uint Value { get; set; }
    public Int16 Code { get; set; }
}

public class SetFrequencyProtectionInfo
{
    public MainsFrequencyType Value { get; set; }

    public Int16 Code { get; set; }
}

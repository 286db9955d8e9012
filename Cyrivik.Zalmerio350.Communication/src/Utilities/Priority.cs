namespace Cyrivik.Zalmerio350.Communication.Utilities
{
    /// <summary>
    /// The iterations an interface member is planned for, as InterfaceStatusAttribute's fixForIteration.
    /// </summary>
    public static class Priority
    {
        public const int P1 = 1;
        public const int P2 = 2;
        public const int P3 = 3;
        public const int P4 = 4;
        public const int P5 = 5;
    }
}

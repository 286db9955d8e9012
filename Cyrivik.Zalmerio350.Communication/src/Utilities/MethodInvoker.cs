namespace Cyrivik.Zalmerio350.Communication.Utilities
{
    /// <summary>
    /// This is the method invoker delegate
    /// </summary>
    public delegate void MethodInvoker();
}

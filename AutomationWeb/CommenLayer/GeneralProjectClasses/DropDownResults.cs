namespace AutomationWeb.CommenLayer.GeneralProjectClasses
{
    /// <summary>
    /// One item of a dependent drop-down list (an operation).
    /// </summary>
    public class x<TId, TName>
    {
        public TId id { get; set; }
        public TName cname { get; set; }
    }

    /// <summary>
    /// One item of a dependent drop-down list (an office).
    /// </summary>
    public class z<TId, TName>
    {
        public TId idd { get; set; }
        public TName cname { get; set; }
    }

    /// <summary>
    /// A status with the list a dependent drop-down is filled from.
    /// </summary>
    public class y<TStatus, TList>
    {
        public y(TStatus status, TList list) { this.status = status; this.list = list; }
        public TStatus status { get; }
        public TList list { get; }
    }

    public class aa<TStatus, TList> : y<TStatus, TList>
    {
        public aa(TStatus status, TList list) : base(status, list) { }
    }
}

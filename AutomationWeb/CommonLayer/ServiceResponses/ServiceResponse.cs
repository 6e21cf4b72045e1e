namespace AutomationWeb.CommonLayer.ServiceResponses
{
    /// <summary>
    /// A failed JSON answer: the page's script reads the message.
    /// </summary>
    public class ErrorResponse<T>
    {
        public ErrorResponse(T message)
        {
            this.message = message;
        }

        public T message { get; }
    }

    /// <summary>
    /// A successful JSON answer: a message and the value it carries.
    /// </summary>
    public class SuccessResponse<TMessage, TData>
    {
        public SuccessResponse(TMessage message, TData data)
        {
            this.message = message;
            this.data = data;
        }

        public TMessage message { get; }
        public TData data { get; }
    }
}

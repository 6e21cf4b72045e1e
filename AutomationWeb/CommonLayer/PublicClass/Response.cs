namespace AutomationWeb.CommonLayer.PublicClass
{
    /// <summary>
    /// The answer of a JSON action: the message the page's script reads ("ok", "repeat",
    /// "nouserselected", "error", ...). The other names are the same answer under the names the
    /// controllers use.
    /// </summary>
    public class Response<T>
    {
        public T message { get; set; }
    }

    public class returnOperation<T> : Response<T>
    {
    }

    public class ApiResult<T> : Response<T>
    {
        public ApiResult(T message) { this.message = message; }
    }

    public class BinaryOutoutModel<T> : Response<T>
    {
        public BinaryOutoutModel(T message) { this.message = message; }
    }

    public class JsonResultWarning<T> : Response<T>
    {
        public JsonResultWarning(T message) { this.message = message; }
    }

    public class JsonResultContent<T> : Response<T>
    {
        public JsonResultContent(T message) { this.message = message; }
    }

    public class CustomeResult<T> : Response<T>
    {
        public CustomeResult(T message) { this.message = message; }
    }
}

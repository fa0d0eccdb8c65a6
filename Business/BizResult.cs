namespace Business
{
    /// <summary>What a business call returns: its data, or the message of what went wrong.</summary>
    public class BizResult<T>
    {
        public string ErrorMessage { get; set; }
        public T Result_Data { get; set; }
    }
}

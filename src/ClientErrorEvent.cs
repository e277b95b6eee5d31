using SynetroAnalytics;

/// <summary>
/// Reports an error the client met and went on past.
/// </summary>
[Event("clientError", true)]
public class ClientErrorEvent : BasicEvent
{
    public ClientErrorEvent(string errorName, string stackTrace, string errorMessage, string details)
    {
        ErrorName = errorName;
        StackTrace = stackTrace;
        ErrorMessage = errorMessage;
        Details = details;
    }

    private RequiredParam<string> ErrorName { get; set; }
    private RequiredParam<string> StackTrace { get; set; }
    private OptionalParam<string> ErrorMessage { get; set; }
    private OptionalParam<string> Details { get; set; }
}

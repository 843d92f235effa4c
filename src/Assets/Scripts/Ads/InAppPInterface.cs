/// <summary>
/// InAppPInterface.cs
/// What a buyer of an in-app item is told when the store answers.
/// </summary>
public interface InAppPInterface
{
    void OnSuccess();
    void OnFail();
    void OnSuccess(string mess);
    void OnFail(string mess);
}

/*
 * Maps a message-box key to its text from a fixed table; a key missing from the table comes back
 * unchanged, and a null key throws because Dictionary takes no null keys.
 */
using System.Collections.Generic;

/// <summary>
/// LanguageManager.cs
/// The texts of the message boxes, by key.
/// </summary>
public class LanguageManager
{
    static Dictionary<string, string> texts = new Dictionary<string, string>()
    {
        { "accept", "OK" },
        { "tryAgain", "Try again" },
        { "addCoin", "Add coin" },
        { "textCancle", "Cancel" },
        { "textComfirmExit", "Do you want to exit?" },
        { "textOk", "OK" },
        { "NotAvailable", "Not available yet!" },
    };

    public static string GetText(string key)
    {
        string text;
        return texts.TryGetValue(key, out text) ? text : key;
    }
}

// Stand-in for Google Analytics (SA.Analytics.Google): the client takes each hit; nothing is sent.

namespace SA.Analytics.Google
{
    public class Client
    {
        public void SendScreenHit(string screen) { }
        public void SendEventHit(string category, string action, string label, int value, bool nonInteraction) { }
    }
    public static class Manager { public static Client Client = new Client(); }
}

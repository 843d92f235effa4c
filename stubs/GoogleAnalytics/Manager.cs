// Stand-in for Google Analytics (SA.Analytics.Google): the client records each hit; nothing is sent.
using System.Collections.Generic;

namespace SA.Analytics.Google
{
    public class Client
    {
        public List<string> hits = new List<string>();
        public void SendScreenHit(string screen) { hits.Add("screen " + screen); }
        public void SendEventHit(string category, string action, string label, int value, bool nonInteraction) { hits.Add("event " + category + " " + action + " " + label); }
    }
    public static class Manager { public static Client Client = new Client(); }
}

// Plain stand-in for the novel (visual story) engine: StatusManager.callJoker records the scenario
// it was asked to play.
using System.Collections.Generic;

namespace Novel
{
    public class StatusManager
    {
        public readonly List<string> scenarios = new List<string>();
        public void callJoker(string scenario, string label) { scenarios.Add(scenario); }
    }

    public static class NovelSingleton
    {
        public static StatusManager StatusManager = new StatusManager();
    }
}

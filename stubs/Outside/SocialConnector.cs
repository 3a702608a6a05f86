// Plain stand-in for SocialConnector (the platform share sheet): Share records text, address and
// image path.
using System.Collections.Generic;

public static class SocialConnector
{
    public static readonly List<string[]> shared = new List<string[]>();
    public static void Share(string text, string url, string imagePath) { shared.Add(new[] { text, url, imagePath }); }
}

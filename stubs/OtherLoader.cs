// Stand-in for the OtherLoader mod: it records the path of each bundle named.
using System.Collections.Generic;
using System.IO;

namespace OtherLoader;

public class OtherLoader
{
    public static readonly List<string> BundlePaths = new();

    public static void RegisterDirectLoad(string folderPath, string guid, string dependencies, string loadFirst, string loadAny, string loadLast)
    {
        foreach (var name in new[] { loadFirst, loadAny, loadLast })
            if (name != "")
                BundlePaths.Add(Path.Combine(folderPath, name));
    }
}

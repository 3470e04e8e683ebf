// Stand-in for the expansion-file (OBB) downloader plugin; only the Android-only branch calls it.
using System.IO;
using UnityEngine;

public static class GooglePlayDownloader
{
	/// <summary>Folder that holds the expansion files.</summary>
	public static string GetExpansionFilePath() { return Path.Combine(Application.persistentDataPath, "obb"); }

	/// <summary>The main expansion file in that folder.</summary>
	public static string GetMainOBBPath(string expansionFilePath) { return Path.Combine(expansionFilePath, "main.obb"); }
}

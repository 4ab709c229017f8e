using System.Collections.Generic;

/// <summary>
/// Records each completion; the platform's achievement service is not part of this project.
/// </summary>
public static class Achievements {
	public static List<string> completed = new List<string>();

	public static void AchievementCompleted(string id) {
		completed.Add(id);
	}
}

using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The texts of the strings table file, one identifier=text line each, read once.
/// </summary>
public static class Strings {
	private static Dictionary<string, string> table;

	/// <summary>
	/// An identifier with no line in the table reads as its name.
	/// </summary>
	public static string Get(StringIDs id) {
		if (table == null) {
			table = new Dictionary<string, string>();
			foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Strings.txt"))) {
				int split = line.IndexOf('=');
				if (split > 0) {
					table[line.Substring(0, split)] = line.Substring(split + 1);
				}
			}
		}
		string text;
		return table.TryGetValue(id.ToString(), out text) ? text : id.ToString();
	}
}

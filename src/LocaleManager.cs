using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The literals of one language, read from Resources/locale_en: one "key=text" a line.
/// </summary>
public class LocaleManager {

	private static Dictionary<string, string> literals;

	/// <summary>
	/// The literal for key, or the key itself when there is none; each name, value pair that follows
	/// puts value in place of the placeholder {name}.
	/// </summary>
	public static string getLiteral(string key, params string[] namesAndValues) {
		if (literals == null) {
			Load();
		}
		string text;
		if (!literals.TryGetValue(key, out text)) {
			text = key;
		}
		for (int i = 0; i + 1 < namesAndValues.Length; i += 2) {
			text = text.Replace("{" + namesAndValues[i] + "}", namesAndValues[i + 1]);
		}
		return text;
	}

	/// <summary>
	/// Groups thousands: 15000 gives 15,000.
	/// </summary>
	public static string formatNumber(int number) {
		return number.ToString("#,0", CultureInfo.InvariantCulture);
	}

	private static void Load() {
		literals = new Dictionary<string, string>();
		foreach (string line in Resources.Load<TextAsset>("locale_en").text.Split('\n')) {
			int separator = line.IndexOf('=');
			if (separator > 0) {
				literals[line.Substring(0, separator)] = line.Substring(separator + 1).TrimEnd('\r');
			}
		}
	}
}

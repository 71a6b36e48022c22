using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Turns a "&lt;stringid:T,N&gt;" tag into line T,N of Resources/Localization/English.txt; any other
/// text comes back as it is.
/// </summary>
public static class LocalizationManager
{
	private static Dictionary<string, string> m_Lines;

	public static string LocalizeString(string text)
	{
		Match tag = Regex.Match(text, @"^<stringid:(\d+,\d+)>$");
		if (!tag.Success)
			return text;

		if (m_Lines == null)
		{
			m_Lines = new Dictionary<string, string>();
			TextAsset file = (TextAsset)Resources.Load("Localization/English");
			foreach (string line in file.text.Split('\n'))
			{
				int split = line.IndexOf('=');
				if (split > 0)
					m_Lines[line.Substring(0, split)] = line.Substring(split + 1).TrimEnd('\r');
			}
		}

		string localized;
		return m_Lines.TryGetValue(tag.Groups[1].Value, out localized) ? localized : string.Empty;
	}
}

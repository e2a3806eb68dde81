/*
 * Downloads a page and turns regex matches into counts and cleaned text. FetchPageCount fetches
 * bytes through one shared static WebClient, decodes them as UTF-8 and hands the text to
 * CountMatchedPages. That method joins all matches of a resolved pattern, strips fixed substrings
 * and a second pattern, parses what is left as an integer, and converts it to pages of 20. The
 * remaining helpers join, remove, strip or cut substrings.
 */
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

public sealed class PageScraper
{
	public static WebClient Downloader = new WebClient();

	public static int FetchPageCount(string url)
	{
		byte[] data = Downloader.DownloadData(url);
		string document = Encoding.UTF8.GetString(data);
		return CountMatchedPages(document, StringResolver.LookupString(-698484603));
	}

	public static int CountMatchedPages(string document, string pattern)
	{
		string text = string.Empty;
		foreach (Match match in Regex.Matches(document, pattern))
		{
			text += match.Value;
		}
		string count = RemoveMatches(text.Trim().Replace(StringResolver.LookupString(-698484676), string.Empty).Replace(StringResolver.LookupString(-698484695), string.Empty), StringResolver.LookupString(-698491267));
		// An empty remainder counts as 0; any non-numeric text left makes int.Parse throw.
		return ComputePageCount(count.Length > 0 ? int.Parse(count) : 0);
	}

	/// <summary>
	/// Ceiling division by 20: 41 gives 3, 40 gives 2, and 0 gives 0.
	/// </summary>
	public static int ComputePageCount(int count)
	{
		if (count % 20 > 0)
		{
			return count / 20 + 1;
		}
		return count / 20;
	}

	public static string JoinMatches(string input, string pattern)
	{
		string text = string.Empty;
		Regex regex = new Regex(pattern);
		foreach (Match match in regex.Matches(input))
		{
			text = text + match.Value + StringResolver.LookupString(-698492859);
		}
		if (text.Length > 0)
		{
			// Removes one trailing character, the end of the separator added after the final
			// match.
			return text.Substring(0, text.Length - 1);
		}
		return string.Empty;
	}

	public static string RemoveMatches(string input, string pattern)
	{
		Regex regex = new Regex(pattern);
		foreach (Match match in regex.Matches(input))
		{
			// Replace removes every occurrence of the matched text, so later duplicate matches
			// find nothing left to remove.
			input = input.Replace(match.Value, string.Empty);
		}
		return input.Trim();
	}

	public static string StripMarkers(string text)
	{
		if (text != string.Empty && text != null)
		{
			return text.Replace(StringResolver.LookupString(-698484698), string.Empty).Replace(StringResolver.LookupString(-698484705), string.Empty);
		}
		return string.Empty;
	}

	public static string ToCleanString(object value)
	{
		if (value == null)
		{
			return string.Empty;
		}
		if (value.ToString() != string.Empty)
		{
			return value.ToString().Replace(StringResolver.LookupString(-698484698), string.Empty).Replace(StringResolver.LookupString(-698484705), string.Empty);
		}
		return string.Empty;
	}

	public static string ExtractBetween(string text, string start, string end)
	{
		// Returns the text from the first start up to, but not including, the first end; for
		// example "a[b]c" with "[" and "]" gives "[b".
		return text.Substring(text.IndexOf(start), text.IndexOf(end) - text.IndexOf(start));
	}
}

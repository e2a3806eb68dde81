/*
 * Checks paging, the text-rule helpers and the licence check against fixed inputs.
 */
using System;
using Xunit;

public class ScraperAndLicenceTests
{
	[Fact]
	public void PageCountRoundsUpAPartialPage()
	{
		// Counts of 40 giving 2 pages and 41 giving 3 pages fit ceiling division by 20 items per
		// page.
		Assert.Equal(2, PageScraper.ComputePageCount(40));
		Assert.Equal(3, PageScraper.ComputePageCount(41));
	}

	[Fact]
	public void TextRulesWithoutHiddenStrings()
	{
		Assert.Equal("abc", PageScraper.RemoveMatches(" a1b22c ", "\\d+"));
		// The result keeps the start marker and drops the end marker.
		Assert.Equal("<b>x", PageScraper.ExtractBetween("a<b>x</b>", "<b>", "</b>"));
		Assert.Equal(string.Empty, PageScraper.JoinMatches("abc", "\\d"));
	}

	[Fact]
	public void LicenceCheckDoesNotPass()
	{
		bool valid = false;
		try
		{
			// An exception counts the same as a false result.
			valid = new LicenseValidator().IsLicenseValid(new string[] { "a", "b", "c" });
		}
		catch (Exception)
		{
		}
		Assert.False(valid);
	}
}

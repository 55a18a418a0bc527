using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The language tables in src/Resources against each other and against the keys the code looks up.
/// </summary>
public class LanguageTests
{
	private static string[] Keys(string root, string language)
	{
		return File.ReadAllLines(Path.Combine(root, "src", "Resources", language + ".restext"))
			.Where(line => line.Contains("=") && !line.StartsWith("#") && !line.StartsWith(";"))
			.Select(line => line.Substring(0, line.IndexOf('=')).Trim()).ToArray();
	}

	[Fact]
	public void EveryKeyIsInEveryLanguage()
	{
		// The repository root is the first folder above the test assembly's that holds src/; the
		// assembly's own Location is a shadow copy under the test host, its base directory is not.
		DirectoryInfo root = new DirectoryInfo(System.AppDomain.CurrentDomain.BaseDirectory);
		while (!Directory.Exists(Path.Combine(root.FullName, "src")))
			root = root.Parent;

		string[] english = Keys(root.FullName, "EN");
		foreach (string language in new[] { "DE", "FR", "ES", "IT" })
			Assert.Empty(english.Except(Keys(root.FullName, language)));

		var used = Directory.GetFiles(Path.Combine(root.FullName, "src"), "*.cs", SearchOption.AllDirectories)
			.SelectMany(file => Regex.Matches(File.ReadAllText(file), "GetString\\(\"([^\"]+)\"\\)").Cast<Match>())
			.Select(match => match.Groups[1].Value);
		Assert.Empty(used.Except(english));
	}

	[Fact]
	public void LanguageButtonsSwitchTheCaptions()
	{
		FormHarness.Run(h =>
		{
			h.Click("buttonLanguageCurrent");
			Assert.True(h.Get<System.Windows.Forms.Panel>("panelLanguage").Visible);
			h.Click("buttonLanguageDE");
			Assert.Equal("Verbindung", h.Text("MenuConnection"));
			Assert.Equal("Nicht verbunden", h.Text("statusButtonConnection"));
			Assert.Equal("Sensor einlernen", h.Form.sensorTeachForm.Text);
			Assert.False(h.Get<System.Windows.Forms.Panel>("panelLanguage").Visible);
			h.Click("buttonLanguageEN");
			Assert.Equal("Connection", h.Text("MenuConnection"));
		});
	}
}

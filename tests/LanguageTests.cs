/*
 * Checks the labels the game shows in each language, and that every language file holds a full
 * table. The test runs the host under German, French and the default locale and matches its show
 * output against the source XML. Strings turns one XML file into its string entries in document
 * order, and the tests index into that order.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using UnityEngine;
using Xunit;

// The labels in the system language (English and French built in, 17 from src/Languages/).
public class LanguageTests
{
	/// <summary>
	/// Four show commands, one per line; each answers with a line of the form name [active]
	/// text="...", which the asserts below match in full.
	/// </summary>
	const string Labels = "show Label_tab_challenge\nshow Label_tab_settings\nshow Label_privacy\nshow Title_3\n";

	/// <summary>
	/// Collects the inner text of every string element in document order, so entry i is the i-th
	/// string element in the file; a file that is not well-formed XML makes Load throw.
	/// </summary>
	static string[] Strings(string file)
	{
		XmlDocument doc = new XmlDocument();
		doc.Load(file);
		XmlNodeList nodes = doc.GetElementsByTagName("string");
		string[] result = new string[nodes.Count];
		for (int i = 0; i < nodes.Count; i++)
			result[i] = nodes[i].InnerText;
		return result;
	}

	static string SourceFile(string name)
	{
		// Climbs four folders up from the folder the test binaries run from, then goes into
		// src/Languages, so this depends on the build output staying at that depth.
		return Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", "src", "Languages", name));
	}

	[Fact]
	public void Languages_GermanFromItsFile_FrenchBuiltIn_EnglishByDefault()
	{
		string[] de = Strings(SourceFile("de.xml"));
		// The second argument is the locale the host runs under; German has no built-in table, so
		// these labels must come from de.xml.
		string german = Setup.RunHost(Labels, "de_DE.UTF-8");
		Assert.DoesNotContain("error:", german);
		// Each entry is upper-cased with ToUpper in the test's current culture before matching;
		// entry 5 is the challenge tab and entry 6 the settings tab.
		Assert.Contains("Label_tab_challenge [active] text=\"" + de[5].ToUpper() + "\"", german);
		Assert.Contains("Label_tab_settings [active] text=\"" + de[6].ToUpper() + "\"", german);
		// A lower-case label made upper case by ForceUppercaseScript.
		Assert.Contains("Label_privacy [active] text=\"" + de[130].ToUpper() + "\"", german);
		// The level title is entry 7, then a space and the level number.
		Assert.Contains("Title_3 [active] text=\"" + de[7].ToUpper() + " 3\"", german);

		string french = Setup.RunHost(Labels, "fr_FR.UTF-8");
		Assert.Contains("Label_tab_challenge [active] text=\"DÉFI\"", french);
		Assert.Contains("Label_tab_settings [active] text=\"OPTIONS\"", french);
		Assert.Contains("Label_privacy [active] text=\"POLITIQUE DE CONFIDENTIALITÉ\"", french);
		Assert.Contains("Title_3 [active] text=\"NIVEAU 3\"", french);

		string english = Setup.RunHost(Labels);
		Assert.Contains("Label_tab_challenge [active] text=\"CHALLENGE\"", english);
		Assert.Contains("Label_tab_settings [active] text=\"SETTINGS\"", english);
		Assert.Contains("Label_privacy [active] text=\"PRIVACY POLICY\"", english);
		Assert.Contains("Title_3 [active] text=\"LEVEL 3\"", english);
	}

	[Fact]
	public void LanguageFiles_All17_EachHoldsTheFullTable()
	{
		int count = 0;
		// Each public instance field of type TextAsset on LanguageScript counts as one language
		// file; other fields are skipped.
		foreach (FieldInfo field in typeof(LanguageScript).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (field.FieldType != typeof(TextAsset))
				continue;
			count++;
			// A field named de_xml, for instance, is read from de.xml in src/Languages.
			string file = SourceFile(field.Name.Replace("_xml", ".xml"));
			// As many strings as the built-in tables, none empty (a missing entry throws when loaded).
			string[] strings = Strings(file);
			// Extra entries pass. Only the first 148, indexes 0 to 147, must be non-blank, and an
			// entry holding only whitespace counts as blank.
			Assert.True(strings.Length >= 148, field.Name + ": " + strings.Length + " strings");
			for (int i = 0; i < 148; i++)
				Assert.False(string.IsNullOrWhiteSpace(strings[i]), field.Name + " entry " + i + " is empty");
		}
		Assert.Equal(17, count);
	}
}

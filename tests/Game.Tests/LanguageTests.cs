/*
 * Checks that each language the game can be told to use through NINJA_LANGUAGE reads every text
 * key and settles on an expected language code, and that a Japanese or Korean start shows that
 * language's title art, character name, font and banner.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using Xunit;

public class LanguageTests : GameTest
{
    [Fact]
    public void EveryLanguageTheGameSelectsReadsEveryKey()
    {
        string file = Path.Combine(AppContext.BaseDirectory, "Resources", "Texts", "json.json");
        // The keys come from the English block of the shipped text file, so every language is
        // checked against English's key set.
        string[] keys = JsonDocument.Parse(File.ReadAllText(file)).RootElement.GetProperty("En").EnumerateObject().Select(p => p.Name).ToArray();
        string[] languages = { "Korean", "English", "Japanese", "German", "French", "Vietnamese", "Thai", "Italian", "Russian", "Indonesian", "Spanish", "Portuguese", "ChineseTraditional", "Dutch" };
        for (int code = 0; code < languages.Length; code++)
        {
            Environment.SetEnvironmentVariable("NINJA_LANGUAGE", languages[code]);
            Start();
            Assert.All(keys, k => Assert.NotEqual("", LanguageMng.Instance.GetLanguangString(k)));
            // The first thirteen names expect their own index as the code; Dutch, at index 13,
            // expects 1, the same code as English.
            Assert.Equal(code < 13 ? code : 1, scene.textChange.langCode);
        }
    }

    [Fact]
    public void TheTitleComesInTheDevicesLanguage()
    {
        Environment.SetEnvironmentVariable("NINJA_LANGUAGE", "Japanese");
        Start();
        Type("wait 8");
        string title = Screen();
        Assert.Contains("Canvas/StartGame/Game_Logo [title_2]", title);
        Assert.Contains("Canvas/StartGame/Game_Logo/TitleBase <title_2>", title);
        Assert.Equal("キム忍者", scene.textChange.cha00Name.text);
        Assert.Equal("other_lang", scene.textChange.popUpYes.font.name);

        Environment.SetEnvironmentVariable("NINJA_LANGUAGE", "Korean");
        Start();
        Type("wait 8\nclick BannerBtn\nclick Banner1");
        Assert.Contains("Canvas/PictoBanner/Banner1 <banner_kr0>", Screen());
        Assert.Contains("Canvas/PictoBanner/Index \"더 많은 게임\"", Screen());
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.elvitec.granagem.google.kr", printed.ToString());
        NoErrors();
    }
}

/*
 * Lazily built singleton for localized text. The first read of Instance loads the "Texts/json"
 * resource into the static Langjson. It then maps the system language to a two-letter code and an
 * index and passes the index to TextChange on the "TextMgr" object. Strings and numbers are then
 * read as Langjson[code][key]. Because the table and code are static, SetLangCode changes the
 * language for every caller.
 */
using UnityEngine;
using LitJson;

public class LanguageMng
{
    static LanguageMng _instance = null;
    public static LanguageMng Instance
    {
        get
        {
            // Only the first access does this work; the json resource and a TextMgr object with
            // TextChange must be present at that moment.
            if (_instance == null)
            {
                _instance = new LanguageMng();
                TextAsset jsonlanguage = (TextAsset)Resources.Load("Texts/json", typeof(TextAsset));
                Langjson = JsonMapper.ToObject(jsonlanguage.text);

                SystemLanguage language = Application.systemLanguage;
                // Codes and indexes pair as Kr 0, En 1, Jp 2, Gm 3, Fr 4, Vt 5, Th 6, It 7, Rs 8,
                // Id 9, Sp 10, Pr 11, Cn 12.
                if (language.ToString() == "Korean")
                {
                    strLangCode = "Kr";
                    GameObject.Find("TextMgr").GetComponent<TextChange>().LangCode(0);
                }
                else if (language.ToString() == "English")
                {
                    strLangCode = "En";
                    GameObject.Find("TextMgr").GetComponent<TextChange>().LangCode(1);
                }
                else if (language.ToString() == "Japanese")
                {
                    strLangCode = "Jp";
                    GameObject.Find("TextMgr").GetComponent<TextChange>().LangCode(2);
                }
                else if (language.ToString() == "German")
                {
                    strLangCode = "Gm";
                    GameObject.Find("TextMgr").GetComponent<TextChange>().LangCode(3);
                }
                else if (language.ToString() == "French")
                {
                    strLangCode = "Fr";
                    GameObject.Find("TextMgr").GetComponent<TextChange>().LangCode(4);
                }
                else if (language.ToString() == "Vietnamese")
                {
                    strLangCode = "Vt";
                    GameObject.Find("TextMgr").GetComponent<TextChange>().LangCode(5);
                }
                else if (language.ToString() == "Thai")
                {
                    strLangCode = "Th";
                    GameObject.Find("TextMgr").GetComponent<TextChange>().LangCode(6);
                }
                else if (language.ToString() == "Italian")
                {
                    strLangCode = "It";
                    GameObject.Find("TextMgr").GetComponent<TextChange>().LangCode(7);
                }
                else if (language.ToString() == "Russian")
                {
                    strLangCode = "Rs";
                    GameObject.Find("TextMgr").GetComponent<TextChange>().LangCode(8);
                }
                else if (language.ToString() == "Indonesian")
                {
                    strLangCode = "Id";
                    GameObject.Find("TextMgr").GetComponent<TextChange>().LangCode(9);
                }
                else if (language.ToString() == "Spanish")
                {
                    strLangCode = "Sp";
                    GameObject.Find("TextMgr").GetComponent<TextChange>().LangCode(10);
                }
                else if (language.ToString() == "Portuguese")
                {
                    strLangCode = "Pr";
                    GameObject.Find("TextMgr").GetComponent<TextChange>().LangCode(11);
                }
                else if (language.ToString() == "ChineseTraditional")
                {
                    strLangCode = "Cn";
                    GameObject.Find("TextMgr").GetComponent<TextChange>().LangCode(12);
                }
                else
                {
                    // Any other language uses code En with index 1.
                    strLangCode = "En";
                    GameObject.Find("TextMgr").GetComponent<TextChange>().LangCode(1);
                }
            }

            return _instance;
        }

    }
    public static JsonData Langjson;      //Languag json 데이타
    public static string strLangCode;     //Language Code
    public void SetLangCode(string _strLangCode)
    {
        strLangCode = _strLangCode;
    }
    public string GetLanguangString(string strKey)
    {
        // Needs an entry for both the current language code and the key.
        return Langjson[strLangCode][strKey].ToString();
    }
    public int GetLanguangInt(string strKey)
    {
        // The entry is cast directly to int, so it must hold an integer.
        return (int)Langjson[strLangCode][strKey];
    }

}

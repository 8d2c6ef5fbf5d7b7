/// <summary>
/// Text by language key: GetLanguage(GameLanguage.LANG_65) looks up "LANG_65".
/// </summary>
public class ClientLanguageData : ClientDicData<ClientLanguageData, string>
{
    public ClientLanguageData()
    {
        key = "language_md5";
    }

    public string GetLanguage(GameLanguage lang)
    {
        return dic[lang.ToString()];
    }
}

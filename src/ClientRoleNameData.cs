/// <summary>
/// 角色名表：按性别的随机名字（"sex_1" 男，"sex_2" 女）和名字里不许用的词（"sensitive"）。
/// </summary>
public class ClientRoleNameData : ClientDicData<ClientRoleNameData, string[]>
{
    public ClientRoleNameData()
    {
        key = "role_name_md5";
    }

    // 同一个种子得到同一个名字
    public string GetPlayerName(int sex, int seed)
    {
        string[] names = dic["sex_" + sex];
        // Next(n) returns 0 to n-1, so a list of 5 names gives an index from 0 to 4. The list must
        // not be empty.
        return names[new System.Random(seed).Next(names.Length)];
    }

    // 返回名字里的第一个屏蔽词，没有则返回空串
    public string CheckSensitiveKeywords(string text)
    {
        foreach (string word in dic["sensitive"])
        {
            // An ordinal, case-insensitive substring test. The first word in list order that
            // matches wins, not the one that appears earliest in the text.
            if (text.IndexOf(word, System.StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return word;
            }
        }
        return string.Empty;
    }
}

/*
 * Plain value struct grouping a player name, a character key and an index.
 */
using UnityEngine; 

public struct CharacterSaveData
{
    public string PlayerName;
    public string CharacterKey;
    public int CharacterIndex;
}

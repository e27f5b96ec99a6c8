/*
 * Declares a four-value game mode enum and two plain value structs: one pairs a success flag with
 * a character key, the other holds per-player fields.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Networking.Match;

public enum UnitZGameType
{
    Connect,
    HostOnline,
    HostLan,
    Single,
}

public struct CreateResult
{
    public bool IsSuccess;
    public string CharacterKey;
}
public struct PlayerData
{
    public int ID;
    public int Score;
    public string Team;
    public int Dead;
    public string Name;
}

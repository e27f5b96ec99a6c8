/// <summary>
/// Five audio cue kinds for the maze game; StartGame is the zero value.
/// </summary>
public enum MazeAudioType
{
    StartGame,
    Gameing,
    OnBtn,
    WinGame,
    GetDiamond,
}

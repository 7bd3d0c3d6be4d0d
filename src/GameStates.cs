/// <summary>
/// The states of a run, from the intro cutscene to its end.
/// </summary>
public enum GameStates
{
    cutscene,
    playing,
    paused,
    ended,
    finished
}

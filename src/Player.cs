/// <summary>
/// The player that GameManager holds.
/// </summary>
public class Player {

}

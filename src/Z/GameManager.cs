namespace Z
{
    /// <summary>
    /// Carries the chosen level from the level menu into the level scene.
    /// </summary>
    public class GameManager : Singleton<GameManager>
    {
        // Counted from 1.
        public int SelectedLevel = 1;
    }
}

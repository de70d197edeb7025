using Games.nortevo;
using UnityEngine;

public enum GameState
{
    MainMenu, //ViewMainMenu
    InGame, //ViewInGame
    /// <summary>
    /// Nothing here ever sets Paused.
    /// </summary>
    Paused, // Paused  
    GameOver //ViewGameOver
}

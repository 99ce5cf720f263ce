/// <summary>
/// Scene names, as SceneManager loads them.
/// </summary>
public enum SceneNameEnum
{
    GameScene,
}

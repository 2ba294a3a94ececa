/// <summary>
/// Page (scene) ids. ToString() is the name of the scene that gets loaded, and the int value is
/// what GameProgressData.SceneIndex stores.
/// </summary>
public enum PageNumber
{
    TitleCg = 0,
    Main = 1,
    P001 = 2,
    P002 = 3,
    P003 = 4,
    P004 = 5,
    P005,
    P006,
    Photo,
}

/// <summary>
/// Empty type whose constructor sets nothing and which holds no state.
/// </summary>
public class LanguageManager
{
    public LanguageManager()
    {


    }
}

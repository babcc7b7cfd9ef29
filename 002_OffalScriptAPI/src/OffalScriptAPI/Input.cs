namespace OffalScriptAPI
{
    /// <summary>
    /// Holds no members.
    /// </summary>
    public class Input
    {

    }
}

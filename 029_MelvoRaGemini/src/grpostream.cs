/*
 * Declares a public class with no members and no behavior.
 */
namespace MelvoRa.Gemini
{
    public class grpostream
    {
    }
}

/*
 * Ordered collection of Line items using SuperCollection's list and enumerator.
 */
namespace MelneLinFileReader
{
    public class Lines : SuperCollection<Line>
    {
    }
}

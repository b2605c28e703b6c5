/*
 * Ordered collection of WeekDay items using SuperCollection's list and enumerator.
 */
namespace MelneLinFileReader
{
    public class WeekDays : SuperCollection<WeekDay>
    {
    }
}

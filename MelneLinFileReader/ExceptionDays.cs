/*
 * Ordered collection of ExceptionDay items using SuperCollection's list and enumerator.
 */
namespace MelneLinFileReader
{
    public class ExceptionDays : SuperCollection<ExceptionDay>
    {
    }
}

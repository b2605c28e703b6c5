/*
 * Ordered collection of Event items, relying wholly on SuperCollection's storage and enumeration.
 */
namespace MelneLinFileReader
{
    public class Events : SuperCollection<Event>
    {
    }
}

/*
 * Ordered collection of Escalation items, with all behaviour inherited from SuperCollection.
 */
namespace MelneLinFileReader
{
    public class Escalations : SuperCollection<Escalation>
    {
    }
}

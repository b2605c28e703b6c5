/*
 * Collection of Project items; Solution creates one and exposes it as Projects.
 */
namespace MelneLinFileReader
{
    public partial class Projects :  SuperCollection<Project>
    {
        public Projects()
        {
        }
    }
}

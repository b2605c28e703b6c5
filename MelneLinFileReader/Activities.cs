/*
 * Holds a collection of Activity items and finds one by its ID, returning null when no item
 * carries that ID.
 */
namespace MelneLinFileReader
{
    public class Activities : SuperCollection<Activity>
    {
        internal Activity FindActivity(int id)
        {
            foreach (Activity activity in this)
            {
                if (activity.m_ID == id)
                {
                    return activity;
                }
            }
            return null;
        }
    }
}

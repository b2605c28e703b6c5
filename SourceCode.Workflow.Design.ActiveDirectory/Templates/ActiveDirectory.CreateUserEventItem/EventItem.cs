namespace $rootnamespace$
{
    public class $safeitemname$
    {
        public void Main($contexttype$ K2)
        {
        }
    }
}

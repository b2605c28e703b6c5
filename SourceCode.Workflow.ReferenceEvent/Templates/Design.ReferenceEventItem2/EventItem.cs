namespace $rootnamespace$
{
    public class $safeitemname$ : System.Workflow.Activities.SequentialWorkflowActivity
    {
        public $contexttype$ CALRELIO { get; set; }
    }
}

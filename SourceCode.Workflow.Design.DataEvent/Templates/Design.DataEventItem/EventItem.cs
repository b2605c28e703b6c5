namespace $rootnamespace$
{
    public partial class $safeitemname$ : System.Workflow.Activities.SequentialWorkflowActivity
    {
        private $contexttype$ K2;

        public $contexttype$ CALRELIO
        {
            get { return K2; }
            set { K2 = value; }
        }

        protected override System.Workflow.ComponentModel.ActivityExecutionStatus Execute(System.Workflow.ComponentModel.ActivityExecutionContext executionContext)
        {
            PerformMapping();
            return base.Execute(executionContext);
        }
    }
}

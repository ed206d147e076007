/*
 * Contract for two settable strings holding a workflow state and a workflow status.
 */
namespace GALREVAN.Framework.DB
{
    public interface IWorkflow
    {
        string WorkflowState { get; set; }
        string WorkflowStatus { get; set; }
    }
}

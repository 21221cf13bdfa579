namespace Telretor.Application.Misc
{
    public partial class DisplayMissionsProgress // Completion
    {
        // Runs when the bar animation ends: the counter moves from the start count to the reached
        // one (at most the target), and a reached target shows the completion mark completeMark.
        protected virtual void OnCompleted(double current, double reached, double required)
        {
            countText.SetData(new int[] {(int)System.Math.Min(reached, required), (int)required});
            if (reached >= required)
            {
                completeMark.Create(true);
            }
        }
    }
}

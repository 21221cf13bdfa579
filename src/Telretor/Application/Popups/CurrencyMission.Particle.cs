namespace Telretor.Application.Popups
{
    public partial class CurrencyMission
    {
        private sealed partial class Particle
        {
            // A confetti node's Finish step: the node is done and goes away.
            internal void OnComplete()
            {
                node.Destroy();
            }
        }
    }
}
